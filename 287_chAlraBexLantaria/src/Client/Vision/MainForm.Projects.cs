/*
 * Runs the main window's project workflow: it turns tree context-menu clicks into plot updates,
 * handles a file passed on the command line at startup, and switches between the home page and the
 * plotting view. It also fills the help and recent-project menus, snapshots and restores the
 * docking layout, and creates, opens and saves projects. User actions are first written to
 * UserActionLogger and then handed to ExecuteTask, Execute or InvokeIfRequired, which pass the
 * work on to _mainViewModel and _uiProjectManager. Creating or opening a project first calls
 * CloseProject(false). The snapshot in _initialDockManagerLayout must be taken by
 * SaveInitialLayout before ResetLayout can restore anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.Controls.HomePage;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Utility;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using Prism;
using Prism.Events;
using Lantaria.Client;
using ObvaFen.Plot.Winform.Documents;
using Lantaria.Winform;
using TreeList = DevExpress.XtraTreeList.TreeList;
using IMessageFilter = System.Windows.Forms.IMessageFilter;
using FormsApplication = System.Windows.Forms.Application;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    /// <summary>
    /// Main form of the Lantaria.Vision application.
    /// </summary>
    public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
    {
        #region event handling ui

        /// <summary>
        /// Add data entities to active plot handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void OnTreeMachineryViewCmdAddToPlotClick(object sender, ItemClickEventArgs e)
        {
            // Each selected node's hierarchy string is built against the active configuration view
            // and joined with commas. Entities that are not IConfigurationNode are left out of the
            // log line but are still passed to SetDataToActivePlot.
            UserActionLogger.Log("Add data entities to active plot from tree machinery view.",
                @"Entities:[{0}]",
                string.Join(", ",
                    _treeMachineryView.SelectedEntities
                        .OfType<IConfigurationNode>()
                        .Select(entity => entity.GetStringHierarchy(_mainViewModel.ActiveConfigurationView, false, false, false, out _))));

            // The whole SelectedEntities collection is read inside the lambda, so it is whatever
            // the selection holds when the task body runs.
            this.ExecuteTask(() => SetDataToActivePlot(_treeMachineryView.SelectedEntities, false), _logger, "Creating series signals for data entities");
        }

        /// <summary>
        /// Add data entities to new plot handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void OnTreeMachineryViewCmdAddToNewPlotClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log("OnEntityListAddToNewPlot.",
                "Entities:[{0}]",
                string.Join(", ",
                    _treeMachineryView.SelectedEntities
                        .OfType<IConfigurationNode>()
                        .Select(entity => entity.GetStringHierarchy(_mainViewModel.ActiveConfigurationView, false, false, false, out _))));
            // The log line is built the same way as for adding to the active plot; building the
            // new plot is delegated to CreatePlotForMachineryViewSelectedDataEntities.
            this.ExecuteTask(CreatePlotForMachineryViewSelectedDataEntities, _logger, "Creating plot for data entities");
        }

        private void OnTreeMachineryViewBeforeDataEntitiesNodeContextMenuPopup(IConfigurationTree sender, EventArgs args)
        {
            // The related-entity menu items are added directly, before the item-state update is
            // handed to ExecuteTask.
            AddRelatedEntitiesContextMenuItems(_treeMachineryView);
            this.ExecuteTask(UpdateTreeMachineryViewContextMenuItemState, _logger, "Populating machinery view data entities context menu");
        }

        /// <summary>
        /// Handles the select related items context menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="itemClickEventArgs">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void OnSelectRelatedItemsContextMenuItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            // The closure object carries the click arguments and this form into
            // SelectRelatedEntities, which InvokeIfRequired then runs.
            RelatedItemsClickClosure relatedItemsClickClosure = new RelatedItemsClickClosure();
            relatedItemsClickClosure.itemClickEventArgs = itemClickEventArgs;
            relatedItemsClickClosure.owner = this;
            this.InvokeIfRequired(relatedItemsClickClosure.SelectRelatedEntities);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Try to get the document corresponding to the specified model.
        /// </summary>
        /// <param name="model">The model for which we want the corresponding document.</param>
        /// <param name="document">The corresponding document, or <see langword="null"/> if it could not be found.</param>
        /// <returns><see langword="true"/> if the document has been found, <see langword="false"/> otherwise.</returns>
        public bool TryGetCorrespondingDocument(SeriesDocumentModel model, out ISeriesDocument document)
        {
            // A null model never matches, so the method returns false with a null document without
            // searching the list.
            if (model == null)
            {
                document = null;
                return false;
            }
            // The first document in _seriesDocuments whose view model's SeriesDocumentModel
            // compares equal with == wins; if none matches, document is null and false is
            // returned.
            document = _seriesDocuments.FirstOrDefault(doc => doc.SeriesDocumentViewModel.SeriesDocumentModel == model);
            return document != null;
        }

        #endregion

        /// <summary>
        /// Handle the load event
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Dock panels start hidden whenever the form loads, whether or not a file argument is
            // present.
            SetDockPanelsVisibility(false);

            if (!String.IsNullOrEmpty(_commandLineArgument))
            {
                // The extension is normalized before the existence check because both branches use
                // it; for example "C:\Data\Plant.XPP" gives ".XPP", which becomes "xpp".
                string extension = Path.GetExtension(_commandLineArgument).ToLower().Trim('.');
                if (File.Exists(_commandLineArgument))
                {
                    // Only the "xpp" extension is opened as a project; any other existing file is
                    // treated as a data interface source.
                    if (extension == "xpp")
                    {
                        UserActionLogger.Log("MainForm:OnLoad", "Opening from file explorer. FileName: {0}", _commandLineArgument);
                        try
                        {
                            // An ArgumentException that reaches this point is reported as an
                            // invalid project file instead of escaping OnLoad.
                            OpenProjectWithErrorHandling(_commandLineArgument);
                        }
                        catch (ArgumentException)
                        {
                            LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
                        }
                    }
                    else
                    {
                        UserActionLogger.Log("MainForm:OnLoad", "FileName of dataInterface: {0}...", _commandLineArgument);
                        
                        try
                        {
                            var dataInterface = DataInterfaceProvider.Create(_commandLineArgument);

                            // Create can return null for a file it cannot turn into a data
                            // interface; that case is logged and reported without attempting a
                            // project.
                            if (dataInterface == null)
                            {
                                UserActionLogger.Log("MainForm:OnLoad", "Cannot create data interface. File: {0}", _commandLineArgument);
                                LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidDataInterfaceFile);
                            }
                            else
                            {
                                try
                                {
                                    // When the data source does not connect, CreateNewProject
                                    // rethrows its ApplicationException after restoring the home
                                    // page, so the catch below reports it as an invalid data
                                    // interface file.
                                    CreateNewProject(new[] { dataInterface });
                                }
                                catch (ApplicationException)
                                {
                                    LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidDataInterfaceFile);
                                }
                            }
                        }
                        catch (Exception exception) when (exception is ApplicationException || exception is InvalidOperationException)
                        {
                            LantariaMessageBox.ShowError(this, Resources.Error, Resources.DataInterfaceConnectionFailedHeader + Environment.NewLine + Environment.NewLine + exception.Message);
                        }
                    }
                }
                else
                {
                    string message;

                    // A missing file still picks its message by extension; for example a missing
                    // "line1.xpp" gets the project-load message and "line1.csv" gets the
                    // data-interface message.
                    if (extension == "xpp")
                    {
                        message = string.Format(Resources.ErrorMessage_LoadProject, _commandLineArgument);
                    }
                    else
                    {
                        message = string.Format(Resources.ErrorMessage_LoadDataInterface, _commandLineArgument);
                    }

                    LantariaMessageBox.ShowError(this, Resources.Error, message);
                    // The log entry uses the data interface wording for both missing-file cases.
                    _logger.Error("Cannot read data interface for command line argument " + _commandLineArgument);
                }
            }

            // Enforce activation of application so that top menu items catch keys shortcuts properly, e.g. F1.
            Activate();
        }

        /// <summary>
        /// Handle the process command key event
        /// </summary>
        /// <param name="msg">Command message</param>
        /// <param name="keyData">Keys</param>
        /// <returns>TRUE if the handling was a success, FALSE otherwise.</returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            try
            {
                // keyData includes modifier bits, so only a bare F11 matches; for example
                // Shift+F11 has a different value and goes to the base handler.
                if ((int)keyData == (int)Keys.F11)
                {
                    UserActionLogger.Log("Switching into fullscreen mode.", "KeyNameOfShortcut: {0}", Keys.F11);
                    HandleUpdateFullScreenMode();
                    // Returning true marks the key as handled, so F11 is not processed further.
                    return true;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception exception)
            {
                // Any exception from key handling is logged and false is returned, which reports
                // the key as unhandled instead of letting the exception leave the message loop.
                _logger.Error(exception);
                return false;
            }
        }

        #region private methods

        /// <summary>
        /// Shows the home page.
        /// </summary>
        private void ShowHomePage()
        {
            // The home page is initialized only when it is hidden, so repeated calls neither
            // reload recent entries nor toggle the bars again.
            if (!m_homePageControl.Visible)
            {
                m_homePageControl.Initialize(ClientAccessHistory.Instance.RecentDataSources, ClientAccessHistory.Instance.RecentProjects, _helpActions);
                m_homePageControl.Visible = true;
                m_barPlotting.Visible = false;
            }
        }

        private void HandleOnHomePageConnectToDataSourceAsked(DataSourceEntry dataSourceEntry)
        {
            // A null entry means the user asked for a project with no data interfaces.
            if (dataSourceEntry == null)
            {
                CreateNewProject();
            }
            else
            {
                // A non-null entry is turned into a single data interface from its identifier and
                // passed as a one-element array.
                var dataInterface = DataInterfaceProvider.Create(dataSourceEntry.DataInterfaceIdentifier);
                CreateNewProject(new[]
                {
                    dataInterface
                });
            }
        }

        private void HandleOnHomePageOpenProjectAsked(FileEntry project)
        {
            // A null entry opens the file dialog through OpenProject instead of loading a known
            // path.
            if (project != null)
            {
                OpenProjectWithErrorHandling(project.FilePath);
            }
            else
            {
                OpenProject();
            }
        }

        /// <summary>
        /// Hides the home page.
        /// </summary>
        private void HideHomePage()
        {
            // This reverses ShowHomePage by hiding the home page and restoring the plotting bar.
            m_homePageControl.Visible = false;
            m_barPlotting.Visible = true;
        }

        /// <summary>
        /// Initializes the help actions.
        /// </summary>
        private void InitializeHelpActions()
        {
            // The first action points at a PDF in the current working directory and stays off the
            // menu. The second uses the environment's user manual path and is put on the menu with
            // F1.
            _helpActions = new List<HelpAction>
            {
                new HelpAction {Name = Resources.HelpVideoName, FilePath = Path.Combine(Directory.GetCurrentDirectory(), "AlraBex LANTARIA™ Vision V5.8.pdf"), IncludedInMenu = false, CaptionMenu = Resources.HelpVideoMenuCaption, Image = Resources.video},
                new HelpAction {Name = Resources.HelpFileName, FilePath = LantariaEnvironment.Instance.GetFilePath(LantariaEnvironment.SpecialFile.VisionUserManualPdf), IncludedInMenu = true, CaptionMenu = Resources.HelpFileMenuCaption, ShortcutKeys = Keys.F1 }
            };
        }

        /// <summary>
        /// Initializes the help button items and add them to the help ribbon page.
        /// </summary>
        private void InitializeHelpButtonItems()
        {
            // Only actions flagged IncludedInMenu get a button, so the first help action appears
            // only on the home page.
            foreach (var helpAction in _helpActions.Where(h => h.IncludedInMenu))
            {
                // Tag holds the HelpAction for the click handler, and the Id comes from the bar
                // manager so it does not clash with existing item ids.
                var helpButtonItem = new BarButtonItem
                {
                    Tag = helpAction,
                    Caption = helpAction.CaptionMenu,
                    ItemShortcut = new BarShortcut(helpAction.ShortcutKeys),
                    Id = m_barManager.GetNewItemId(),
                    ImageIndex = 28
                };
                helpButtonItem.ItemClick += OnHelpButtonItemClick;
                m_barSubItemHelp.AddItem(helpButtonItem);
            }
        }

        /// <summary>
        /// Refreshes the recent projects menu.
        /// </summary>
        private void RefreshRecentProjectsMenu()
        {
            // Execute runs the ribbon reload with the form's logger.
            this.Execute(LoadRecentProjectsRibbonItems, _logger);
        }
        
        private void OnRecentProjectBarItemClick(object sender, ItemClickEventArgs e)
        {
            // The item's Tag must hold a FileEntry; the cast throws for any other Tag.
            var recentProject = (FileEntry)e.Item.Tag;
            UserActionLogger.Log("OnRecentProjectBarItemClick.",
                "Opening of recent project. FileName:\"{0}\"",
                recentProject.Name);
            OpenProjectWithErrorHandling(recentProject.FilePath);
        }

        #region Layout save / restore methods

        /// <summary>
        /// Saves the initial layout.
        /// </summary>
        private void SaveInitialLayout()
        {
            // Each call replaces the previous snapshot with a new stream; ForceInitialize runs
            // before saving so the saved layout reflects the initialized docking state.
            _initialDockManagerLayout = new MemoryStream();
            m_dockManager?.ForceInitialize();
            // With no dock manager the stream stays empty, and ResetLayout then does nothing
            // because it also checks m_dockManager.
            m_dockManager?.SaveLayoutToStream(_initialDockManagerLayout);
        }

        /// <summary>
        /// Resets the layout.
        /// </summary>
        private void ResetLayout()
        {
            if (_initialDockManagerLayout != null && m_dockManager != null)
            {
                // Saving leaves the stream positioned at its end, so it is rewound before every
                // restore; without this a second reset would read nothing.
                _initialDockManagerLayout.Position = 0;
                m_dockManager.RestoreFromStream(_initialDockManagerLayout);
            }
        }

        #endregion Layout save / restore methods

        private void CreateNewProject()
        {
            // A null sequence creates a project without any data interface.
            CreateNewProject(null);
        }

        private bool CreateNewProject(IEnumerable<IDataInterface> dataInterfaces, string projectName = null)
        {
            // The current project must close successfully before anything new is built.
            if (CloseProject(false))
            {
                this.InvokeIfRequired(() => m_barPlotting.Visible = true);
                try
                {
                    // The document manager is created first so that UIProjectManager can wrap it
                    // together with the new project's manager.
                    var documentManager = CreateDocumentManager();
                    var connectionResult = _mainViewModel.CreateNewProject(dataInterfaces, projectName);
                    _uiProjectManager = new UIProjectManager(documentManager, m_barManager, _mainViewModel.ProjectManager);
                    // PartiallyConnected shows the collected error messages and keeps the project.
                    // NotConnected disposes the document manager and throws, and a fully connected
                    // result falls through.
                    switch (connectionResult.ConnectionStatus)
                    {
                        case DataSourcesConnectionState.PartiallyConnected:
                            LantariaMessageBox.ShowError(Resources.DataInterfaceConnectionFailedHeader + Environment.NewLine + Environment.NewLine + connectionResult.ErrorMessages.JoinWithNewLineXMore(5));
                            break;
                        case DataSourcesConnectionState.NotConnected:
                            documentManager.Dispose();
                            throw new ApplicationException(Resources.DataInterfaceConnectionFailedHeader + Environment.NewLine + Environment.NewLine + connectionResult.ErrorMessages.JoinWithNewLineXMore(5));
                    }

                    // The home page is hidden only after the connection state has been checked.
                    this.InvokeIfRequired(HideHomePage);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Communication and socket failures show the connection message and
                        // license failures show their own text; both return false. Any other
                        // exception is rethrown to the caller.
                        if (ex is LantariaCommunicationException || ex is SocketException)
                        {
                            LantariaMessageBox.ShowError(Resources.IPC_ConnectionErrorMessage);
                        }
                        else if (ex is LicenseException)
                        {
                            LantariaMessageBox.ShowError(ex.Message);
                        }
                        else
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        // This finally block runs for handled and rethrown errors alike, so a
                        // failed creation always returns to the home page and closes the partly
                        // built project.
                        this.InvokeIfRequired(ShowHomePage);
                        CloseProject(false);
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Opens a project.
        /// </summary>
        private void OpenProject()
        {
            // The file dialog is shown only after the current project closed; the dialog runs
            // through InvokeIfRequired.
            if (CloseProject(false))
            {
                this.InvokeIfRequired(() =>
                {
                    using (var openFileDialog = new OpenFileDialog { Filter = Resources.VisionProjectFileFilter })
                    {
                        // Drop is turned off while the modal dialog is open and turned back on
                        // after it closes, whether or not a file was chosen.
                        AllowDrop = false;
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            UserActionLogger.Log("OnOpenProject.", "Opening of user defined project. FileName:\"{0}\"", openFileDialog.FileName);
                            OpenProjectWithErrorHandling(openFileDialog.FileName);
                        }

                        AllowDrop = true;
                    }
                });
            }
        }

        private void OpenProjectWithErrorHandling(string fileName)
        {
            // ExecuteTask wraps the load with the logger and a description, and every open path in
            // this form goes through it.
            this.ExecuteTask(() => { OpenProject(fileName); }, _logger, "Opening project");
        }

        #region file loading

        private void UpdateDataEntityFilterVisibility()
        {
            this.InvokeIfRequired(() =>
            {
                // One flag drives the grid filter of both the hardware tree and the machinery
                // tree.
                _treeHardwareView.ShowGridFilter = _showDataEntityFilter;
                _treeMachineryView.ShowGridFilter = _showDataEntityFilter;
            });
        }

        private void AddSeriesDocumentToList(IDocumentLayout documentLayout)
        {
            // Only SeriesDocument instances not already in the list are added, so calling this
            // again for the same layout adds no duplicates.
            foreach (var document in documentLayout.Documents.OfType<SeriesDocument>().Where(document => !_seriesDocuments.Contains(document)))
            {
                _seriesDocuments.Add(document);
            }
        }
        #endregion

        /// <summary>
        /// Saves the project as another name.
        /// </summary>
        /// <returns>Returns TRUE if the file has been saved, FALSE otherwise.</returns>
        private bool SaveProjectAs()
        {
            // Without a loaded project nothing is saved and false is returned.
            if (_mainViewModel.CoreManager.Project == null) { return false; }

            // Ensure that main form is in normal window state prior to showing the modal dialog SaveFileDialog.
            // When the main form is in maximized state while showing the dialog, then the dialog is always placed
            // on the left top position of the main window. This happens, when the currently active window belongs
            // to the .Net applications process.
            if (!HandleSaveProjectInFullScreenMode())
            {
                return false;
            }

            using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog { Filter = Resources.VisionProjectFileFilter, AddExtension = true, DefaultExt = "xpp", FileName = _mainViewModel.CoreManager.Project.Name })
            {
                if (saveFileDialog.ShowDialog() != DialogResult.OK) { return false; }
                // The manager is checked only after the user confirmed a file name.
                if (_uiProjectManager == null) { throw new InvalidOperationException("No UIProjectManager. Cannot save project."); }

                // The using block removes the message filter even when saving throws.
                using (new MouseMessageFilter(this))
                {
                    // GUI objects are stored before the project file is written so the file
                    // includes their current state.
                    SaveGuiObjects();
                    var fileName = saveFileDialog.FileName;
                    UserActionLogger.Log("Save the current project.", "New filename: '{0}'", fileName);
                    try
                    {
                        _uiProjectManager.SaveAs(fileName);

                        // Every document manager except the one keyed by the active layout's id is
                        // saved as an additional layout after SaveAs.
                        foreach (var docManager in _documentManagers.Where(d => d.Key != m_activeDocumentLayout.DocumentLayoutViewModel.Id))
                        {
                            _uiProjectManager.SaveAdditionalDocumentManagerLayout(docManager.Key, docManager.Value);
                        }

                        // The history is touched with the manager's file name after saving, then
                        // the recent-projects menu is reloaded from it.
                        ClientAccessHistory.Instance.TouchProject(new FileEntry(_uiProjectManager.FileName));
                        RefreshRecentProjectsMenu();

                        // Server usage is recorded for each data interface of the project.
                        _mainViewModel.CoreManager.DataInterfaces.ForEach(MainViewModel.SaveServerUsage);
                    }
                    catch (IOException exception)
                    {
                        // IO and access errors show the same save error for the chosen file, are
                        // logged, and return false; other exception types propagate.
                        LantariaMessageBox.ShowError(Resources.Error, string.Format(Resources.ErrorMessage_Save, fileName));
                        _logger.Error(exception, "An IOException was thrown by the application while saving the document.");
                        return false;
                    }
                    catch (UnauthorizedAccessException exception)
                    {
                        LantariaMessageBox.ShowError(Resources.Error, string.Format(Resources.ErrorMessage_Save, fileName));
                        _logger.Error(exception, "An UnauthorizedAccessException was thrown by the application while saving the document.");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Opens the data source manager windows and create a new project from the selected data source.
        /// </summary>
        private void OpenDataSourceManager()
        {
            IDataInterface[] selectedDataInterfaces;
            try
            {
                // File drag-and-drop is blocked while the manager dialog is open, and the finally
                // block restores it even on cancel or exception.
                _canDragDropFiles = false;
                using (var dataSourceManagerViewModel = new DataSourceManagerViewModel(this, _mainViewModel.CoreManager.DataInterfaceFacade))
                {
                    using (var dataSourceManager = new DataSourceManagerForm(dataSourceManagerViewModel))
                    {
                        if (dataSourceManager.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                        // The selected interfaces are copied into an array before the view model
                        // and form are disposed.
                        selectedDataInterfaces = dataSourceManagerViewModel.DataSources.Select(s => s.DataInterface).ToArray();
                    }
                }
            }
            finally
            {
                _canDragDropFiles = true;
            }

            // A cancelled dialog returns early, so a project is created only after an OK and after
            // both dialogs have been disposed.
            this.ExecuteTask(() => CreateNewProject(selectedDataInterfaces), _logger, "Creating a project");
        }
        #endregion
    }
}
