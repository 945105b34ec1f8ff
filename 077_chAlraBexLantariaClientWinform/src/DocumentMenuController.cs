/*
 * Keeps a submenu in step with the documents of a DocumentAndDockPanelManager, with one button per
 * document inserted above the links the submenu already had. The manager's DocumentAdded and
 * DocumentRemoving events drive RegisterDocument and UnregisterDocument, which keep m_documents
 * and the menu buttons paired. A change of active view clears everything and registers again each
 * document the manager returns. Each button carries its BaseDocument in Tag, which lets a click
 * activate the document, lets renames update captions, and separates document buttons from the
 * other links when clearing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views;

namespace ch.AlraBex.Lantaria.Client.Winform
{
	public class DocumentMenuController
	{
		public IEnumerable<BaseDocument> Documents
		{
			get
			{
				return m_documents;
			}
		}

		/// <summary>
		/// Marks the first existing link as the start of a group, so the document buttons later
		/// inserted above it are set off from the links present at construction.
		/// </summary>
		public DocumentMenuController(BarSubItem barSubItem, DocumentAndDockPanelManager documentAndDockPanelManager)
		{
			m_barSubItem = barSubItem;
			m_documentAndDockPanelManager = documentAndDockPanelManager;
			m_documents = new List<BaseDocument>();
			if (m_barSubItem.ItemLinks.Count > 0)
			{
				m_barSubItem.ItemLinks[0].BeginGroup = true;
			}
			RegisterDocumentAndDockPanelManagerEvents();
		}

		/// <summary>
		/// Takes a snapshot first because UnregisterAllDocuments empties m_documents; registering
		/// again rebuilds each button from the current caption, id and icon.
		/// </summary>
		public void ForceTotalRefresh()
		{
			List<BaseDocument> list = m_documents.ToList<BaseDocument>();
			UnregisterAllDocuments();
			foreach (BaseDocument baseDocument in list)
			{
				RegisterDocument(baseDocument);
			}
		}

		public void Dispose()
		{
			if (m_documentAndDockPanelManager != null)
			{
				UnregisterDocumentAndDockPanelManagerEvents();
			}
		}

		public void UnregisterAllDocuments()
		{
			// Loops over a copy because UnregisterDocument removes entries from m_documents during
			// the loop.
			foreach (BaseDocument baseDocument in m_documents.ToList<BaseDocument>())
			{
				UnregisterDocument(baseDocument);
			}
			// Also clears any remaining document buttons; links present before construction are kept.
			foreach (BarItemLink barItemLink in m_barSubItem.ItemLinks.OfType<BarItemLink>().Where(l => l.Item.Tag is BaseDocument).ToArray<BarItemLink>())
			{
				m_barSubItem.RemoveLink(barItemLink);
			}
			m_documents.Clear();
		}

		private void RegisterDocumentAndDockPanelManagerEvents()
		{
			m_documentAndDockPanelManager.DocumentAdded += OnDocumentAndDockPanelManagerDocumentAdded;
			m_documentAndDockPanelManager.DocumentRemoving += OnDocumentAndDockPanelManagerDocumentRemoving;
			m_documentAndDockPanelManager.ActiveViewChanged += OnDocumentAndDockPanelManagerActiveViewChanged;
		}

		private void UnregisterDocumentAndDockPanelManagerEvents()
		{
			m_documentAndDockPanelManager.DocumentAdded -= OnDocumentAndDockPanelManagerDocumentAdded;
			m_documentAndDockPanelManager.DocumentRemoving -= OnDocumentAndDockPanelManagerDocumentRemoving;
			m_documentAndDockPanelManager.ActiveViewChanged -= OnDocumentAndDockPanelManagerActiveViewChanged;
		}

		/// <summary>
		/// A document that is already registered is ignored, so a repeated add or a rebuild never
		/// creates a second button for it; the lock keeps this check-and-add from interleaving with
		/// UnregisterDocument.
		/// </summary>
		private void RegisterDocument(BaseDocument baseDocument)
		{
			lock (this)
			{
				if (m_documents.Contains(baseDocument))
				{
					return;
				}
				m_documents.Add(baseDocument);
				IDocument document = baseDocument.Control as IDocument;
				if (document != null)
				{
					document.DocumentNameChanged += OnDocumentNameChanged;
				}
				AddDocumentToMenu(baseDocument, document);
			}
		}

		/// <summary>
		/// Caption and Id come from the view model when the control is an IDocument, otherwise from
		/// the BaseDocument caption and a new id from the bar manager. Inserting at index 0 puts
		/// the newest document first: register A then B and the menu reads B, A, then the original
		/// links.
		/// </summary>
		private void AddDocumentToMenu(BaseDocument baseDocument, IDocument document)
		{
			string caption = ((document != null) ? document.ViewModel.DocumentName : baseDocument.Caption);
			BarButtonItem barButtonItem = new BarButtonItem(m_barSubItem.Manager, caption)
			{
				Id = ((document != null) ? document.ViewModel.UniqueId : m_barSubItem.Manager.GetNewItemId()),
				Tag = baseDocument
			};
			if (document != null && document.ViewModel.DocumentType != null)
			{
				barButtonItem.Glyph = document.ViewModel.DocumentType.Icon;
			}
			barButtonItem.ItemClick += OnMenuItemClick;
			m_barSubItem.ItemLinks.Insert(0, barButtonItem);
		}

		/// <summary>
		/// An unknown document is ignored; otherwise every matching button is removed and the
		/// rename handler is detached.
		/// </summary>
		private void UnregisterDocument(BaseDocument baseDocument)
		{
			lock (this)
			{
				if (!m_documents.Contains(baseDocument))
				{
					return;
				}
				m_documents.Remove(baseDocument);
				foreach (BarItemLink barItemLink in GetMatchingBarItemLinks(baseDocument))
				{
					m_barSubItem.RemoveLink(barItemLink);
				}
				IDocument document = baseDocument.Control as IDocument;
				if (document != null)
				{
					document.DocumentNameChanged -= OnDocumentNameChanged;
				}
			}
		}

		/// <summary>
		/// ToArray takes a snapshot, so callers can remove links from m_barSubItem while looping
		/// over the result.
		/// </summary>
		private IEnumerable<BarItemLink> GetMatchingBarItemLinks(BaseDocument baseDocument)
		{
			// Matches the button of the same document, or by view model id for documents with an
			// IDocument control.
			return (from i in m_barSubItem.ItemLinks.OfType<BarItemLink>()
					 where i.Item.Tag is BaseDocument && (i.Item.Tag == baseDocument || (((BaseDocument)i.Item.Tag).Control is IDocument && baseDocument.Control is IDocument && ((IDocument)((BaseDocument)i.Item.Tag).Control).ViewModel.Id == ((IDocument)baseDocument.Control).ViewModel.Id))
					 select i).ToArray<BarItemLink>();
		}

		private void OnDocumentAndDockPanelManagerDocumentAdded(object sender, BaseDocumentAddedEventArgs args)
		{
			if (args.Document == null)
			{
				return;
			}
			RegisterDocument(args.Document);
		}

		private void OnDocumentAndDockPanelManagerDocumentRemoving(object sender, BaseDocumentRemovedEventArgs args)
		{
			if (args.Document == null)
			{
				return;
			}
			UnregisterDocument(args.Document);
		}

		/// <summary>
		/// The whole menu is rebuilt from the manager's document list instead of being updated one
		/// document at a time.
		/// </summary>
		private void OnDocumentAndDockPanelManagerActiveViewChanged(DocumentAndDockPanelManager sender, EventArgs args)
		{
			UnregisterAllDocuments();
			m_documentAndDockPanelManager.GetAllDocuments(null).ForEach(new Action<BaseDocument>(RegisterDocument));
		}

		/// <summary>
		/// A click makes the button's tagged document the manager's active document; items without
		/// a BaseDocument tag do nothing.
		/// </summary>
		private void OnMenuItemClick(object sender, ItemClickEventArgs e)
		{
			BaseDocument baseDocument = e.Item.Tag as BaseDocument;
			if (baseDocument == null)
			{
				return;
			}
			m_documentAndDockPanelManager.ActiveDocument = baseDocument;
		}

		/// <summary>
		/// Finds the registered document whose control raised the rename and ignores documents that
		/// are not registered; every matching button then gets the new name.
		/// </summary>
		private void OnDocumentNameChanged(IDocument document, EventArgs args)
		{
			BaseDocument baseDocument = m_documents.FirstOrDefault((BaseDocument d) => d.Control == document);
			if (baseDocument == null)
			{
				return;
			}
			foreach (BarItemLink barItemLink in GetMatchingBarItemLinks(baseDocument))
			{
				barItemLink.Caption = document.ViewModel.DocumentName;
			}
		}

		private readonly BarSubItem m_barSubItem;

		private readonly DocumentAndDockPanelManager m_documentAndDockPanelManager;

		private readonly List<BaseDocument> m_documents;
	}
}
