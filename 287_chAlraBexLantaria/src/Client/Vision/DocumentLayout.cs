/*
 * Keeps one UI document for each document view model of a layout view model, keyed by the view
 * model's Id, and relays the view model's add, remove, clear, active-change and rename
 * notifications as its own events. The constructor builds documents for the view models already
 * present, picks the active one, and only then subscribes; Dispose clears the map and
 * unsubscribes. Setting the active document writes to the underlying model rather than to the
 * field. The print members expose the active printable items of series documents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.DocumentLayout;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Print;
using ObvaFen.Plot.Winform;
using ObvaFen.Plot.Winform.Documents;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public class DocumentLayout : IDocumentLayout, IDisposable, IPrintableContainer
    {
        public event EventHandler<IDocumentLayout, EventArgs> NameChanged;
        public event EventHandler<IDocumentLayout, DocumentAddedEventArgs> DocumentAdded;
        public event EventHandler<IDocumentLayout, DocumentRemovedEventArgs> DocumentRemoved;
        public event EventHandler<IDocumentLayout, EventArgs> AllDocumentsRemoved;
        public event EventHandler<IDocumentLayout, ActiveDocumentChangedEventArgs> ActiveDocumentChanged;
        private readonly Dictionary<Guid, IDocument> m_documents;
        private IDocument m_activeDocument;
        private readonly Control m_owner;
        public IDocumentLayoutViewModel DocumentLayoutViewModel { get; set; }
        public IEnumerable<IDocument> Documents => m_documents.Values;
        /// <summary>
        /// The setter does not touch m_activeDocument; the getter shows the new document once the
        /// view model's change event reaches OnActiveDocumentViewModelChanged.
        /// </summary>
        public IDocument ActiveDocument { get => m_activeDocument; set => SetActiveDocumentModel(value); }
        /// <summary>
        /// Read from the view model on every access, so a rename is visible here before NameChanged
        /// is relayed.
        /// </summary>
        public string Title => DocumentLayoutViewModel.Name;



        /// <summary>
        /// Non-series documents are skipped, but a series document with no active printable item
        /// still adds a null entry.
        /// </summary>
        public List<IPrintableItem> PrintableItems => Documents.OfType<SeriesDocument>().Select(d => d.ActivePrintableItem).ToList();

        /// <summary>
        /// Null unless the active document is a SeriesDocument that has an active printable item.
        /// </summary>
        public IPrintableItem ActivePrintableItem => Documents.OfType<SeriesDocument>().FirstOrDefault(d => d.Equals(ActiveDocument) && d.ActivePrintableItem != null)?.ActivePrintableItem;


        public DocumentLayout(DocumentLayoutViewModel documentLayoutViewModel, Control owner)
        {
            m_documents = [];

            DocumentLayoutViewModel = documentLayoutViewModel;
            m_owner = owner;

            // No handler can be attached to DocumentAdded during construction, so these initial
            // documents raise it unobserved.
            foreach (IDocumentViewModel documentModel in documentLayoutViewModel.DocumentViewModels)
            {
                AddDocument(documentModel);
            }

            if (DocumentLayoutViewModel.DocumentsLayoutModel.ActiveDocumentModel != null)
            {
                // The indexer throws KeyNotFoundException if the active model's Id is not among
                // the view models. Setting the field directly raises no ActiveDocumentChanged.
                m_activeDocument = m_documents[DocumentLayoutViewModel.DocumentsLayoutModel.ActiveDocumentModel.Id];
            }

            // Subscribing after the initial fill means the loop above is not duplicated by added
            // events.
            RegisterDocumentLayoutModelEvents();
        }

        public void Dispose()
        {
            m_documents.Clear();

            // Handlers are removed only when the layout model is present; the view model is
            // disposed in either case.
            if (DocumentLayoutViewModel.DocumentsLayoutModel != null)
            {
                UnregisterDocumentLayoutModelEvents();
            }

            ((IDisposable)DocumentLayoutViewModel)?.Dispose();
        }

        private void RegisterDocumentLayoutModelEvents()
        {
            DocumentLayoutViewModel.DocumentViewModelAdded += OnDocumentViewModelAdded;
            DocumentLayoutViewModel.DocumentViewModelRemoved += OnDocumentViewModelRemoved;
            DocumentLayoutViewModel.AllDocumentViewModelsRemoved += OnAllDocumentViewModelsRemoved;
            DocumentLayoutViewModel.ActiveDocumentViewModelChanged += OnActiveDocumentViewModelChanged;
            DocumentLayoutViewModel.NameChanged += OnDocumentsLayoutModelNameChanged;
        }

        private void UnregisterDocumentLayoutModelEvents()
        {
            DocumentLayoutViewModel.DocumentViewModelAdded -= OnDocumentViewModelAdded;
            DocumentLayoutViewModel.DocumentViewModelRemoved -= OnDocumentViewModelRemoved;
            DocumentLayoutViewModel.AllDocumentViewModelsRemoved -= OnAllDocumentViewModelsRemoved;
            DocumentLayoutViewModel.ActiveDocumentViewModelChanged -= OnActiveDocumentViewModelChanged;
            DocumentLayoutViewModel.NameChanged -= OnDocumentsLayoutModelNameChanged;
        }

        private void SetActiveDocumentModel(IDocument document)
        {
            // A null document clears the active model, and so does a model that is not a
            // DocumentModel, because the as cast yields null.
            DocumentLayoutViewModel.DocumentsLayoutModel.ActiveDocumentModel = document?.ViewModel.Model as DocumentModel;
        }

        private void AddDocument(IDocumentViewModel documentViewModel)
        {
            IDocument document = CreateDocument(documentViewModel);

            // A duplicate Id makes Dictionary.Add throw before DocumentAdded is raised, so
            // subscribers never see the duplicate.
            m_documents.Add(documentViewModel.Id, document);
            DocumentAdded?.Invoke(this, new DocumentAddedEventArgs(document));
        }

        /// <summary>
        /// Create the document associated with a given
        /// DocumentViewModel on the owner's UI thread.
        /// </summary>
        /// <param name="documentViewModel"> The DocumentViewModel instance on which to base the Document.</param>
        /// <returns> A new document.</returns>
        private IDocument CreateDocument(IDocumentViewModel documentViewModel)
        {
            IDocument document = null;
            // The factory is chosen by the document type's Id; the lambda assigns the captured
            // local that the method returns.
            m_owner.InvokeIfRequired(() => { document = DocumentFactoryManager.GetDocumentFactory(documentViewModel.DocumentType.Id).CreateUIInstance(documentViewModel); });
            return document;

        }

        private void RemoveDocument(IDocumentViewModel documentViewModel)
        {
            // An unknown Id throws with a resource message, leaving the map unchanged and raising
            // no DocumentRemoved.
            if (!m_documents.TryGetValue(documentViewModel.Id, out IDocument documentCtrl))
            {
                throw new InvalidOperationException(Properties.Resources.DocumentControlNotFoundException);
            }
            m_documents.Remove(documentViewModel.Id);
            DocumentRemoved?.Invoke(this, new DocumentRemovedEventArgs(documentCtrl));

        }

        private void OnDocumentViewModelAdded(IDocumentLayoutViewModel documentLayoutModel, DocumentViewModelEventArgs args)
        {
            AddDocument(args.DocumentViewModel);
        }

        private void OnDocumentViewModelRemoved(IDocumentLayoutViewModel documentLayoutModel, DocumentViewModelEventArgs args)
        {
            RemoveDocument(args.DocumentViewModel);
        }

        private void OnAllDocumentViewModelsRemoved(IDocumentLayoutViewModel sender, EventArgs args)
        {

            // No DocumentRemoved is raised per document; subscribers get the single
            // AllDocumentsRemoved instead. m_activeDocument is not reset here.
            m_documents.Clear();
            AllDocumentsRemoved?.Invoke(this, EventArgs.Empty);

        }

        private void OnActiveDocumentViewModelChanged(IDocumentLayoutViewModel sender, EventArgs args)
        {
            // Yields null when the model has no active document or its Id is not in the map, for
            // example when that document was never added. The event below is raised even if the
            // value did not change.
            m_activeDocument = DocumentLayoutViewModel.DocumentsLayoutModel.ActiveDocumentModel == null || !m_documents.ContainsKey(DocumentLayoutViewModel.DocumentsLayoutModel.ActiveDocumentModel.Id)
                ? null
                : m_documents[DocumentLayoutViewModel.DocumentsLayoutModel.ActiveDocumentModel.Id];
            ActiveDocumentChanged?.Invoke(this, new ActiveDocumentChangedEventArgs(m_activeDocument));
        }

        private void OnDocumentsLayoutModelNameChanged(IDocumentLayoutViewModel sender, EventArgs args)
        {
            // Relayed with this layout as sender, so listeners of IDocumentLayout need not know
            // the view model.
            NameChanged?.Invoke(this, EventArgs.Empty);

        }

    }
}
