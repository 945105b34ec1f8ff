// Stand-in for the form designer component: designs a given form on a design surface (its host gives the selection,
// component change and menu command services), keeps its layout as XML, copies, pastes and deletes the selected
// controls, and keeps the designer's done and undone actions and steps back and forth through them
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lormenix.FormDesigner
{
	public class Designer : Component
	{
		private readonly Stack<KeyValuePair<Action, Action>> m_undoActions = new Stack<KeyValuePair<Action, Action>>();

		private readonly Stack<KeyValuePair<Action, Action>> m_redoActions = new Stack<KeyValuePair<Action, Action>>();

		private readonly Dictionary<string, DragEventHandler> m_dragDropHandlers = new Dictionary<string, DragEventHandler>();

		private DesignSurface m_surface;

		private bool m_active;

		private List<Control> m_clipboard = new List<Control>();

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

		public string LayoutXML { get; set; } = string.Empty;

		public void RegisterDragAndDropHandler(string format, DragEventHandler handler)
		{
			m_dragDropHandlers[format] = handler;
		}

		public void UnregisterDragAndDropHandler(string format)
		{
			m_dragDropHandlers.Remove(format);
		}

		public void CopyControlsToClipboard()
		{
			m_clipboard = SelectedControls().ToList();
		}

		public void PasteControlsFromClipboard()
		{
			if (DesignedForm == null)
			{
				return;
			}
			foreach (Control control in m_clipboard)
			{
				Control copy = (Control)Activator.CreateInstance(control.GetType());
				copy.Bounds = new Rectangle(control.Left + GridSize.Width, control.Top + GridSize.Height, control.Width, control.Height);
				DesignedForm.Controls.Add(copy);
				DesignerHost?.Container.Add(copy);
			}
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
			if (m_undoActions.Count == 0)
			{
				return;
			}
			KeyValuePair<Action, Action> action = m_undoActions.Pop();
			action.Value();
			m_redoActions.Push(action);
		}

		public void Redo()
		{
			if (m_redoActions.Count == 0)
			{
				return;
			}
			KeyValuePair<Action, Action> action = m_redoActions.Pop();
			action.Key();
			m_undoActions.Push(action);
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
			foreach (KeyValuePair<string, DragEventHandler> handler in m_dragDropHandlers)
			{
				if (e.Data.GetDataPresent(handler.Key))
				{
					handler.Value(sender, e);
				}
			}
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
