/*
 * Tracks which floating document of a DevExpress view is active by keeping an activation history,
 * with the most recently activated floating document at index 0. The view's DocumentActivated
 * event moves a floating document to the front and raises ActiveDocumentChanged. A removal from
 * the view's FloatDocuments raises DocumentRemoved and, when the removed document was at the
 * front, raises ActiveDocumentChanged with the next one in the history, or with null.
 * DockActiveDocument docks the front document through the view's controller. The remaining classes
 * are EventArgs carriers for document, layout, view-model and command events, several of which
 * reject a null document in their constructors.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Winform
{
	public class FloatingDocumentManager : IDisposable
	{
		/// <summary>
		/// Raised with the new front document, or with null once the last tracked floating document
		/// is removed.
		/// </summary>
		public event EventHandler<ActiveBaseDocumentChangedEventArgs> ActiveDocumentChanged;

		public event EventHandler<BaseDocumentRemovedEventArgs> DocumentRemoved;

		/// <summary>
		/// Returns the front of the activation history, or null when no floating document is
		/// tracked.
		/// </summary>
		public BaseDocument ActiveDocument
		{
			get
			{
				if (m_activeDocuments.Count != 0)
				{
					return m_activeDocuments[0];
				}
				return null;
			}
		}

		/// <summary>
		/// Rejects a null view, so m_view is set from here on; it subscribes to the view at once,
		/// and Dispose unsubscribes.
		/// </summary>
		public FloatingDocumentManager(BaseView view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
			m_view = view;
			m_activeDocuments = new List<BaseDocument>();
			RegisterViewEvents();
		}

		/// <summary>
		/// Does nothing when no floating document is tracked.
		/// </summary>
		public void DockActiveDocument()
		{
			BaseDocument activeDocument = ActiveDocument;
			if (activeDocument == null)
			{
				return;
			}
			m_view.Controller.Dock(activeDocument);
		}

		public void Dispose()
		{
			UnregisterViewEvents();
		}

		private void RegisterViewEvents()
		{
			if (m_view == null)
			{
				return;
			}
			m_view.DocumentActivated += OnTabbedViewDocumentActivated;
			m_view.FloatDocuments.CollectionChanged += OnFloatDocumentsCollectionChanged;
		}

		/// <summary>
		/// Unsubscribing from the collection is skipped when FloatDocuments is null at disposal.
		/// </summary>
		private void UnregisterViewEvents()
		{
			if (m_view == null)
			{
				return;
			}
			m_view.DocumentActivated -= OnTabbedViewDocumentActivated;
			if (m_view.FloatDocuments == null)
			{
				return;
			}
			m_view.FloatDocuments.CollectionChanged -= OnFloatDocumentsCollectionChanged;
		}

		private void NotifyActiveDocumentChanged(BaseDocument document)
		{
			if (ActiveDocumentChanged != null)
			{
				ActiveDocumentChanged(this, new ActiveBaseDocumentChangedEventArgs(document));
			}
		}

		private void NotifyDocumentRemoved(BaseDocument document)
		{
			if (DocumentRemoved != null)
			{
				DocumentRemoved(this, new BaseDocumentRemovedEventArgs(document));
			}
		}

		/// <summary>
		/// Activations of docked documents are ignored, so the history only holds documents
		/// activated while floating. Removing and then inserting at 0 moves a document to the front
		/// without creating duplicates: with history [A, B, C], activating C gives [C, A, B]. The
		/// event fires even when the document was already at the front.
		/// </summary>
		private void OnTabbedViewDocumentActivated(object sender, DocumentEventArgs e)
		{
			if (!e.Document.IsFloating)
			{
				return;
			}
			if (m_activeDocuments.Contains(e.Document))
			{
				m_activeDocuments.Remove(e.Document);
			}
			m_activeDocuments.Insert(0, e.Document);
			NotifyActiveDocumentChanged(e.Document);
			_logger.Trace(string.Format("View.DocumentActivated --> New active float document: <{0}>", m_activeDocuments[0].Caption));
		}

		/// <summary>
		/// Only removals are handled. DocumentRemoved fires for each removed floating document,
		/// even one that was never activated. ActiveDocumentChanged fires only when the front entry
		/// leaves: with [A, B, C], removing B gives [A, C] and no event, and removing A next gives
		/// [C] and an event for C.
		/// </summary>
		private void OnFloatDocumentsCollectionChanged(CollectionChangedEventArgs<BaseDocument> ea)
		{
			if (ea.ChangedType != CollectionChangedType.ElementRemoved)
			{
				return;
			}
			NotifyDocumentRemoved(ea.Element);
			int num = m_activeDocuments.IndexOf(ea.Element);
			if (num < 0)
			{
				return;
			}
			m_activeDocuments.RemoveAt(num);
			if (num != 0)
			{
				return;
			}
			NotifyActiveDocumentChanged(m_activeDocuments.FirstOrDefault());
			_logger.Trace(string.Format("Float document removed, new active one is: <{0}>", (m_activeDocuments.Count == 0) ? "none" : m_activeDocuments[0].Caption));
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger("FloatingDocumentManager");

		private readonly BaseView m_view;

		/// <summary>
		/// Activation history of floating documents, most recent first, holding each document at
		/// most once.
		/// </summary>
		private readonly List<BaseDocument> m_activeDocuments;
	}
	/// <summary>
	/// Unlike the document-added and document-removed args, this accepts null, which is how "no
	/// active floating document" is reported.
	/// </summary>
	public class ActiveBaseDocumentChangedEventArgs : EventArgs
	{
		public BaseDocument Document
		{
			get
			{
				return m_document;
			}
		}

		public ActiveBaseDocumentChangedEventArgs(BaseDocument document)
		{
			m_document = document;
		}

		private readonly BaseDocument m_document;
	}
	/// <summary>
	/// The constructor rejects null, so Document is always set.
	/// </summary>
	public class BaseDocumentAddedEventArgs : EventArgs
	{
		public BaseDocument Document
		{
			get
			{
				return m_document;
			}
		}

		public BaseDocumentAddedEventArgs(BaseDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			m_document = document;
		}

		private readonly BaseDocument m_document;
	}
	/// <summary>
	/// The constructor rejects null; Cancel starts as false and can be set by handlers.
	/// </summary>
	public class BaseDocumentClosingEventArgs : EventArgs
	{
		public BaseDocument Document
		{
			get
			{
				return m_document;
			}
		}

		public bool Cancel { get; set; }

		public BaseDocumentClosingEventArgs(BaseDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			m_document = document;
		}

		private readonly BaseDocument m_document;
	}
	public class BaseDocumentRemovedEventArgs : EventArgs
	{
		public BaseDocument Document
		{
			get
			{
				return m_document;
			}
		}

		public BaseDocumentRemovedEventArgs(BaseDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			m_document = document;
		}

		private readonly BaseDocument m_document;
	}
	/// <summary>
	/// Accepts a null layout; ViewMenuController ignores added layouts whose DocumentLayout is
	/// null.
	/// </summary>
	public class DocumentLayoutAddedEventArgs : EventArgs
	{
		public IDocumentLayout DocumentLayout
		{
			get
			{
				return m_documentLayout;
			}
		}

		public DocumentLayoutAddedEventArgs(IDocumentLayout documentLayout)
		{
			m_documentLayout = documentLayout;
		}

		private readonly IDocumentLayout m_documentLayout;
	}
	/// <summary>
	/// Accepts a null layout; ViewMenuController ignores removals whose DocumentLayout is null.
	/// </summary>
	public class DocumentLayoutRemovedEventArgs : EventArgs
	{
		public IDocumentLayout DocumentLayout
		{
			get
			{
				return m_documentLayout;
			}
		}

		public DocumentLayoutRemovedEventArgs(IDocumentLayout documentLayout)
		{
			m_documentLayout = documentLayout;
		}

		private readonly IDocumentLayout m_documentLayout;
	}
	/// <summary>
	/// Accepts null, so Document can be null for handlers.
	/// </summary>
	public class ActiveDocumentChangedEventArgs : EventArgs
	{
		public IDocument Document
		{
			get
			{
				return m_document;
			}
		}

		public ActiveDocumentChangedEventArgs(IDocument document)
		{
			m_document = document;
		}

		private readonly IDocument m_document;
	}
	/// <summary>
	/// The constructor rejects null, so Document is always set.
	/// </summary>
	public class DocumentAddedEventArgs : EventArgs
	{
		public IDocument Document
		{
			get
			{
				return m_document;
			}
		}

		public DocumentAddedEventArgs(IDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			m_document = document;
		}

		private readonly IDocument m_document;
	}
	/// <summary>
	/// The constructor rejects null, so Document is always set.
	/// </summary>
	public class DocumentRemovedEventArgs : EventArgs
	{
		public IDocument Document
		{
			get
			{
				return m_document;
			}
		}

		public DocumentRemovedEventArgs(IDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			m_document = document;
		}

		private readonly IDocument m_document;
	}
	public class DocumentViewModelEventArgs : EventArgs
	{
		public IDocumentViewModel DocumentViewModel
		{
			get
			{
				return m_documentViewModel;
			}
		}

		public DocumentViewModelEventArgs(IDocumentViewModel documentViewModel)
		{
			m_documentViewModel = documentViewModel;
		}

		private readonly IDocumentViewModel m_documentViewModel;
	}
	/// <summary>
	/// Carries two counts that handlers can read and also overwrite.
	/// </summary>
	public class PostProcessCommandsHandledEventArgs : EventArgs
	{
		public int CommandCount { get; set; }

		public int MergedCommandCount { get; set; }

		public PostProcessCommandsHandledEventArgs(int commandCount, int mergedCommandCount)
		{
			CommandCount = commandCount;
			MergedCommandCount = mergedCommandCount;
		}
	}
}
