/*
 * Handles the main window's project lifecycle (save, close, create, open) and keeps one DevExpress
 * DocumentManager for each document layout. Each layout view model gets a DocumentLayout and a
 * DocumentManager, both stored in dictionaries keyed by the layout Id. Each manager's UserControl
 * container fills the form, and switching the active layout hides every container but the one for
 * the active Id. Series documents are mirrored into _seriesDocuments as layouts and documents come
 * and go. Event subscriptions on the core project, its time range model and each layout are added
 * by the Register methods and removed by their Unregister counterparts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.DocumentLayout;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Exceptions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Utility;

using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010;

using Prism.Events;

using ObvaFen.Plot.Winform.Documents;

using static System.Windows.Forms.Screen;

namespace ch.AlraBex.Lantaria.Client.Vision {
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider {
        #region LantariaProjectMainFrame Members
        /// <summary>
        /// Returns true only when the project was written. Returns false when full-screen handling
        /// declines or a file error occurs. Throws if no UI project manager exists.
        /// </summary>
        bool SaveProject() {
            if (_uiProjectManager == null) {
                throw new InvalidOperationException("To save the project a ProjectManager is required.");
            }
            if (!HandleSaveProjectInFullScreenMode()) {
                return false;
            }

            // With no file name yet, or a read-only project, the save becomes Save As, and its
            // result is returned unchanged.
            if (string.IsNullOrEmpty(_uiProjectManager.FileName) || _uiProjectManager.ReadOnly) {
                return SaveProjectAs();
            }
            using (new MouseMessageFilter(this)) {
                // GUI state is pushed into the project manager before Save runs, so the tree,
                // explorer and series document states are already stored there when the file is
                // written.
                SaveGuiObjects();

                // save project
                try {
                    // The core manager receives the target file name before the UI project manager
                    // writes it.
                    _mainViewModel.CoreManager.SetProjectFileName(_uiProjectManager.FileName);
                    _uiProjectManager.Save();

                    // Every manager except the active layout's is collected here, and only those
                    // go through SaveAdditionalDocumentManagerLayout. This requires
                    // m_activeDocumentLayout to be set, because its Id is read for every entry
                    // while the deferred query runs in the foreach.
                    var additionalDocumentManagers =
                        from d in _documentManagers
                        where d.Key != m_activeDocumentLayout.DocumentLayoutViewModel.Id
                        select d;

                    foreach (var additionalDocumentManager in additionalDocumentManagers) {
                        _uiProjectManager.SaveAdditionalDocumentManagerLayout(additionalDocumentManager.Key,
                            additionalDocumentManager.Value);
                    }

                    // The recent-projects history, its menu and server usage are updated only
                    // after Save has returned without throwing.
                    ClientAccessHistory.Instance.TouchProject(new FileEntry(_uiProjectManager.FileName));
                    RefreshRecentProjectsMenu();
                    _mainViewModel.CoreManager.DataInterfaces.ForEach(MainViewModel.SaveServerUsage);
                }
                catch (IOException ioexception) {
                    LantariaMessageBox.ShowError(Resources.Error,
                        string.Format(Resources.ErrorMessage_Save, _uiProjectManager.FileName));

                    _logger.Error(ioexception, "IOException occurred while saving the .xpj file.");
                    return false;
                }
                catch (UnauthorizedAccessException unauthorizedexception) {
                    LantariaMessageBox.ShowError(Resources.Error,
                        string.Format(Resources.ErrorMessage_Save, _uiProjectManager.FileName));

                    _logger.Error(unauthorizedexception, "UnauthorizedAccessException occurred while saving the .xpj file.");
                    return false;
                }
                // The user action is logged only on the success path, after all catch blocks.
                UserActionLogger.Log("Menu Click", "Save Project", _uiProjectManager.FileName);

                return true;
            }


        }

        /// <summary>
        /// Throws when no project manager exists. Hardware tree, machinery tree, explorer state and
        /// the filter flag are stored under fixed Guids, and each series document is stored under
        /// its model's Id. Series documents lacking a model or a GuiState are skipped.
        /// </summary>
        void SaveGuiObjects() {
            if (_uiProjectManager == null) {
                throw new InvalidOperationException();
            }
            _uiProjectManager.SetGuiObject(_treeHardwareViewGuid, _treeHardwareView.GetState());
            _uiProjectManager.SetGuiObject(_treeMachineryViewGuid, _treeMachineryView.GetState());
            _uiProjectManager.SetGuiObject(_dataEntityFilterVisibleGuid, _showDataEntityFilter);
            _uiProjectManager.SetGuiObject(_projectExplorerGuid, m_projectExplorerControl.GetState());
            foreach (var gui  in
                GetAllSeriesDocuments().Where(seriesDocument => seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel != null)
                                       .Where(seriesDocument => seriesDocument.GuiState != null)) {
                _uiProjectManager.SetGuiObject(gui.SeriesDocumentViewModel.SeriesDocumentModel.Id, gui.GuiState);
            }
        }


        /// <summary>
        /// Returns true when there is no project or the project was closed, and false when the user
        /// cancels. Passing closeWithoutSaving skips the save prompt entirely.
        /// </summary>
        bool CloseProject(bool closeWithoutSaving = false) {
            if (_uiProjectManager == null) {
                return true;
            }
            using (new MouseMessageFilter(this)) {
                // ask for saving project if current one has changed
                var doClose = false;
                if (closeWithoutSaving) {
                    doClose = true;
                }
                else {
                    // The prompt runs on the UI thread, and the lambda writes its answer into the
                    // captured doClose.
                    this.InvokeIfRequired(() => { doClose = AskForSavingIfNeeded(); });
                }

                // close project
                if (doClose) {
                    // The view model closes the project before the UI references are dropped.
                    // Clearing _uiProjectManager makes a later CloseProject return true at once.
                    _mainViewModel.CloseProject();
                    _uiProjectManager = null;
                    _activeDocument = null;

                    // Control updates are marshalled to the UI thread: the temporary initial
                    // manager is disposed, full screen is left, docks are hidden, the home page is
                    // shown and export is disabled.
                    this.InvokeIfRequired(() => {
                        _temporaryInitialDocumentManager?.Dispose();
                        _temporaryInitialDocumentManager = null;
                        _fullScreenModeController.FullScreenMode = false;
                        UpdateStatusbarToolbarsAndMenu();
                        SetDockPanelsVisibility(false);

                        ShowHomePage();
                        m_barButtonItemExport.Enabled = false;
                    });

                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A true result means closing may continue. Yes returns SaveProject's result, so a failed
        /// save or a cancelled Save As stops the close. No returns true, and Cancel or any other
        /// answer returns false. A missing or unmodified project returns true without asking.
        /// </summary>
        bool AskForSavingIfNeeded() {
            // see if project needs saving
            if (_uiProjectManager != null) {
                var project = _mainViewModel.CoreManager.Project;
                if (project != null && project.IsModified) {
                    // question to ask user if he wants saving

                    switch (LantariaMessageBox.ShowQuestionYesNoCancel(this, Resources.SaveProjectConfirmationTitle,
                        Resources.SaveProjectConfirmationMessage)) {
                        case DialogResult.Yes:
                            return SaveProject();

                        case DialogResult.No:
                            return true;

                        default:
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The title and project subscriptions are set up, the docks are shown, and the time range
        /// panel is put first and made the active child of its parent panel when it has one.
        /// </summary>
        void HandleProjectCreated() {
            SetApplicationTitle();
            RegisterCoreProject();
            SetDockPanelsVisibility(true);
            m_dockPanelTimeRange.Index = 0;
            var parentPanel = m_dockPanelTimeRange.ParentPanel;
            if (parentPanel != null) {
                parentPanel.ActiveChild = m_dockPanelTimeRange;
            }
            ResetDockPanelTimeRange();
        }

        /// <summary>
        /// Hides the time range panel and shows it again right away.
        /// </summary>
        void ResetDockPanelTimeRange() {
            m_dockPanelTimeRange.Hide(); m_dockPanelTimeRange.Show();
        }

        /// <summary>
        /// Tears down all UI state held for the closed project: documents, trees, explorer, every
        /// DocumentLayout (each disposed before the dictionary is cleared), the series list and the
        /// plot submenu.
        /// </summary>
        void HandleProjectClosed() {
            CloseAllDocuments();
            _treeHardwareView.Clear();
            _treeMachineryView.Clear();
            m_projectExplorerControl.Clear();
			m_activeDocumentLayout = null;
			m_documentLayouts.Values.ForEach(dv => dv.Dispose());
			m_documentLayouts.Clear();
            _seriesDocuments.Clear();
            m_barSubItemPlot.ItemLinks.Clear();

            SetApplicationTitle();
        }

        /// <summary>
        /// UnregisterCoreProject returns early once CoreManager.Project is null, so it must run
        /// while the project is still reachable or its handlers stay attached.
        /// </summary>
        void HandleBeforeProjectClosed() {
            UnregisterCoreProject();
        }

        /// <summary>
        /// ActiveDocumentChanged is detached while documents are loaded and the active one is
        /// chosen, then attached again, so activation changes made during loading don't reach the
        /// handler.
        /// </summary>
        void HandleProjectOpened() {
            SetApplicationTitle();
            RegisterCoreProject();
            _documentAndDockPanelManager.ActiveDocumentChanged -= OnDocumentAndDockPanelManagerActiveDocumentChanged;
            LoadDocuments();
            SetActiveBaseDocument();
            _documentAndDockPanelManager.ActiveDocumentChanged += OnDocumentAndDockPanelManagerActiveDocumentChanged;
        }

        /// <summary>
        /// Returns when there is no core manager or project. Otherwise it hands the project to the
        /// explorer and subscribes to modified-status, active-layout and name changes, then to the
        /// time range model.
        /// </summary>
        void RegisterCoreProject() {
            if (_mainViewModel.CoreManager?.Project == null) {
                return;
            }

            m_projectExplorerControl.SetCoreProject(_mainViewModel.CoreManager.Project, _mainViewModel.ProjectManager);
            _mainViewModel.CoreManager.Project.ModifiedStatusChanged += OnCoreProjectModifiedStatusChanged;
            _mainViewModel.CoreManager.Project.ActiveDocumentsLayoutModelChanged += OnProjectActiveDocumentsLayoutModelChanged;
            _mainViewModel.CoreManager.Project.NameChanged += OnProjectNameChanged;

            RegisterTimeRangeModel();
        }

        /// <summary>
        /// Mirrors RegisterCoreProject in reverse. It also detaches layout events for every known
        /// layout, which only has an effect while m_activeDocumentLayout is non-null.
        /// </summary>
        void UnregisterCoreProject() {
            if (_mainViewModel.CoreManager?.Project == null) {
                return;
            }

            UnregisterTimeRangeModel();
            m_projectExplorerControl.SetCoreProject(null, null);
            m_documentLayouts.Keys.ForEach(UnregisterDocumentsLayoutEvents);
            _mainViewModel.CoreManager.Project.ModifiedStatusChanged -= OnCoreProjectModifiedStatusChanged;
            _mainViewModel.CoreManager.Project.ActiveDocumentsLayoutModelChanged -= OnProjectActiveDocumentsLayoutModelChanged;
            _mainViewModel.CoreManager.Project.NameChanged -= OnProjectNameChanged;
        }
        #endregion


        #region Time range model management

        /// <summary>
        /// Subscribes only when the project has a time range model. The pause/resume command is
        /// refreshed in both cases.
        /// </summary>
        void RegisterTimeRangeModel() {
            if (_mainViewModel.CoreManager.Project?.TimeRangeModel != null) {
                _mainViewModel.CoreManager.Project.TimeRangeModel.TimeRangeChanged += OnTimeRangeModelTimeRangeChanged;
            }
            this.Execute(UpdatePauseResumeCommand, _logger);
        }

        /// <summary>
        /// Undoes RegisterTimeRangeModel under the same null checks and refreshes the pause/resume
        /// command again.
        /// </summary>
        void UnregisterTimeRangeModel() {
            if (_mainViewModel.CoreManager.Project?.TimeRangeModel != null) {
                _mainViewModel.CoreManager.Project.TimeRangeModel.TimeRangeChanged -= OnTimeRangeModelTimeRangeChanged;
            }
            this.Execute(UpdatePauseResumeCommand, _logger);
        }
        #endregion

        #region Document Event Registration
        /// <summary>
        /// Does nothing when no layout is active or the Id is unknown, so a layout registered while
        /// none is active gets no handlers. Each call adds one more subscription per event, so
        /// calls must pair with UnregisterDocumentsLayoutEvents.
        /// </summary>
        void RegisterDocumentsLayoutEvents(Guid viewId) {
            if (m_activeDocumentLayout == null || !m_documentLayouts.ContainsKey(viewId)) {
                return;
            }
            m_documentLayouts[viewId].DocumentAdded += OnActiveViewDocumentAdded;
            m_documentLayouts[viewId].DocumentRemoved += OnActiveViewDocumentRemoved;
            m_documentLayouts[viewId].AllDocumentsRemoved += OnActiveViewAllDocumentsRemoved;
            m_documentLayouts[viewId].ActiveDocumentChanged += OnActiveViewActiveDocumentChanged;
        }

        void UnregisterDocumentsLayoutEvents(Guid viewId) {
            if (m_activeDocumentLayout == null || !m_documentLayouts.ContainsKey(viewId)) {
                return;
            }
            m_documentLayouts[viewId].DocumentAdded -= OnActiveViewDocumentAdded;
            m_documentLayouts[viewId].DocumentRemoved -= OnActiveViewDocumentRemoved;
            m_documentLayouts[viewId].AllDocumentsRemoved -= OnActiveViewAllDocumentsRemoved;
            m_documentLayouts[viewId].ActiveDocumentChanged -= OnActiveViewActiveDocumentChanged;
        }
        #endregion

        #region IUpdateableProjectManager Members
        /// <summary>
        /// Builds a DocumentLayout for each view model that is a DocumentLayoutViewModel. It then
        /// selects the project's active layout by Id; the indexer throws if that Id wasn't among
        /// them.
        /// </summary>
        void InitializeDocumentLayouts() {
            if (_mainViewModel.CoreManager.Project == null) {
                return;
            }

			foreach (var viewModel in _mainViewModel.DocumentLayoutViewModels.Values.OfType<DocumentLayoutViewModel>()) {
                var documentLayout = new DocumentLayout(viewModel, this);
                AddDocumentLayout(documentLayout);				
			}

			if (_mainViewModel.CoreManager.Project.ActiveDocumentsLayoutModel != null) {
                ActiveDocumentLayout = m_documentLayouts[_mainViewModel.CoreManager.Project.ActiveDocumentsLayoutModel.Id];
            }
        }
        #endregion

        /// <summary>
        /// Creates a manager and adds each given document to it, also recording series documents in
        /// _seriesDocuments. A null sequence yields an empty manager.
        /// </summary>
        void AddDocumentManager(Guid id, IEnumerable<IDocument> documents = null) {
            var manager = CreateDocumentManager();
            if (documents != null) {
                foreach (var document in documents) {
                    if (document is SeriesDocument seriesDocument) {
                        _seriesDocuments.Add(seriesDocument);
                    }
                    AddBaseDocument(document, manager);
                }
            }
            AddDocumentManager(id, manager);
        }

        /// <summary>
        /// An existing entry for the same Id is overwritten in both dictionaries. The container
        /// joins the form's controls docked to fill, the manager shares m_barManager as its menu
        /// manager, and its view is registered with the dock panel manager under the Id.
        /// </summary>
        void AddDocumentManager(Guid id, DocumentManager manager) {
            var documentManagerContainer = (UserControl)manager.ContainerControl;
            _documentManagerContainers[id] = documentManagerContainer;
            Controls.Add(_documentManagerContainers[id]);
            documentManagerContainer.Dock = DockStyle.Fill;
            _documentManagers[id] = manager;
            _documentManagers[id].MenuManager = m_barManager;
            _documentAndDockPanelManager.AddView(id, manager.View);
        }

        /// <summary>
        /// Unknown Ids are tolerated for both dictionaries, and RemoveView is called in every case.
        /// </summary>
        void RemoveDocumentManager(Guid id) {
            if (_documentManagerContainers.ContainsKey(id)) {
                Controls.Remove(_documentManagerContainers[id]);
                _documentManagerContainers.Remove(id);
            }
            if (_documentManagers.ContainsKey(id)) {
                _documentManagers.Remove(id);
            }
            _documentAndDockPanelManager.RemoveView(id);
        }

        /// <summary>
        /// Each manager gets its own tabbed view in free layout mode with floating turned off, the
        /// shared tab context-menu handler, and a fresh fill-docked UserControl as container.
        /// </summary>
        DocumentManager CreateDocumentManager() {
            var view = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView {
                EnableFreeLayoutMode = DevExpress.Utils.DefaultBoolean.True
            };
            view.PopupMenuShowing += OnTabbedViewPopupMenuShowing;
            var manager = new DocumentManager();
            manager.ViewCollection.Add(view);
            manager.View = view;
            view.DocumentProperties.AllowFloat = false;
            manager.ContainerControl = new UserControl { Dock = DockStyle.Fill };
            return manager;
        }

        #region MainViewModel Event Handling
        /// <summary>
        /// Order matters: the layout is stored first, its manager is built from the layout's
        /// documents, and the dock manager is forced to initialize. Series documents not yet
        /// tracked are added, then layout events are attached and listeners notified.
        /// </summary>
        void HandleProjectViewModelAdded(DocumentLayoutViewModel documentLayoutViewModel) {
            var documentLayout = new DocumentLayout(documentLayoutViewModel, this);
            m_documentLayouts[documentLayout.DocumentLayoutViewModel.Id] = documentLayout;
            AddDocumentManager(documentLayout.DocumentLayoutViewModel.Id, documentLayout.Documents);
			m_dockManager.ForceInitialize();

			var seriesDocumentsToAdd = from document in m_documentLayouts[documentLayoutViewModel.Id].Documents.OfType<SeriesDocument>()
                                       where !_seriesDocuments.Contains(document)
                                       select document;
            foreach (var seriesDocument in seriesDocumentsToAdd) {
                _seriesDocuments.Add(seriesDocument);
            }
            RegisterDocumentsLayoutEvents(documentLayout.DocumentLayoutViewModel.Id);
            NotifyDocumentLayoutAdded(documentLayout);
        }

        /// <summary>
        /// Listeners are notified while the layout is still in m_documentLayouts, and only then is
        /// it removed. Series documents are dropped only if the Id is known, but the manager and
        /// view removal runs either way.
        /// </summary>
        void HandleProjectViewModelRemoved(DocumentLayoutViewModel documentsLayoutViewModel) {
            if (m_documentLayouts.ContainsKey(documentsLayoutViewModel.Id)) {
                var seriesDocumentsToRemove = from document in m_documentLayouts[documentsLayoutViewModel.Id].Documents.OfType<SeriesDocument>()
                                              where _seriesDocuments.Contains(document)
                                              select document;
                foreach (var seriesDocument in seriesDocumentsToRemove) {
                    _seriesDocuments.Remove(seriesDocument);
                }
                NotifyDocumentLayoutRemoved(m_documentLayouts[documentsLayoutViewModel.Id]);
                m_documentLayouts.Remove(documentsLayoutViewModel.Id);
            }

            RemoveDocumentManager(documentsLayoutViewModel.Id);
            UnregisterDocumentsLayoutEvents(documentsLayoutViewModel.Id);
        }

        /// <summary>
        /// A null active model clears ActiveDocumentLayout. Otherwise the layout is looked up by
        /// Id, and the indexer throws if it is unknown. The container switch runs only when a
        /// manager container exists for that Id: others are hidden, the project manager switches
        /// view, the container is shown and the dock manager's active view and active document are
        /// updated.
        /// </summary>
        void HandleActiveDocumentsLayoutChanged() {
            var documentsLayoutModel = _mainViewModel.CoreManager.Project.ActiveDocumentsLayoutModel;
            ActiveDocumentLayout = documentsLayoutModel == null ? null : m_documentLayouts[documentsLayoutModel.Id];
            if (documentsLayoutModel != null && _documentManagerContainers.ContainsKey(documentsLayoutModel.Id)) {
                _mainViewModel.CurrentDocumentManagerId = documentsLayoutModel.Id;
                foreach (var documentManagerContainer in
                    _documentManagerContainers.Where(d => d.Key != _mainViewModel.CurrentDocumentManagerId)) {
                    documentManagerContainer.Value.Visible = false;
                }
                _uiProjectManager.SwitchView(_documentManagers[documentsLayoutModel.Id]);
                _documentManagerContainers[_mainViewModel.CurrentDocumentManagerId].Visible = true;
                _documentAndDockPanelManager.ChangeActiveView(documentsLayoutModel.Id);
                if (m_activeDocumentLayout != null) {
                    _documentAndDockPanelManager.InitializeViewActiveDocument(m_activeDocumentLayout.DocumentLayoutViewModel.Id, m_activeDocumentLayout.ActiveDocument);
                }
                _documentAndDockPanelManager.ChangeActiveView(documentsLayoutModel.Id);
            }
        }

        /// <summary>
        /// Export is enabled only when both a project manager and a core project exist.
        /// </summary>
        void UpdateExportCommand() {
            bool enabled = _mainViewModel.ProjectManager != null && _mainViewModel.CoreManager.Project != null;
            m_barButtonItemExport.Enabled = enabled;
        }

        #endregion MainViewModel Event Handling

        #region DocumentManager/TabbedView event Handling

        /// <summary>
        /// Any failure, including an unknown viewId in _documentManagers, is logged and reported
        /// instead of propagating. A series document is tracked only once.
        /// </summary>
        void HandleDocumentAdded(Guid viewId, IDocument document) {
            try {
                AddBaseDocument(document, _documentManagers[viewId]);
                if (document is SeriesDocument seriesDocument && !_seriesDocuments.Contains(seriesDocument)) {
                    _seriesDocuments.Add(seriesDocument);
                }
                m_dockManager.ForceInitialize();
            }
            catch (Exception ex) {
                _logger.Error(ex, null);
                LantariaMessageBox.ShowError(this, "Cannot add document");
            }
        }

        /// <summary>
        /// Documents the dock panel manager doesn't know for this view are ignored.
        /// </summary>
        void HandleDocumentRemoved(Guid viewId, IDocument document) {
            var projectDocument = _documentAndDockPanelManager.GetDocument(viewId, document);
            if (projectDocument == null) {
                return;
            }

            if (document is SeriesDocument seriesDocument && _seriesDocuments.Contains(seriesDocument)) {
                _seriesDocuments.Remove(seriesDocument);
            }

			// When the removed document was active, the neighbour of the view's active document is
			// activated: the next one, or the previous one when it is last. With 3 documents,
			// index 2 gives index 1, and index 0 gives index 1. With a single document the result
			// is -1, so the layout's active document is cleared.
			if (_activeDocument == document) {
				var currentActiveDocument = _documentManagers[m_activeDocumentLayout.DocumentLayoutViewModel.Id].View.ActiveDocument;
				var currentActiveDocumentIndex = _documentManagers[m_activeDocumentLayout.DocumentLayoutViewModel.Id].View.Documents.IndexOf(currentActiveDocument);
                var newActiveDocumentIndex = currentActiveDocumentIndex + 1 == _documentManagers[m_activeDocumentLayout.DocumentLayoutViewModel.Id].View.Documents.Count() ? currentActiveDocumentIndex - 1 : currentActiveDocumentIndex + 1;
				if (newActiveDocumentIndex >= 0) {
                    var newActiveDocument = _documentManagers[m_activeDocumentLayout.DocumentLayoutViewModel.Id].View.Documents.ElementAt(newActiveDocumentIndex);
					_documentManagers[m_activeDocumentLayout.DocumentLayoutViewModel.Id].View.Controller.Activate(newActiveDocument);
                }
                else {
					m_activeDocumentLayout.ActiveDocument = null;
                }
            }

            // The document leaves the dock panel manager only after a successor has been chosen.
            _documentAndDockPanelManager.RemoveDocument(projectDocument, viewId);
        }

        void HandleAllDocumentsRemoved(Guid viewId) {
            _documentAndDockPanelManager.RemoveAllDocuments(viewId);
        }

        /// <summary>
        /// The full-screen command is refreshed, and full screen is left when no document is
        /// active. The layout's active document is then mapped to its project document and made the
        /// dock panel manager's active one.
        /// </summary>
        void HandleActiveDocumentModelChanged(IDocumentLayout documentLayout) {
            this.Execute(UpdateFullScreeModeCommand, _logger);

            if (documentLayout.ActiveDocument == null && _fullScreenModeController.FullScreenMode) {
                _fullScreenModeController.FullScreenMode = false;
            }
            var activeProjectDocument = _documentAndDockPanelManager.GetDocument(documentLayout.DocumentLayoutViewModel.Id, documentLayout.ActiveDocument);
            _documentAndDockPanelManager.ActiveDocument = activeProjectDocument;
        }
        #endregion
    }
}
