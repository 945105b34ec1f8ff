// Stand-in for the form designer component: designs a given form on a design surface (its host gives the selection,
// component change and menu command services), writes and reads the designed controls as XML (each control's type,
// name and its properties that convert to text), copies and pastes the selected controls through the clipboard in the
// same form, deletes them and hands drops of registered formats to their handlers; undo and redo take no step
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

namespace Lormenix.FormDesigner
{
	public class Designer : Component
	{
		private const string XMLELEMENT_FORM = "Form";

		private const string XMLELEMENT_OBJECT = "Object";

		private const string XMLELEMENT_PROPERTY = "Property";

		private const string XMLATTRIBUTE_TYPE = "type";

		private const string XMLATTRIBUTE_NAME = "name";

		private readonly Dictionary<string, DragDropHandler> m_dragDropHandlers = new Dictionary<string, DragDropHandler>();

		private DesignSurface m_surface;

		private bool m_active;

		public event MouseEventHandler MouseDown;

		public event KeyEventHandler KeyDown;

		public bool Active
		{
			get
			{
				return m_active;
			}
			set
			{
				if (m_active == value)
				{
					return;
				}
				m_active = value;
				if (m_active)
				{
					if (DesignedForm != null)
					{
						m_surface = new DesignSurface();
						m_surface.BeginLoad(new FormLoader(DesignedForm));
						DesignerHost = (IDesignerHost)m_surface.GetService(typeof(IDesignerHost));
						DesignedForm.MouseDown += OnFormMouseDown;
						DesignedForm.KeyDown += OnFormKeyDown;
						DesignedForm.DragDrop += OnFormDragDrop;
					}
				}
				else if (m_surface != null)
				{
					DesignedForm.MouseDown -= OnFormMouseDown;
					DesignedForm.KeyDown -= OnFormKeyDown;
					DesignedForm.DragDrop -= OnFormDragDrop;
					DesignerHost = null;
					m_surface = null;
				}
			}
		}

		public IDesignerHost DesignerHost { get; private set; }

		public Control DesignContainer { get; set; }

		public IList DesignedComponents { get; set; }

		public Control DesignedForm { get; set; }

		public Treasury FormTreasury { get; set; }

		public Size GridSize { get; set; }

		public string LogFile { get; set; }

		public string LayoutXML
		{
			get
			{
				return DesignedForm == null ? string.Empty : WriteControls(DesignedForm.Controls.Cast<Control>(), false);
			}
			set
			{
				if (DesignedForm == null || string.IsNullOrEmpty(value))
				{
					return;
				}
				foreach (Control control in ReadControls(value))
				{
					DesignedForm.Controls.Add(control);
					DesignerHost?.Container.Add(control);
				}
			}
		}

		public void RegisterDragAndDropHandler(string format, DragDropHandler handler)
		{
			m_dragDropHandlers[format] = handler;
		}

		public void UnregisterDragAndDropHandler(string format)
		{
			m_dragDropHandlers.Remove(format);
		}

		public void CopyControlsToClipboard()
		{
			List<Control> controls = SelectedControls().ToList();
			if (controls.Count > 0)
			{
				Clipboard.SetText(WriteControls(controls, true));
			}
		}

		public void PasteControlsFromClipboard()
		{
			if (DesignedForm == null || !Clipboard.ContainsText())
			{
				return;
			}
			List<Control> pasted = ReadControls(Clipboard.GetText()).ToList();
			foreach (Control control in pasted)
			{
				control.Location = new Point(control.Left + GridSize.Width, control.Top + GridSize.Height);
				DesignedForm.Controls.Add(control);
				DesignerHost?.Container.Add(control);
			}
			(DesignerHost?.GetService(typeof(ISelectionService)) as ISelectionService)?.SetSelectedComponents(pasted, SelectionTypes.Replace);
		}

		public void DeleteSelected()
		{
			foreach (Control control in SelectedControls().ToList())
			{
				control.Parent?.Controls.Remove(control);
				if (DesignerHost != null)
				{
					DesignerHost.DestroyComponent(control);
				}
			}
		}

		public void Undo()
		{
		}

		public void Redo()
		{
		}

		private IEnumerable<Control> SelectedControls()
		{
			ISelectionService selectionService = DesignerHost?.GetService(typeof(ISelectionService)) as ISelectionService;
			if (selectionService == null)
			{
				return Enumerable.Empty<Control>();
			}
			return selectionService.GetSelectedComponents().OfType<Control>().Where(c => c != DesignedForm);
		}

		private void OnFormMouseDown(object sender, MouseEventArgs e)
		{
			MouseDown?.Invoke(sender, e);
		}

		private void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			KeyDown?.Invoke(sender, e);
		}

		private void OnFormDragDrop(object sender, DragEventArgs e)
		{
			foreach (KeyValuePair<string, DragDropHandler> handler in m_dragDropHandlers.ToList())
			{
				if (e.Data.GetDataPresent(handler.Key))
				{
					foreach (IComponent component in handler.Value(handler.Key, e.Data, DesignerHost) ?? new IComponent[0])
					{
						if (component is Control control)
						{
							DesignedForm.Controls.Add(control);
						}
						DesignerHost?.Container.Add(component);
					}
				}
			}
		}

		private static string WriteControls(IEnumerable<Control> controls, bool withDeclaration)
		{
			StringWriter stringWriter = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(stringWriter, new XmlWriterSettings { OmitXmlDeclaration = !withDeclaration, Indent = true, ConformanceLevel = withDeclaration ? ConformanceLevel.Document : ConformanceLevel.Fragment }))
			{
				if (withDeclaration)
				{
					writer.WriteStartElement(XMLELEMENT_FORM);
					writer.WriteAttributeString(XMLATTRIBUTE_NAME, "Clipboard");
				}
				foreach (Control control in controls)
				{
					writer.WriteStartElement(XMLELEMENT_OBJECT);
					writer.WriteAttributeString(XMLATTRIBUTE_TYPE, control.GetType().AssemblyQualifiedName);
					writer.WriteAttributeString(XMLATTRIBUTE_NAME, control.Name ?? string.Empty);
					foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(control).Cast<PropertyDescriptor>().Where(IsWritten))
					{
						object value = property.GetValue(control);
						if (value != null && property.Converter.CanConvertTo(typeof(string)) && property.Converter.CanConvertFrom(typeof(string)))
						{
							writer.WriteStartElement(XMLELEMENT_PROPERTY);
							writer.WriteAttributeString(XMLATTRIBUTE_NAME, property.Name);
							writer.WriteString(property.Converter.ConvertToInvariantString(value));
							writer.WriteEndElement();
						}
					}
					writer.WriteEndElement();
				}
				if (withDeclaration)
				{
					writer.WriteEndElement();
				}
			}
			return stringWriter.ToString();
		}

		private static IEnumerable<Control> ReadControls(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml.StartsWith("<?xml") ? xml : "<" + XMLELEMENT_FORM + ">" + xml + "</" + XMLELEMENT_FORM + ">");
			List<Control> controls = new List<Control>();
			foreach (XmlElement element in document.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == XMLELEMENT_OBJECT))
			{
				Type type = Type.GetType(element.GetAttribute(XMLATTRIBUTE_TYPE), false);
				if (type == null || !typeof(Control).IsAssignableFrom(type))
				{
					continue;
				}
				Control control = (Control)Activator.CreateInstance(type);
				control.Name = element.GetAttribute(XMLATTRIBUTE_NAME);
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(control);
				foreach (XmlElement propertyElement in element.ChildNodes.OfType<XmlElement>())
				{
					PropertyDescriptor property = properties.Find(propertyElement.GetAttribute(XMLATTRIBUTE_NAME), false);
					if (property != null && !property.IsReadOnly)
					{
						property.SetValue(control, property.Converter.ConvertFromInvariantString(propertyElement.InnerText));
					}
				}
				controls.Add(control);
			}
			return controls;
		}

		private static bool IsWritten(PropertyDescriptor property)
		{
			return !property.IsReadOnly && property.IsBrowsable && property.SerializationVisibility == DesignerSerializationVisibility.Visible && property.Name != "Name";
		}

		private class FormLoader : BasicDesignerLoader
		{
			private readonly Control m_form;

			public FormLoader(Control form)
			{
				m_form = form;
			}

			protected override void PerformLoad(IDesignerSerializationManager serializationManager)
			{
				LoaderHost.Container.Add(m_form);
			}

			protected override void PerformFlush(IDesignerSerializationManager serializationManager)
			{
			}
		}
	}
}
