// Stand-in for Nevron UI docking: a dock manager whose document manager shows its documents as tab pages of a TabControl
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Nevron.Serialization
{
	public enum PersistencyFormat
	{
		Binary,
		Xml,
		XML = Xml
	}
}

namespace Nevron.UI.WinForm.Docking
{
	public enum DocumentViewStyle
	{
		Simple,
		TabbedDocuments,
		VS2005,
		IDE,
		None,
		Standard,
		Native,
		Tabbed
	}

	public class NUIDocument : Component
	{
		private string m_text = string.Empty;

		public NUIDocument()
		{
		}

		public NUIDocument(string text, int imageIndex, Control client)
		{
			m_text = text ?? string.Empty;
			ImageIndex = imageIndex;
			Client = client;
		}

		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value ?? string.Empty;
				if (Page != null)
				{
					Page.Text = m_text;
				}
			}
		}

		public int ImageIndex { get; set; } = -1;

		public Control Client { get; set; }

		public object Tag { get; set; }

		internal TabPage Page { get; set; }
	}

	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(NUIDocument document)
		{
			Document = document;
		}

		public NUIDocument Document { get; }
	}

	public class DocumentCancelEventArgs : CancelEventArgs
	{
		public DocumentCancelEventArgs(NUIDocument document)
		{
			Document = document;
		}

		public NUIDocument Document { get; }
	}

	public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

	public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

	public partial class NDocumentStyle
	{
		private DocumentViewStyle m_documentViewStyle = DocumentViewStyle.TabbedDocuments;

		internal NDockManager Owner { get; set; }

		public DocumentStripButtons StripButtons { get; set; }

		public DocumentViewStyle DocumentViewStyle
		{
			get
			{
				return m_documentViewStyle;
			}
			set
			{
				m_documentViewStyle = value;
				Owner?.DocumentManager.UpdateHost();
			}
		}
	}

	public class NDocumentManager
	{
		private readonly List<NUIDocument> m_documents = new List<NUIDocument>();

		private readonly NDockManager m_owner;

		private readonly TabControl m_host = new TabControl
		{
			Dock = DockStyle.Fill
		};

		private NUIDocument m_activeDocument;

		internal NDocumentManager(NDockManager owner)
		{
			m_owner = owner;
			m_host.SelectedIndexChanged += delegate
			{
				NUIDocument document = m_documents.FirstOrDefault(d => d.Page == m_host.SelectedTab);
				if (document != null && document != m_activeDocument)
				{
					m_activeDocument = document;
					DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
				}
			};
		}

		public event DocumentEventHandler DocumentActivated;

		public event DocumentEventHandler DocumentClosed;

		public event DocumentCancelEventHandler DocumentClosing;

		public NUIDocument[] Documents => m_documents.ToArray();

		internal TabControl Host => m_host;

		public Control DocumentViewHost => m_host;

		public NUIDocument ActiveDocument
		{
			get
			{
				return m_activeDocument;
			}
			set
			{
				if (value == null || !m_documents.Contains(value) || value == m_activeDocument)
				{
					return;
				}
				m_activeDocument = value;
				m_host.SelectedTab = value.Page;
				DocumentActivated?.Invoke(this, new DocumentEventArgs(value));
			}
		}

		public bool ContainsDocument(NUIDocument document)
		{
			return m_documents.Contains(document);
		}

		public void AddDocument(NUIDocument document)
		{
			if (document == null || m_documents.Contains(document))
			{
				return;
			}
			TabPage page = new TabPage(document.Text);
			if (document.Client != null)
			{
				document.Client.Dock = DockStyle.Fill;
				page.Controls.Add(document.Client);
			}
			document.Page = page;
			m_documents.Add(document);
			m_host.TabPages.Add(page);
			ActiveDocument = document;
		}

		public void RemoveDocument(NUIDocument document)
		{
			if (!m_documents.Remove(document))
			{
				return;
			}
			if (document.Page != null)
			{
				document.Page.Controls.Clear();
				m_host.TabPages.Remove(document.Page);
				document.Page.Dispose();
				document.Page = null;
			}
			if (m_activeDocument == document)
			{
				m_activeDocument = null;
				NUIDocument next = m_documents.LastOrDefault();
				if (next != null)
				{
					ActiveDocument = next;
				}
			}
		}

		public bool CloseDocument(NUIDocument document)
		{
			if (!m_documents.Contains(document))
			{
				return false;
			}
			DocumentCancelEventArgs e = new DocumentCancelEventArgs(document);
			DocumentClosing?.Invoke(this, e);
			if (e.Cancel)
			{
				return false;
			}
			RemoveDocument(document);
			DocumentClosed?.Invoke(this, new DocumentEventArgs(document));
			return true;
		}

		public void CloseActiveDocument()
		{
			if (m_activeDocument != null)
			{
				CloseDocument(m_activeDocument);
			}
		}

		public void CloseAllDocuments()
		{
			foreach (NUIDocument document in m_documents.ToArray())
			{
				CloseDocument(document);
			}
		}

		internal void UpdateHost()
		{
			m_host.Appearance = TabAppearance.Normal;
			bool hideTabs = m_owner.DocumentStyle.DocumentViewStyle == DocumentViewStyle.Simple || m_owner.DocumentStyle.DocumentViewStyle == DocumentViewStyle.None;
			m_host.ItemSize = hideTabs ? new System.Drawing.Size(0, 1) : System.Drawing.Size.Empty;
			m_host.SizeMode = hideTabs ? TabSizeMode.Fixed : TabSizeMode.Normal;
		}
	}

	public partial class NDockManager : Component, ISupportInitialize
	{
		private Control m_form;

		private NDockContainer m_rootContainer;

		public NDockManager()
		{
			DocumentStyle = new NDocumentStyle
			{
				Owner = this
			};
			DocumentManager = new NDocumentManager(this);
		}

		public NDockManager(IContainer container)
			: this()
		{
			container?.Add(this);
		}

		public NDocumentManager DocumentManager { get; }

		public NDocumentStyle DocumentStyle { get; }

		public NDockContainer RootContainer => m_rootContainer ?? (m_rootContainer = new NDockContainer(this));

		public int RootContainerZIndex { get; set; }

		public int UndockToleranceSize { get; set; }

		public Control Form
		{
			get
			{
				return m_form;
			}
			set
			{
				if (m_form == value)
				{
					return;
				}
				m_form?.Controls.Remove(DocumentManager.Host);
				m_form = value;
				m_form?.Controls.Add(DocumentManager.Host);
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void NotifyTotalUpdate()
		{
			DocumentManager.UpdateHost();
			DocumentManager.Host.Invalidate(true);
		}
	}

	public class NDockingFrameworkState : IDisposable
	{
		private readonly NDockManager m_manager;

		public NDockingFrameworkState(NDockManager manager)
		{
			m_manager = manager ?? throw new ArgumentNullException(nameof(manager));
		}

		public Nevron.Serialization.PersistencyFormat Format { get; set; }

		public bool PersistDocuments { get; set; } = true;

		public bool PersistStyles { get; set; } = true;

		public void Save(Stream stream)
		{
			XElement root = new XElement("DockingFrameworkState");
			if (PersistStyles)
			{
				root.Add(new XElement("DocumentViewStyle", m_manager.DocumentStyle.DocumentViewStyle));
			}
			if (PersistDocuments)
			{
				root.Add(new XElement("Documents", m_manager.DocumentManager.Documents.Select(d => new XElement("Document", d.Text))));
			}
			root.Save(stream);
		}

		public void Load(Stream stream)
		{
			if (stream.CanSeek)
			{
				stream.Position = 0;
			}
			XElement root;
			try
			{
				root = XElement.Load(stream);
			}
			catch (System.Xml.XmlException ex)
			{
				throw new ArgumentException(ex.Message, nameof(stream), ex);
			}
			XElement style = root.Element("DocumentViewStyle");
			if (PersistStyles && style != null && Enum.TryParse(style.Value, out DocumentViewStyle documentViewStyle))
			{
				m_manager.DocumentStyle.DocumentViewStyle = documentViewStyle;
			}
		}

		public void Save(string fileName)
		{
			using (FileStream stream = File.Create(fileName))
			{
				Save(stream);
			}
		}

		public void Load(string fileName)
		{
			using (FileStream stream = File.OpenRead(fileName))
			{
				Load(stream);
			}
		}

		public void Dispose()
		{
		}
	}
}
