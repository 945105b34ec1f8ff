/*
 * Keeps a set of document view models in step with a DocumentsLayoutModel, building each one
 * through the document factory picked by its model's type id. The constructor wraps the document
 * models already present and then subscribes to the layout model's events, so later additions,
 * removals, clears, active-document changes and renames update the dictionary and are raised again
 * with this instance as sender. Setting the active view model only writes the underlying
 * DocumentModel to the layout model; the stored view model changes only when the layout model's
 * ActiveDocumentModelChanged event arrives. Dispose clears the dictionary, sets the active
 * document to null and then unsubscribes.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.Settings;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ObvaFen.Plot.Winform;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.DocumentLayout
{
    /// <summary>
    /// This <see cref="IDocumentLayoutViewModel"/> implementation holds a collection of document view models providing
    /// access to active document view model.
    /// </summary>
    public class DocumentLayoutViewModel : IDocumentLayoutViewModel, IDisposable
    {
        public event EventHandler<IDocumentLayoutViewModel, EventArgs> NameChanged;

        public event EventHandler<IDocumentLayoutViewModel, DocumentViewModelEventArgs> DocumentViewModelAdded;

        public event EventHandler<IDocumentLayoutViewModel, DocumentViewModelEventArgs> DocumentViewModelRemoved;

        public event EventHandler<IDocumentLayoutViewModel, EventArgs> AllDocumentViewModelsRemoved;

        public event EventHandler<IDocumentLayoutViewModel, DocumentViewModelEventArgs> ActiveDocumentViewModelChanged;

        public Guid Id { get { return DocumentsLayoutModel.Id; } }

        public int UniqueId { get { return DocumentsLayoutModel.UniqueId; } }

        public string Name { get { return DocumentsLayoutModel.Name; } }

        public PlotDataManager PlotDataManager { get; }

        public IDataHandlingDataProvider DataProvider { get; }

        public DocumentsLayoutModel DocumentsLayoutModel { get; }

        /// <summary>
        /// Keyed by each view model's Id, but removals and active-document lookups use the
        /// DocumentModel's Id, so an entry is only found when the two ids are equal.
        /// </summary>
        private readonly Dictionary<Guid, IDocumentViewModel> m_documentViewModels;

        /// <summary>
        /// Written only by OnActiveDocumentModelChanged, never by the property setter.
        /// </summary>
        private IDocumentViewModel m_activeDocumentViewModel;

        public IEnumerable<IDocumentViewModel> DocumentViewModels => m_documentViewModels.Values;

        public IDocumentViewModel ActiveDocumentViewModel
        {
            get { return m_activeDocumentViewModel; }
            set { SetActiveDocumentModel(value); }
        }

        private void SetActiveDocumentModel(IDocumentViewModel viewModel)
        {
            // A null argument, or a view model whose Model is not a DocumentModel, clears the
            // layout model's active document.
            DocumentsLayoutModel.ActiveDocumentModel = viewModel?.Model as DocumentModel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentLayoutViewModel"/> class.
        /// </summary>
        /// <param name="plotDataManager">The plot data manager.</param>
        /// <param name="documentsLayoutModel">The document layout model.</param>
        /// <param name="dataProvider">The data provider.</param>
        public DocumentLayoutViewModel(PlotDataManager plotDataManager, DocumentsLayoutModel documentsLayoutModel,
            IDataHandlingDataProvider dataProvider)
        {
            if (plotDataManager == null)
                throw new ArgumentNullException("plotDataManager");

            if (documentsLayoutModel == null)
                throw new ArgumentNullException("documentsLayoutModel");

            if (dataProvider == null)
                throw new ArgumentNullException("dataProvider");

            PlotDataManager = plotDataManager;
            DocumentsLayoutModel = documentsLayoutModel;
            DataProvider = dataProvider;
            m_documentViewModels = new Dictionary<Guid, IDocumentViewModel>();

            foreach (var documentModel in documentsLayoutModel.DocumentModels)
            {
                var documentViewModel = CreateDocumentViewModel(documentModel);
                // Add throws on a duplicate Id here, whereas OnDocumentModelAdded replaces an
                // existing entry through the indexer.
                m_documentViewModels.Add(documentViewModel.Id, documentViewModel);
                DocumentViewModelAdded?.Invoke(this, new DocumentViewModelEventArgs(documentViewModel));
            }

            // Subscribing comes after the existing models are wrapped, so the handlers start from
            // a full dictionary.
            RegisterDocumentLayoutModelEvents();
        }

        #region IDisposable Members
        /// <inheritdoc />
        public void Dispose()
        {
            m_documentViewModels.Clear();
            // Runs while the handlers are still subscribed; if the layout model raises
            // ActiveDocumentModelChanged, the lookup resolves to null because the dictionary was
            // cleared on the line before.
            ActiveDocumentViewModel = null;
            UnregisterDocumentLayoutModelEvents();
        }
        #endregion

        #region Private Methods
        private void RegisterDocumentLayoutModelEvents()
        {
            DocumentsLayoutModel.DocumentModelAdded += OnDocumentModelAdded;
            DocumentsLayoutModel.DocumentModelRemoved += OnDocumentModelRemoved;
            DocumentsLayoutModel.AllDocumentModelsRemoved += OnAllDocumentModelRemoved;
            DocumentsLayoutModel.ActiveDocumentModelChanged += OnActiveDocumentModelChanged;
            DocumentsLayoutModel.NameChanged += OnDocumentsLayoutModelNameChanged;
        }

        private void UnregisterDocumentLayoutModelEvents()
        {
            DocumentsLayoutModel.DocumentModelAdded -= OnDocumentModelAdded;
            DocumentsLayoutModel.DocumentModelRemoved -= OnDocumentModelRemoved;
            DocumentsLayoutModel.AllDocumentModelsRemoved -= OnAllDocumentModelRemoved;
            DocumentsLayoutModel.ActiveDocumentModelChanged -= OnActiveDocumentModelChanged;
            DocumentsLayoutModel.NameChanged -= OnDocumentsLayoutModelNameChanged;
        }

        private IDocumentViewModel CreateDocumentViewModel(DocumentModel documentModel)
        {
            // The hardware-acceleration flag and channel identification display mode are read from
            // the settings singletons at creation time and passed to the factory.
            return DocumentFactoryManager.GetDocumentFactory(documentModel.Type.Id).CreateInstance(PlotDataManager,
                documentModel,
                DataProvider,
                GraphicalSettings.Instance.UseHardwareAcceleration,
                ChannelIdentificationSettings.Instance.ChannelIdentificationDisplayMode);
        }
        #endregion

        #region Event Handling
        private void OnDocumentModelAdded(DocumentsLayoutModel sender, DocumentModelAddedEventArgs args)
        {
            var documentViewModel = CreateDocumentViewModel(args.DocumentModel);
            // The entry is stored before activation below, so that OnActiveDocumentModelChanged
            // can find the new view model when the active model changes.
            m_documentViewModels[documentViewModel.Id] = documentViewModel;
            DocumentViewModelAdded?.Invoke(this, new DocumentViewModelEventArgs(documentViewModel));
            // Each newly added document becomes the active one in the layout model.
            DocumentsLayoutModel.ActiveDocumentModel = documentViewModel.Model as DocumentModel;
        }

        private void OnDocumentModelRemoved(DocumentsLayoutModel sender, DocumentModelRemovedEventArgs args)
        {
            // Ids with no view model are ignored and raise no event.
            if (m_documentViewModels.ContainsKey(args.DocumentModel.Id))
            {
                var documentViewModel = m_documentViewModels[args.DocumentModel.Id];
                m_documentViewModels.Remove(args.DocumentModel.Id);
                DocumentViewModelRemoved?.Invoke(this, new DocumentViewModelEventArgs(documentViewModel));
            }
        }

        private void OnAllDocumentModelRemoved(DocumentsLayoutModel sender, EventArgs args)
        {
            // The active view model field is left as is; it changes only if the layout model also
            // reports an active-document change.
            m_documentViewModels.Clear();
            AllDocumentViewModelsRemoved?.Invoke(this, args);
        }
        private void OnActiveDocumentModelChanged(DocumentsLayoutModel sender, EventArgs args)
        {
            // If the active model is null, or its Id has no entry (for example, a model whose view
            // model was removed), the field becomes null; otherwise it takes the matching view
            // model.
            m_activeDocumentViewModel = (DocumentsLayoutModel.ActiveDocumentModel == null || !m_documentViewModels.ContainsKey(DocumentsLayoutModel.ActiveDocumentModel.Id)) ? null :
                m_documentViewModels[DocumentsLayoutModel.ActiveDocumentModel.Id];
            // Raised even when the result is null, so subscribers must accept event args that
            // carry a null view model.
            ActiveDocumentViewModelChanged?.Invoke(this, new DocumentViewModelEventArgs(m_activeDocumentViewModel));
        }

        private void OnDocumentsLayoutModelNameChanged(DocumentsLayoutModel sender, EventArgs args)
        {
            // The original args are passed on unchanged; only the sender is replaced with this
            // view model.
            NameChanged?.Invoke(this, args);
        }
        #endregion
    }
}
