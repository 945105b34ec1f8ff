// Stand-in for DevExpress XtraBars Docking2010: a document manager whose tabbed view shows each document control on a tab page and floats it in its own window
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace DevExpress.XtraBars.Docking2010.Base
{
	public enum CollectionChangedType
	{
		ElementAdded,
		ElementRemoved
	}

	public class CollectionChangedEventArgs<T> : EventArgs
	{
		public CollectionChangedEventArgs(T element, CollectionChangedType changedType)
		{
			Element = element;
			ChangedType = changedType;
		}

		public T Element { get; }

		public CollectionChangedType ChangedType { get; }
	}

	public delegate void CollectionChangedHandler<T>(CollectionChangedEventArgs<T> ea);

	public class BaseMutableList<T> : IEnumerable<T>
	{
		private readonly List<T> m_items = new List<T>();

		public event CollectionChangedHandler<T> CollectionChanged;

		public int Count => m_items.Count;

		public T this[int index] => m_items[index];

		public void Add(T element)
		{
			if (m_items.Contains(element))
			{
				return;
			}
			m_items.Add(element);
			CollectionChanged?.Invoke(new CollectionChangedEventArgs<T>(element, CollectionChangedType.ElementAdded));
		}

		public bool Remove(T element)
		{
			if (!m_items.Remove(element))
			{
				return false;
			}
			CollectionChanged?.Invoke(new CollectionChangedEventArgs<T>(element, CollectionChangedType.ElementRemoved));
			return true;
		}

		public void Clear()
		{
			foreach (T element in m_items.ToArray())
			{
				Remove(element);
			}
		}

		public bool Contains(T element)
		{
			return m_items.Contains(element);
		}

		public int IndexOf(T element)
		{
			return m_items.IndexOf(element);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace DevExpress.XtraBars.Docking2010
{
	public partial class DocumentManager : Component
	{
		private BaseView m_view;

		public Control ContainerControl { get; set; }

		public Form MdiParent { get; set; }

		public BaseView View
		{
			get { return m_view; }
			set
			{
				m_view = value;
				if (m_view != null)
				{
					m_view.Manager = this;
				}
			}
		}

		internal Control Host => ContainerControl ?? MdiParent;
	}
}

namespace DevExpress.XtraBars.Docking2010.Views
{
	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(BaseDocument document)
		{
			Document = document;
		}

		public BaseDocument Document { get; }
	}

	public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

	public class DocumentCancelEventArgs : DocumentEventArgs
	{
		public DocumentCancelEventArgs(BaseDocument document)
			: base(document)
		{
		}

		public bool Cancel { get; set; }
	}

	public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

	public partial class BaseDocument : Component
	{
		public Control Control { get; internal set; }

		public string Caption { get; set; }

		public bool IsFloating { get; internal set; }

		internal Form FloatForm { get; set; }
	}

	public class BaseDocumentCollection : BaseMutableList<BaseDocument>
	{
	}

	public interface IBaseViewController
	{
		bool Activate(BaseDocument document);

		bool Close(BaseDocument document);

		bool Float(BaseDocument document);

		bool Dock(BaseDocument document);

		bool CloseAll();
	}

	public abstract partial class BaseView : Component
	{
		private DocumentManager m_manager;

		protected BaseView()
		{
			Documents = new BaseDocumentCollection();
			FloatDocuments = new BaseDocumentCollection();
			Controller = new BaseViewController(this);
		}

		public event DocumentEventHandler DocumentActivated;

		public event DocumentEventHandler DocumentDeactivated;

		public event DocumentCancelEventHandler DocumentClosing;

		public event DocumentEventHandler DocumentClosed;

		public event DocumentEventHandler DocumentAdded;

		public event DocumentEventHandler EndDocking;

		public DocumentManager Manager
		{
			get { return m_manager; }
			internal set
			{
				m_manager = value;
				OnManagerChanged();
			}
		}

		public BaseDocumentCollection Documents { get; }

		public BaseDocumentCollection FloatDocuments { get; }

		public BaseDocument ActiveDocument { get; private set; }

		public IBaseViewController Controller { get; }

		public BaseDocument AddDocument(Control control)
		{
			BaseDocument document = CreateDocument(control);
			document.Control = control;
			document.Caption = control.Text;
			Documents.Add(document);
			ShowDocument(document);
			DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
			return document;
		}

		public void ActivateDocument(Control control)
		{
			BaseDocument document = FloatDocuments.Concat(Documents).FirstOrDefault((BaseDocument d) => d.Control == control);
			if (document != null)
			{
				Controller.Activate(document);
			}
		}

		public void SaveLayoutToStream(Stream stream, bool saveAll)
		{
			StreamWriter writer = new StreamWriter(stream, Encoding.UTF8, 1024, true);
			foreach (BaseDocument document in Documents.Concat(FloatDocuments))
			{
				writer.WriteLine(string.Join("|", document.Control?.Name ?? string.Empty, document.IsFloating));
			}
			writer.Flush();
		}

		public void RestoreLayoutFromStream(Stream stream, bool restoreAll)
		{
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, false, 1024, true))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string[] parts = line.Split('|');
					BaseDocument document = Documents.Concat(FloatDocuments).FirstOrDefault((BaseDocument d) => d.Control != null && d.Control.Name == parts[0]);
					if (document == null || parts.Length < 2)
					{
						continue;
					}
					if (bool.Parse(parts[1]))
					{
						Controller.Float(document);
					}
					else
					{
						Controller.Dock(document);
					}
				}
			}
		}

		protected virtual BaseDocument CreateDocument(Control control)
		{
			return new BaseDocument();
		}

		protected virtual void OnManagerChanged()
		{
		}

		protected virtual void ShowDocument(BaseDocument document)
		{
			Control host = Manager?.Host;
			if (host != null && document.Control != null)
			{
				document.Control.Dock = DockStyle.Fill;
				host.Controls.Add(document.Control);
			}
		}

		protected virtual void HideDocument(BaseDocument document)
		{
			document.Control?.Parent?.Controls.Remove(document.Control);
		}

		protected virtual void SelectDocument(BaseDocument document)
		{
			document.Control?.BringToFront();
		}

		protected virtual void OnDocumentParentChanged(BaseDocument document)
		{
		}

		internal bool ActivateCore(BaseDocument document)
		{
			if (document == null)
			{
				return false;
			}
			LoadDeferredControl(document);
			if (document.IsFloating)
			{
				document.FloatForm?.Activate();
			}
			else
			{
				SelectDocument(document);
			}
			if (ActiveDocument == document)
			{
				return true;
			}
			BaseDocument previous = ActiveDocument;
			ActiveDocument = document;
			if (previous != null)
			{
				DocumentDeactivated?.Invoke(this, new DocumentEventArgs(previous));
			}
			DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
			return true;
		}

		internal bool CloseCore(BaseDocument document)
		{
			if (document == null)
			{
				return false;
			}
			DocumentCancelEventArgs args = new DocumentCancelEventArgs(document);
			DocumentClosing?.Invoke(this, args);
			if (args.Cancel)
			{
				return false;
			}
			if (document.FloatForm != null)
			{
				Form floatForm = document.FloatForm;
				document.FloatForm = null;
				floatForm.Controls.Clear();
				floatForm.Dispose();
			}
			bool keepControl = ReleaseDeferredControl(document);
			HideDocument(document);
			Documents.Remove(document);
			FloatDocuments.Remove(document);
			if (!keepControl)
			{
				Control control = document.Control;
				document.Control = null;
				control.Dispose();
			}
			if (ActiveDocument == document)
			{
				ActiveDocument = Documents.LastOrDefault();
			}
			DocumentClosed?.Invoke(this, new DocumentEventArgs(document));
			return true;
		}

		internal bool FloatCore(BaseDocument document)
		{
			if (document == null || document.IsFloating || document.Control == null)
			{
				return false;
			}
			HideDocument(document);
			Documents.Remove(document);
			Form form = new Form { Text = document.Caption, ShowInTaskbar = false, ClientSize = document.Control.Size };
			document.Control.Dock = DockStyle.Fill;
			form.Controls.Add(document.Control);
			form.Activated += delegate { ActivateCore(document); };
			form.FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				if (document.FloatForm != null)
				{
					e.Cancel = !CloseCore(document);
				}
			};
			document.FloatForm = form;
			document.IsFloating = true;
			FloatDocuments.Add(document);
			OnDocumentParentChanged(document);
			form.Show(Manager?.Host?.FindForm());
			return true;
		}

		internal bool DockCore(BaseDocument document)
		{
			if (document == null || !document.IsFloating)
			{
				return false;
			}
			Form form = document.FloatForm;
			document.FloatForm = null;
			form?.Controls.Remove(document.Control);
			form?.Dispose();
			document.IsFloating = false;
			FloatDocuments.Remove(document);
			Documents.Add(document);
			ShowDocument(document);
			OnDocumentParentChanged(document);
			EndDocking?.Invoke(this, new DocumentEventArgs(document));
			return ActivateCore(document);
		}

		private class BaseViewController : IBaseViewController
		{
			private readonly BaseView m_view;

			public BaseViewController(BaseView view)
			{
				m_view = view;
			}

			public bool Activate(BaseDocument document)
			{
				return m_view.ActivateCore(document);
			}

			public bool Close(BaseDocument document)
			{
				return m_view.CloseCore(document);
			}

			public bool Float(BaseDocument document)
			{
				return m_view.FloatCore(document);
			}

			public bool Dock(BaseDocument document)
			{
				return m_view.DockCore(document);
			}

			public bool CloseAll()
			{
				bool closed = true;
				foreach (BaseDocument document in m_view.Documents.Concat(m_view.FloatDocuments).ToArray())
				{
					closed &= m_view.CloseCore(document);
				}
				return closed;
			}
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
	public class DocumentAppearance
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
	}

	public partial class Document : BaseDocument
	{
		public event DocumentEventHandler ParentChanged;

		public DocumentAppearance Appearance { get; } = new DocumentAppearance();

		internal TabPage Page { get; set; }

		internal void RaiseParentChanged()
		{
			ParentChanged?.Invoke(this, new DocumentEventArgs(this));
		}
	}

	public class DocumentCollection : BaseMutableList<Document>
	{
	}

	public partial class DocumentGroup
	{
		public DocumentCollection Items { get; } = new DocumentCollection();

		public Document SelectedDocument { get; private set; }

		internal TabControl TabControl { get; set; }

		public void SetSelected(Document document)
		{
			if (!Items.Contains(document))
			{
				return;
			}
			SelectedDocument = document;
			if (TabControl != null && document.Page != null)
			{
				TabControl.SelectedTab = document.Page;
			}
		}
	}

	public partial class TabbedView : BaseView
	{
		public event PopupMenuShowingEventHandler PopupMenuShowing;

		private readonly List<DocumentGroup> m_documentGroups = new List<DocumentGroup>();

		public IReadOnlyList<DocumentGroup> DocumentGroups => m_documentGroups;

		protected override BaseDocument CreateDocument(Control control)
		{
			return new Document();
		}

		protected override void ShowDocument(BaseDocument document)
		{
			Document tabbedDocument = document as Document;
			DocumentGroup group = GetGroup();
			if (tabbedDocument == null || group == null || document.Control == null)
			{
				base.ShowDocument(document);
				return;
			}
			TabPage page = new TabPage(document.Caption);
			document.Control.Dock = DockStyle.Fill;
			page.Controls.Add(document.Control);
			tabbedDocument.Page = page;
			group.Items.Add(tabbedDocument);
			group.TabControl.TabPages.Add(page);
			group.SetSelected(tabbedDocument);
		}

		protected override void HideDocument(BaseDocument document)
		{
			Document tabbedDocument = document as Document;
			DocumentGroup group = m_documentGroups.FirstOrDefault((DocumentGroup g) => tabbedDocument != null && g.Items.Contains(tabbedDocument));
			if (group == null)
			{
				base.HideDocument(document);
				return;
			}
			group.Items.Remove(tabbedDocument);
			tabbedDocument.Page?.Controls.Remove(document.Control);
			if (tabbedDocument.Page != null)
			{
				group.TabControl.TabPages.Remove(tabbedDocument.Page);
				tabbedDocument.Page.Dispose();
				tabbedDocument.Page = null;
			}
		}

		protected override void SelectDocument(BaseDocument document)
		{
			Document tabbedDocument = document as Document;
			DocumentGroup group = m_documentGroups.FirstOrDefault((DocumentGroup g) => tabbedDocument != null && g.Items.Contains(tabbedDocument));
			if (group == null)
			{
				base.SelectDocument(document);
				return;
			}
			group.SetSelected(tabbedDocument);
		}

		protected override void OnDocumentParentChanged(BaseDocument document)
		{
			(document as Document)?.RaiseParentChanged();
		}

		private DocumentGroup GetGroup()
		{
			if (m_documentGroups.Count > 0)
			{
				return m_documentGroups[0];
			}
			Control host = Manager?.Host;
			if (host == null)
			{
				return null;
			}
			DocumentGroup group = new DocumentGroup { TabControl = new TabControl { Dock = DockStyle.Fill } };
			group.TabControl.SelectedIndexChanged += delegate
			{
				Document selected = group.Items.FirstOrDefault((Document d) => d.Page == group.TabControl.SelectedTab);
				if (selected != null)
				{
					group.SetSelected(selected);
					ActivateCore(selected);
				}
			};
			host.Controls.Add(group.TabControl);
			m_documentGroups.Add(group);
			return group;
		}
	}
}
