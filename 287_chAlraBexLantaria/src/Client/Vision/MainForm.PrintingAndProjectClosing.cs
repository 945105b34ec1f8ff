using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Print;
using ch.AlraBex.Lantaria.Utility;
using ch.AlraBex.Lantaria.Vision;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    using CommonResources = ch.AlraBex.Lantaria.Client.Winform.CommonResources;
    using System.Threading.Tasks;
    using SeriesDocument = global::ObvaFen.Plot.Winform.Documents.SeriesDocument;

    /// <summary>
    /// Vision main form.
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Forms.LantariaMainForm" />
    /// <seealso cref="ch.AlraBex.Lantaria.Client.Plot.IDocumentSeriesProvider" />
    /// <seealso cref="ch.AlraBex.Lantaria.Client.Winform.IDocumentLayoutOwner" />
    /// <seealso cref="ch.AlraBex.Lantaria.Client.Plot.Winform.IVisionWinformApi" />
    /// <seealso cref="ch.AlraBex.Lantaria.Client.Winform.ILayoutOperationProvider" />
    public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
    {
        private async void PrintToFileAsync()
        {
            // The project name stays empty when no core manager or project is loaded, and printing
            // still goes ahead.
            var projectName = string.Empty;
            if (this._mainViewModel.CoreManager?.Project != null)
            {
                projectName = this._mainViewModel.CoreManager.Project.Name;
            }

            // Every plot in every document is drawn first so the printed file shows current
            // content rather than plots still waiting to render.
            await this.ForcePlotsDrawing(propagateToAllDocuments: true);

            PrintManager.Instance.PrintToFile(this.ActiveDocumentLayout, projectName);
        }

        /// <summary>
        /// Handles the series document data area drag enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        private void HandleSeriesDocumentDataAreaDragEnter(object sender, DragEventArgs args)
        {
            // These relays use the blocking Invoke, so the raising thread waits for the
            // interface-thread overload to finish. A sender of another type reaches it as null.
            this.Invoke(() => this.HandleSeriesDocumentDataAreaDragEnter(sender as SeriesDocument, args));
        }

        /// <summary>
        /// Handles the series document data area drag drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void HandleSeriesDocumentDataAreaDragDrop(object sender, DragEventArgs args)
        {
            this.Invoke(() => this.HandleSeriesDocumentDataAreaDragDrop(sender as SeriesDocument, args));
        }

        /// <summary>
        /// Handles the plot mouse actions changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MousePossibleActionEventArgs" /> instance containing the event data.</param>
        private void HandlePlotMousePossibleActionsChanged(object sender, MousePossibleActionEventArgs args)
        {
            this.Invoke(() => this.HandlePlotMousePossibleActionsChanged(args));
        }

        /// <summary>
        /// Handles the table plot mouse enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="SeriesDataIdentifierEventArgs" /> instance containing the event data.</param>
        private void HandleTablePlotMouseEnterDataCell(object sender, SeriesDataIdentifierEventArgs args)
        {
            // Events from senders that are not a TablePlot are dropped, not relayed.
            if (sender is TablePlot tablePlot)
            {
                this.Invoke(() => this.HandleTablePlotMouseEnterDataCell(tablePlot, args));
            }
        }

        /// <summary>
        /// Handles the configuration tree mouse entered configuration node.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="EventArgs{ConfigurationTreeNode}"/> instance containing the event data.</param>
        private void HandleConfigurationTreeMouseEnteredConfigurationNode(object sender, EventArgs<ConfigurationTreeNode> args)
        {
            this.Invoke(() => this.HandleConfigurationTreeMouseEnteredConfigurationNode(sender as ConfigurationTreeControl, args));
        }

        /// <summary>
        /// Handles the configuration tree mouse entered data entities grid node.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="EventArgs{EntityGroupGridItem}"/> instance containing the event data.</param>
        private void HandleConfigurationTreeMouseEnteredDataEntitiesGridNode(object sender, EventArgs<EntityGroupGridItem> args)
        {
            this.Invoke(() => this.HandleConfigurationTreeMouseEnteredDataEntitiesGridNode(sender as ConfigurationTreeControl, args));
        }

        /// <summary>
        /// Handles the configuration tree mouse moves over data entities grid node.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="EventArgs{EntityGroupGridItem}"/> instance containing the event data.</param>
        private void HandleConfigurationTreeMouseMovesOverDataEntitiesGridNode(object sender, EventArgs<EntityGroupGridItem> args)
        {
            this.Invoke(() => this.HandleConfigurationTreeMouseMovesOverDataEntitiesGridNode(sender as ConfigurationTreeControl, args));
        }

        /// <summary>
        /// Handles the active configuration tree control changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleActiveConfigurationTreeControlChanged(object sender, EventArgs e)
        {
            // Only a ConfigurationTreeControl sender is relayed. Any other sender is ignored.
            if (sender is ConfigurationTreeControl activeConfigurationTreeControl)
            {
                this.Invoke(() => this.HandleActiveConfigurationTreeControlChanged(activeConfigurationTreeControl));
            }
        }

        /// <summary>
        /// Handles the view popup menu showing.
        /// </summary>
        /// <param name="sender">The DocumentManager source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs">PopupMenuShowingEventArgs</see> instance containing the event data.</param>
        private void HandleTabbedViewPopupMenuShowing(object sender, DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs e)
        {
            // The menu is changed synchronously through Invoke, before the popup is shown.
            this.Invoke(() => this.HandleTabbedViewPopupMenuShowing(e.Menu));
        }

        /// <summary>
        /// Handles the dock panel start resizing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SizingEventArgs" /> instance containing the event data.</param>
        private void HandleDockPanelStartResizing(object sender, SizingEventArgs e)
        {
            // Invoke is synchronous, so e.Cancel is set on the interface thread before this
            // handler returns, where the docking code can still read it.
            this.Invoke(() => e.Cancel = !IsMinDimensionRespected(e.SizingSide, e.NewSize.Width, e.NewSize.Height, e.Panel));
        }

        private void HandleProjectOpenFinishedInSuccess(string fileName)
        {
            try
            {
                this.InvokeIfRequired(this.HideHomePage);
                this.OpenProject(fileName);
            }
            catch (ArgumentException ex)
            {
                this.InvokeIfRequired(() =>
                {
                    _logger.Error(ex);
                    LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
                    this.SetDockPanelsVisibility(false);
                    this.ShowHomePage();
                });
            }
            catch (FormatException ex)
            {
                this.InvokeIfRequired(() =>
                {
                    _logger.Error(ex);
                    LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
                    this.SetDockPanelsVisibility(false);
                    this.ShowHomePage();
                });
            }
            catch (Exception ex)
            {
                this.InvokeIfRequired(() =>
                {
                    _logger.Error(ex);
                    LantariaMessageBox.ShowError(this, ex.Message);
                    this.SetDockPanelsVisibility(false);
                    this.ShowHomePage();
                });
            }
        }

        private void OpenProject(string fileName)
        {
            this.InvokeIfRequired(() =>
            {
                // The whole open runs on the interface thread inside the mouse filter. The filter
                // is disposed on every early return too.
                using (new MouseMessageFilter(this))
                {
                    // Hide the home page and reset the layout
                    this.HideHomePage();
                    this.ResetLayout();
                    this.ResetDockPanelTimeRange();

                    // Force the UI to update, to avoid too many visual changes to be visible
                    Application.DoEvents();

                    // Create temporary document manager for the initial view
                    this._temporaryInitialDocumentManager = this.CreateDocumentManager();

                    // Set the flag to read only project if needed
                    string originalFileName = null;
                    // For a read-only file, the user's path is kept in originalFileName because
                    // OpenProject below may return a different name. Declining returns to the home
                    // page.
                    if (ProjectManager.IsReadOnly(fileName))
                    {
                        var answer = LantariaMessageBox.ShowQuestionYesNo(this, Resources.OpenProjectFileReadOnlyTitle, string.Format(Resources.OpenProjectFileReadOnlyText, fileName));
                        if (answer == DialogResult.Yes)
                        {
                            originalFileName = fileName;
                        }
                        else
                        {
                            this.ShowHomePage();
                            this.SetDockPanelsVisibility(false);
                            return;
                        }
                    }

                    // From here on, fileName is the name returned by the view model, not the one
                    // passed in.
                    fileName = this._mainViewModel.OpenProject(fileName);

                    this._uiProjectManager = new UIProjectManager(this._temporaryInitialDocumentManager, this.m_barManager, this._mainViewModel.ProjectManager);

                    // if UiProjectManager version is different, open question to user to update the project.
                    if (!this._uiProjectManager.UpdateVersion(fileName, originalFileName))
                    {
                        this.ShowHomePage();
                        this.SetDockPanelsVisibility(false);
                        return;
                    }

                    // TryOpen collects non-fatal problems here. They are shown only at the end,
                    // after the project is fully set up.
                    StringBuilder errors = new StringBuilder();

                    if (!this._uiProjectManager.TryOpen(fileName, errors))
                    {
                        this.ShowHomePage();
                        this.SetDockPanelsVisibility(false);
                        return;
                    }

                    // Since we have changed the (active?) project file name to a new file name, project should now be saved under its original file name (as specified by the user).
                    fileName = string.IsNullOrWhiteSpace(originalFileName) ? fileName : originalFileName;

                    this._viewMenuController.ForceTotalRefresh();
                    this._documentMenuController.ForceTotalRefresh();

                    // The temporary manager becomes the active layout's manager. It is initialised
                    // and then cleared so the next open creates a fresh one.
                    this.AddDocumentManager(this.CurrentProject.ActiveDocumentsLayoutModel.Id, this._temporaryInitialDocumentManager);

                    this.AddSeriesDocumentToList(this.m_documentLayouts[this.CurrentProject.ActiveDocumentsLayoutModel.Id]);

                    var vdataDocument = this.m_activeDocumentLayout.ActiveDocument;
                    if (vdataDocument != null)
                    {
                        this._documentAndDockPanelManager.InitializeViewActiveDocument(this.m_activeDocumentLayout.DocumentLayoutViewModel.Id, vdataDocument);
                    }

                    this._temporaryInitialDocumentManager.ForceInitialize();
                    this._temporaryInitialDocumentManager = null;

                    this._documentAndDockPanelManager.ChangeActiveView(this.CurrentProject.ActiveDocumentsLayoutModel.Id);

                    // Initialize the other document tabs
                    foreach (var documentsLayoutModel in this.CurrentProject.DocumentsLayoutModels.Where(dvm => !object.Equals(dvm, this.CurrentProject.ActiveDocumentsLayoutModel)))
                    {
                        this.AddDocumentManager(documentsLayoutModel.Id, this.m_documentLayouts[documentsLayoutModel.Id].Documents);

                        var activeDocumentModel = documentsLayoutModel.ActiveDocumentModel;
                        foreach (var document in this.m_documentLayouts[documentsLayoutModel.Id].Documents.Where(document => activeDocumentModel == document.ViewModel.Model))
                        {
                            this._documentAndDockPanelManager.InitializeViewActiveDocument(documentsLayoutModel.Id, document);
                        }

                        this.AddSeriesDocumentToList(this.m_documentLayouts[documentsLayoutModel.Id]);

                        // We need to initialize the docking controller of the additional layouts.
                        this._uiProjectManager.LoadAdditionalDocumentManagerLayout(documentsLayoutModel.Id, this._documentManagers[documentsLayoutModel.Id]);

                        this._documentManagers[documentsLayoutModel.Id].ForceInitialize();
                    }

                    // The active layout is announced only after all managers exist, so handlers
                    // can reach every layout.
                    this.HandleActiveDocumentsLayoutChanged();

                    this.m_dockManager.ForceInitialize();

                    this._documentAndDockPanelManager.ForceInitializeActiveView();

                    // Restore the treeviews
                    if (this._uiProjectManager.TryGetGuiObject<ConfigurationTreeState>(_treeHardwareViewGuid, out var configurationTreeStateHardware))
                    {
                        this._treeHardwareView.SetState(configurationTreeStateHardware);
                    }

                    if (this._uiProjectManager.TryGetGuiObject<ConfigurationTreeState>(_treeMachineryViewGuid, out var configurationTreeStateMachinery))
                    {
                        this._treeMachineryView.SetState(configurationTreeStateMachinery);
                    }

                    // Restore the ProjectExplorer.
                    if (this._uiProjectManager.TryGetGuiObject<ProjectExplorerState>(_projectExplorerGuid, out var projectExplorerState))
                    {
                        this.m_projectExplorerControl.SetState(projectExplorerState);
                    }

                    // A missing flag is forced to false, unlike a new project where the filter is
                    // shown.
                    if (!this._uiProjectManager.TryGetGuiObject(_dataEntityFilterVisibleGuid, out this._showDataEntityFilter))
                    {
                        this._showDataEntityFilter = false;
                    }

                    this.UpdateDataEntityFilterVisibility();

                    // Documents without a model are skipped because their GUI state is stored
                    // under the model id.
                    foreach (var seriesDocument in this.GetAllSeriesDocuments().Where(seriesDocument => seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel != null))
                    {
                        if (this._uiProjectManager.TryGetGuiObject<GuiState>(seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.Id, out var state))
                        {
                            seriesDocument.GuiState = state;
                        }
                    }

                    this.HandleActiveDocumentChanged();

                    this.UpdateStatusbarToolbarsAndMenu();

                    // Whether connections are local is known only after loading, so the licence is
                    // checked again here. Execution continues after CloseProject, so the file is
                    // still recorded in the history and recent menu.
                    if (!this._mainViewModel.CoreManager.AreConnectionsLocal &&
                        !LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.RemoteAccess))
                    {
                        LantariaMessageBox.ShowError(CommonResources.InvalidRemoteAccessPermissionTitle, CommonResources.InvalidRemoteAccessPermissionText);
                        this.CloseProject(false);
                    }

                    ClientAccessHistory.Instance.TouchProject(new FileEntry(fileName));
                    this.RefreshRecentProjectsMenu();

                    // Save server usage
                    this._mainViewModel.CoreManager.DataInterfaces.ForEach(MainViewModel.SaveServerUsage);

                    // Show errors (if there is any)
                    if (errors.Length > 0)
                    {
                        // Once errors are present, the home page is shown while the dock panels
                        // remain visible.
                        this.ShowHomePage();
                        this.SetDockPanelsVisibility(true);
                        _logger.Error(errors.ToString());
                        LantariaMessageBox.ShowError(this, errors.ToString());
                    }
                }
            });
        }

        private void HandleSetDataSourcesFinishedInSuccess(string projectFileName)
        {
            this.RefreshRecentProjectsMenu();
        }

        /// <summary>
        /// Adds the remove data sources.
        /// </summary>
        /// <param name="selectedDataInterfaces">The selected data interfaces.</param>
        public void AddRemoveDataSources(IEnumerable<IDataInterface> selectedDataInterfaces)
        {
            try
            {
                // SetDataSources throws InvalidRemoteAccessPermissionException when remote sources
                // are not licensed. That path only shows the message and does not restart the data
                // manager.
                this._mainViewModel.SetDataSources(selectedDataInterfaces);
            }
            catch (InvalidRemoteAccessPermissionException)
            {
                LantariaMessageBox.ShowError(CommonResources.InvalidRemoteAccessPermissionTitle, CommonResources.InvalidRemoteAccessPermissionText);
            }
            catch (ApplicationException exception)
            {
                this.InvokeIfRequired(() => { LantariaMessageBox.ShowError(exception.Message); });
                _logger.Error(exception, "Cannot handle the new added data interfaces");

                // Start DataManager again to get data
                var manager = this._mainViewModel.CoreManager.VisionDataManager;
                if (manager != null && manager.Started == false)
                {
                    this._mainViewModel.CoreManager.VisionDataManager.Start();
                }
            }
            catch (Exception ex)
            {
                this.InvokeIfRequired(() => { LantariaMessageBox.ShowError(Resources.Error, Resources.UnknownErrorAddRemoveDataSources); });
                _logger.Error(ex, "Cannot handle the new added data interfaces");

                // Start DataManager again to get data
                if (this._mainViewModel.CoreManager.VisionDataManager != null && this._mainViewModel.CoreManager.VisionDataManager.Started == false)
                {
                    this._mainViewModel.CoreManager.VisionDataManager.Start();
                }
            }
        }

        /// <summary>
        /// Handles the close project finished in success event.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void HandleCloseProjectFinishedInSuccess(object obj)
        {
            // Layouts are hidden before their documents are closed, then the home page replaces
            // them.
            foreach (var layoutPair in this.m_documentLayouts)
            {
                this._documentManagerContainers[layoutPair.Key].Hide();
            }

            foreach (var layoutPair in this._documentManagers)
            {
                layoutPair.Value.View.Controller.CloseAll();
            }

            this.SetDockPanelsVisibility(visible: false);
            this.ShowHomePage();
        }

        /// <summary>
        /// Handles the shutting down event.
        /// </summary>
        private void HandleShuttingDown()
        {
            this.DisableIdlePolling();

            // Null means shutdown has not been handled yet. The flag is set before CloseProject so
            // a re-entrant call does not close twice.
            if (this.IsClosedAfterShuttingDown == null)
            {
                this.IsClosedAfterShuttingDown = false;
                this.CloseProject(true);
            }
        }

        private bool DoCloseProject()
        {
            // Closing defaults to true. Only the save prompt, run on the interface thread, can
            // refuse it.
            var doClose = true;
            this.InvokeIfRequired(() =>
            {
                doClose = this.AskForSavingIfNeeded();
            });
            return doClose;
        }

        private void m_mainViewModel_ProjectClosed(object sender, EventArgs e)
        {
            // Idle polling, disabled on shutdown, is turned back on once a project closes.
            this.EnableIdlePolling();
            this._uiProjectManager.Close();
            ClearTitleText();
        }
    }
}
