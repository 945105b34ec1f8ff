/*
 * Manages the main form's project lifecycle: creating, opening, closing and saving project files,
 * keeping the recent-projects menu current, and changing data interfaces. Creating and opening
 * first go through CloseProject, which stops running mimics, asks about saving and tears down
 * _uiProjectManager. A new UIProjectManager is then built over the shared _coreManager. A
 * successful open or save-as touches ClientAccessHistory and rebuilds the recent menu, whose item
 * clicks lead back into OpenProjectWithErrorHandling. RegisterCoreProject and
 * UnregisterCoreProject attach and detach the same four project event handlers, so calling
 * Register twice without Unregister would subscribe each handler twice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Licensing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public partial class MainForm : LantariaMainForm, IUiControlSelector
    {
      #region Recent Projects

      /// <summary>
      /// Rebuilds the recent-projects submenu from scratch. Old items are unhooked, removed from
      /// the bar manager and disposed, then new items are created from the access history. The
      /// whole rebuild runs through Execute with _logger.
      /// </summary>
      private void RefreshRecentProjectsMenu()
      {
        Action action = () => {
          m_barSubItemRecentProjects.BeginUpdate();

          // The links are copied with ToList first, so removing and disposing their items while
          // looping does not disturb the enumeration.
          foreach (var entry in m_barSubItemRecentProjects.ItemLinks.OfType<BarButtonItemLinkDescendant>().ToList())
          {
            var barButtonItem = (BarButtonItemDescendant)(entry.Item);
            // The handler is detached before disposal so the discarded item no longer points back
            // at this form.
            barButtonItem.ItemClick -= OnRecentProjectBarItemClick;

            // Clearing ItemLinks alone would leave the item registered in the bar manager, so
            // every refresh would add more orphaned items.
            m_barManager.Items.Remove(barButtonItem);

            barButtonItem.Dispose();
          }

          m_barSubItemRecentProjects.ItemLinks.Clear();

          // The submenu is disabled when the history is empty and enabled as soon as at least one
          // recent project exists.
          SetBarItemsEnableState(m_barSubItemRecentProjects, ClientAccessHistory.Instance.RecentProjects.Any());

          const int entryCount = 6;
          // With ten history entries, only the six with the latest LastUsed are shown, newest
          // first.
          foreach (var entry in ClientAccessHistory.Instance.RecentProjects.OrderByDescending(d => d.LastUsed).Take(entryCount))
          {
            // An entry named "Plant.mimic" gets the caption "Plant". The Tag keeps the FileEntry
            // for the click handler, and the tooltip shows the full path.
            var barButtonItem = new BarButtonItemDescendant {
              Caption = Path.GetFileNameWithoutExtension(entry.Name),
              Tag = entry,
              SuperTip = new SuperToolTip()
            };

            barButtonItem.SuperTip.Items.Add(entry.FilePath);

            barButtonItem.ItemClick += OnRecentProjectBarItemClick;

            m_barSubItemRecentProjects.ItemLinks.Add(barButtonItem);
          }

          m_barSubItemRecentProjects.EndUpdate();
        };

        this.Execute(action, _logger);
      }

      /// <summary>
      /// Reads back the FileEntry stored in Tag by RefreshRecentProjectsMenu. Opening goes through
      /// the error-handling path, so a bad file shows a message instead of throwing out of the menu
      /// event.
      /// </summary>
      private void OnRecentProjectBarItemClick(object sender, ItemClickEventArgs e)
      {
        // ReSharper disable once SuspiciousTypeConversion.Global
        var entry = (FileEntry)e.Item.Tag;
        OpenProjectWithErrorHandling(entry.FilePath);
      }

      #endregion

      #region Common methods

      /// <summary>
      /// Binds the hardware and machinery trees to the project's tree model for each view.
      /// SingleOrDefault yields null when a view has no model and throws when it has more than one.
      /// </summary>
      private void RegisterCoreProject()
      {
        // Without a core manager or an open project there is nothing to bind or subscribe to.
        if (_coreManager?.Project == null)
        {
          return;
        }

        m_treeHardwareView.SetModel(_coreManager.Project.ConfigurationTreeModels.SingleOrDefault(m => m.ConfigurationView.Equals(ConfigurationView.Hardware)));
        m_treeMachineryView.SetModel(_coreManager.Project.ConfigurationTreeModels.SingleOrDefault(m => m.ConfigurationView.Equals(ConfigurationView.Machinery)));

        _coreManager.Project.ModifiedStatusChanged += OnCoreProjectModifiedStatusChanged;
        _coreManager.Project.MimicConfigurationAdded += OnCoreProjectMimicConfigurationAdded;
        _coreManager.Project.MimicConfigurationRemoved += OnCoreProjectMimicConfigurationRemoved;
        _coreManager.Project.NameChanged += OnCoreProjectNameChanged;
      }

      /// <summary>
      /// Mirrors RegisterCoreProject, detaching the same four handlers. It leaves the tree models
      /// as they are.
      /// </summary>
      private void UnregisterCoreProject()
      {
        if (_coreManager?.Project == null)
        {
          return;
        }

        _coreManager.Project.ModifiedStatusChanged -= OnCoreProjectModifiedStatusChanged;
        _coreManager.Project.MimicConfigurationAdded -= OnCoreProjectMimicConfigurationAdded;
        _coreManager.Project.MimicConfigurationRemoved -= OnCoreProjectMimicConfigurationRemoved;
        _coreManager.Project.NameChanged -= OnCoreProjectNameChanged;
      }

      /// <summary>
      /// Reports configuration matching results to the user and alerts when the active
      /// configuration differs from the previous one.
      /// </summary>
      private void HandleActiveConfigurationChanged(LantariaConfiguration previousConfiguration, LantariaConfiguration newConfiguration, IEnumerable<ConfigurationNodeMatchingInfo> configurationNodeMatchingInfos)
      {
        if (configurationNodeMatchingInfos.Any())
        {
          // resultInfos is a deferred query, so GetResultInfo is called again for each of Any, All
          // and the dialog.
          var resultInfos = configurationNodeMatchingInfos.Select(m => m.GetResultInfo());

          // The result dialog appears only if at least one result is something other than
          // Information.
          if (resultInfos.Any(r => r.Result != Result.Information))
          {
            this.InvokeIfRequired(() => LantariaMessageBox.ShowResult(this, resultInfos.All(r => r.Result == Result.Information) ? Properties.Resources.ConfigurationMatchingResultDescriptionAllOK : Properties.Resources.ConfigurationMatchingResultDescription, resultInfos));
          }
        }

        // For example, the same configuration id going from revision 3 to revision 4 still raises
        // the alert, as does a first load with no previous configuration.
        if (previousConfiguration == null || !previousConfiguration.Id.Equals(newConfiguration.Id) || previousConfiguration.Revision != newConfiguration.Revision)
        {
          // Revision and configuration id must match, otherwise mimic will not fit the configuration
          m_alertControl.Show(this, Text, Properties.Resources.DataInterfaceConfigurationChanged, Properties.Resources.LantariaMimic);
        }
      }

      /// <summary>
      /// Loads the active configuration behind a modal progress form. It returns null when no
      /// configuration comes back, when the user declines a warning, or after any error, which is
      /// logged and shown.
      /// </summary>
      private LantariaConfiguration LoadActiveConfigurationFromDataInterfaceWithProgressForm()
      {
        try
        {
          DataInterfaces.Forms.LoadingConfigurationProgressForm form = null;
          // The form is created and shown through InvokeIfRequired so it lives on the UI thread
          // even when this method runs on a background task.
          this.InvokeIfRequired(() => form = new DataInterfaces.Forms.LoadingConfigurationProgressForm());
          try
          {
            form.StartPosition = FormStartPosition.CenterParent;

            IEnumerable<ResultInfo> results = null;
            var configurationProvider = _coreManager.ConfigurationProvider;

            // The action runs inside the progress form, and results is filled by the out parameter
            // through the closure when that action executes.
            form.Action = () => configurationProvider.GetActiveConfiguration(out results);
            form.Operations = configurationProvider.GettingConfigurationOperations.ToArray();

            this.InvokeIfRequired(() => form.ShowDialog(this));

            LantariaConfiguration lantariaConfiguration = form.Configuration;

            if (lantariaConfiguration == null)
            {
              if (form.LoadingException != null)
              {
                // The loading error is rethrown into the outer catch, where it is logged and
                // reported, and the method returns null.
                throw (form.LoadingException);
              }

              return null;
            }

            // Warning
            if (results.Any(r => r.Result == Result.Warning))
            {
              // Starting at Cancel means anything other than an explicit Yes discards the
              // configuration.
              DialogResult dialogResult = DialogResult.Cancel;
              this.InvokeIfRequired(() => dialogResult = LantariaMessageBox.ShowQuestionYesNo(this, Winform.CommonResources.GettingConfigurationResultWarningTitle, Winform.CommonResources.GettingConfigurationResultWarningText));

              if (dialogResult != DialogResult.Yes) return null;
            }

            return lantariaConfiguration;
          }
          finally
          {
            // The form is disposed on the UI thread on every path, including the rethrow above.
            this.InvokeIfRequired(() => form.Dispose());
          }
        }
        catch (Exception ex)
        {
          _logger.Error(ex, "Getting configuration from data interface failed");

          this.InvokeIfRequired(() => LantariaMessageBox.ShowError(Properties.Resources.ErrorLoadingConfiguration));

          return null;
        }
      }

      /// <summary>
      /// Closes the current project, runs the data interface wizard, then builds a new project on
      /// the created interfaces. A LicenseException is shown to the user, while other exceptions
      /// are rethrown. In both cases CloseProject runs, so a partly created project is torn down.
      /// </summary>
      private void CreateNewProject()
      {
        try
        {
          if (!CloseProject())
          {
            return;
          }

          using (var wizard = new GuiDataInterfaceCreatorWizard(_dataInterfaceFactoryFilter, true))
          {
            // Cancelling the wizard leaves no project open and the title unchanged.
            if (wizard.ShowDialog(this) != DialogResult.OK) return;

            _uiProjectManager = new UIProjectManager(m_documentManager, m_barManager, new ProjectManager(_coreManager));

            var createdInterfaces = wizard.CreatedDataInterfaces;
            _coreManager.AddRemoveDataInterfaces(createdInterfaces, Enumerable.Empty<IDataInterface>());
            // If the new interfaces fail to connect, they are cleared and the new manager is
            // disposed. The exception thrown here then goes through the catch block and its
            // finally.
            if (_coreManager.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
            {
              _coreManager.ClearDataInterfaces();
              _uiProjectManager.Dispose();
              throw new ApplicationException(Properties.Resources.DataInterfaceConnectionFailed);
            }

            _uiProjectManager.CreateNew();
          }

          SetApplicationTitle();
        }
        catch (Exception ex)
        {
          try
          {
            if (ex is LicenseException)
            {
              LantariaMessageBox.ShowError(ex.Message);
            }
            else
            {
              // The rethrow happens inside try, so the finally still calls CloseProject before the
              // exception leaves the method.
              throw;
            }
          }
          finally
          {
            CloseProject();
          }
        }
      }

      /// <summary>
      /// Asks the user for a project file after the current project has closed. Declining the save
      /// prompt or the file dialog opens nothing.
      /// </summary>
      private void OpenProject()
      {
        if (!CloseProject())
        {
          return;
        }

        using (var openFileDialog = new OpenFileDialog { Filter = Properties.Resources.MimicProjectFileFilter })
        {
          if (openFileDialog.ShowDialog() == DialogResult.OK)
          {
            try
            {
              OpenProjectWithErrorHandling(openFileDialog.FileName);
            }
            catch (ArgumentException)
            {
              LantariaMessageBox.ShowError(this, Properties.Resources.Error, Properties.Resources.InvalidProjectFile);
            }
          }
        }
      }

      /// <summary>
      /// Translates failures into messages: ArgumentException becomes the invalid file version
      /// text, FormatException a message naming the file, and anything else the generic open error.
      /// The document menu is refreshed whether or not opening succeeded.
      /// </summary>
      private void OpenProjectWithErrorHandling(string fileName)
      {
        try
        {
          OpenProject(fileName);
        }
        catch (ArgumentException ex)
        {
          this.InvokeIfRequired(() => LantariaMessageBox.ShowError(this, Properties.Resources.Error, Winform.CommonResources.InvalidFileVersion));
        }
        catch (FormatException ex)
        {
          this.InvokeIfRequired(() => LantariaMessageBox.ShowError(this, Properties.Resources.Error, string.Format(ClientResources.ErrorMessage_InvalidFileVersion, fileName)));
        }
        catch (Exception ex)
        {
          this.InvokeIfRequired(() => LantariaMessageBox.ShowError(this, Properties.Resources.Error, ClientResources.ErrorMessage_Open));
        }

        _documentMenuController.ForceTotalRefresh();
      }

      /// <summary>
      /// Opens a project file into a freshly created UIProjectManager. Any current project is
      /// closed first, and if the user cancels that close, nothing is opened.
      /// </summary>
      private void OpenProject(string fileName)
      {
        if (fileName == null)
        {
          throw new ArgumentNullException(nameof(fileName));
        }

        if (_uiProjectManager != null && !CloseProject())
        {
          return;
        }

        _uiProjectManager = new UIProjectManager(m_documentManager, m_barManager, new ProjectManager(_coreManager));

        // Read Only Start
        string readOnlyRequestedBy = null;
        // A read-only file is opened as a copy once the user agrees. readOnlyRequestedBy keeps the
        // original path for version handling and history.
        if (UIProjectManager.IsReadOnly(fileName))
        {
          if (LantariaMessageBox.ShowQuestionYesNo(this, Properties.Resources.OpenProjectFileReadOnlyTitle, string.Format(Properties.Resources.OpenProjectFileReadOnlyText, fileName)) != DialogResult.Yes)
          {
            return;
          }
          
          readOnlyRequestedBy = fileName;
          fileName = _uiProjectManager.CreateReadOnlyCopy(fileName);
        }
        // Read Only End

        if (_uiProjectManager.UpdateVersion(fileName, readOnlyRequestedBy))
        {
          // TryOpen collects non-fatal problems here. The project still opens, and the collected
          // problems are logged and shown afterwards.
          var errors = new StringBuilder();
          if (_uiProjectManager.TryOpen(fileName, errors))
          {
            // Once a project is open, the tool panels can no longer be docked as tabbed documents.
            m_dpHardwareView.Options.AllowDockAsTabbedDocument = false;
            m_dpMachineryView.Options.AllowDockAsTabbedDocument = false;
            m_dpPropertiesView.Options.AllowDockAsTabbedDocument = false;
            m_dpToolbox.Options.AllowDockAsTabbedDocument = false;

            // Restores the tree state stored in the project under each tree's fixed GUID, if the
            // project holds one.
            if (_uiProjectManager.TryGetGuiObject(_treeHardwareViewGuid, out ConfigurationTreeState configurationTreeState))
            {
              m_treeHardwareView.SetState(configurationTreeState);
            }

            if (_uiProjectManager.TryGetGuiObject(_treeMachineryViewGuid, out configurationTreeState))
            {
              m_treeMachineryView.SetState(configurationTreeState);
            }
            // History records the path the user picked, not the read-only copy. Opening read-only
            // "A.mimic" therefore lists "A.mimic" in the recent menu.
            fileName = string.IsNullOrWhiteSpace(readOnlyRequestedBy) ? fileName : readOnlyRequestedBy;

            ClientAccessHistory.Instance.TouchProject(new FileEntry(fileName));
            RefreshRecentProjectsMenu();

            if (errors.Length > 0)
            {
              // Both trees are made visible before the error dialog is shown.
              m_treeHardwareView.Show();
              m_treeMachineryView.Show();

              _logger.Error(errors.ToString());
              LantariaMessageBox.ShowError(this, errors.ToString());
            }

            // Ensure the showing of the correct open document
            MimicDocumentContainer container = MimicDocumentContainers.FirstOrDefault(x => x.MimicDocumentContainerViewModel.MimicConfiguration.Id == _coreManager.Project.ActiveDocumentId);
            // Reactivates the document whose mimic configuration Id matches the ActiveDocumentId
            // stored at save time. An empty Guid matches nothing, so no document is activated.
            if (container != null)
            {
              _documentAndDockPanelManager.ActiveDocument = m_documentManager.GetDocument(container);
            }

            UpdateAllowCloseDocuments();

            SetApplicationTitle();
          }
          else if (!_uiProjectManager.ProjectOpened)
          {
            throw new ArgumentException(ClientResources.InvalidProjectFile); // Note: TryOpen already displayed an error.
          }
        }
      }

      /// <summary>
      /// Returns false only when the save prompt is cancelled, and true otherwise, including when
      /// no project is open. Running mimics are stopped even if the close is later cancelled.
      /// </summary>
      private bool CloseProject()
      {
        if (_isRunning)
        {
          StopMimics();
        }

        if (_coreManager.Project != null)
        {
          if (AskForSavingIfNeeded())
          {
            if (_uiProjectManager != null)
            {
              // The active document is cleared before the manager is closed and disposed, and the
              // field is nulled so later calls see no open project.
              _documentAndDockPanelManager.ActiveDocument = null;
              _uiProjectManager.Close();
              _uiProjectManager.Dispose();
              _uiProjectManager = null;

              // Remove documents
              _fullScreenModeController.FullScreenMode = false;
              // Document removal runs through Execute, so a failure is logged instead of aborting
              // the close.
              this.Execute(() => _documentAndDockPanelManager.RemoveAllDocumentsOfAllViews(), _logger);
              return true;
            }
          }
          else
          {
            return false;
          }
        }

        return true;
      }

      /// <summary>
      /// Saves the open project and throws if there is none. The full-screen handler may abort the
      /// save. A project with no file name, or one opened read-only, goes through Save As so the
      /// user picks a file.
      /// </summary>
      private bool SaveProject()
      {
        if (_uiProjectManager == null)
        {
          throw new InvalidOperationException(Properties.Resources.SaveProjectCalledWithoutOpenProject);
        }

        if (!HandleSaveProjectInFullScreenMode()) return false;

        if (string.IsNullOrEmpty(_uiProjectManager.FileName) || _uiProjectManager.ReadOnly)
        {
          return SaveProjectAs();
        }

        return Save();
      }

      /// <summary>
      /// Returns false when no project is open, the dialog is cancelled, or the write fails with a
      /// disk or access error. Other exceptions propagate to the caller.
      /// </summary>
      private bool SaveProjectAs()
      {
        if (_coreManager.Project == null)
        {
          return false;
        }

        using (var openFileDialog = new SaveFileDialog { Filter = Properties.Resources.MimicProjectFileFilter, AddExtension = true, DefaultExt = ProjectManager.PROJECT_EXTENSION })
        {
          if (openFileDialog.ShowDialog() != DialogResult.OK) return false;

          if (_uiProjectManager == null)
          {
            throw new InvalidOperationException(Properties.Resources.SaveProjectAsCalledWithoutOpenProject);
          }

          // GUI state and mimic configurations are written into the project before saving. The
          // active document's Id, or Guid.Empty when none is active, is stored for OpenProject to
          // restore.
          UpdateGuiStates();

          UpdateMimicConfigurations();
          _coreManager.Project.ActiveDocumentId = ActiveMimicDocumentContainer?.MimicDocumentContainerViewModel.MimicConfiguration.Id ?? Guid.Empty;

          var fileName = openFileDialog.FileName;
          try
          {
            _uiProjectManager.SaveAs(fileName);
            // History uses the file name the manager holds after SaveAs, not the raw dialog value.
            ClientAccessHistory.Instance.TouchProject(new FileEntry(_uiProjectManager.FileName));
            RefreshRecentProjectsMenu();

            LantariaMessageBox.ShowInformation(this, Properties.Resources.Information, Properties.Resources.ProjectSavedSuccessfully);
          }
          catch (IOException ex)
          {
            LantariaMessageBox.ShowError(Properties.Resources.Error, string.Format(Properties.Resources.ErrorMessage_Save, fileName));
            _logger.Error(ex, "Save project failed. Disk error.");
            return false;
          }
          catch (UnauthorizedAccessException ex)
          {
            LantariaMessageBox.ShowError(Properties.Resources.Error, string.Format(Properties.Resources.ErrorMessage_Save, fileName));
            _logger.Error(ex, "Save project failed. Unauthorized access.");
            return false;
          }
        }

        return true;

      }

      /// <summary>
      /// Lets the user edit the data sources, then applies only the difference against the
      /// interfaces currently in use.
      /// </summary>
      private void OpenDataSourceManager()
      {
        IDataInterface[] selectedDataInterfaces;
        using (var viewModel = new DataSourceManagerViewModel(this, _coreManager.DataInterfaceFacade))
        {
          using (var form = new DataSourceManagerForm(viewModel, _dataInterfaceFactoryFilter))
          {
            if (form.ShowDialog(this) != DialogResult.OK) return;

            // Update data
            selectedDataInterfaces = viewModel.DataSources.Select(s => s.DataInterface).ToArray();
          }
        }

        // With current interfaces {A, B} and a selection of {B, C}, C is added and A is removed.
        var dataInterfacesToAdd = selectedDataInterfaces.Where(i => !_coreManager.DataInterfaces.Contains(i)).ToArray();
        var dataInterfacesToRemove = _coreManager.DataInterfaces.Where(i => !selectedDataInterfaces.Contains(i)).ToArray();

        if (!dataInterfacesToAdd.Any() && !dataInterfacesToRemove.Any())
        {
          return;
        }

        // Without this license permission, adding any non-local interface aborts the whole change,
        // removals included.
        if (!LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, 16))
        {
          if (dataInterfacesToAdd.Any(i => !i.IsLocal))
          {
            LantariaMessageBox.ShowError(Winform.CommonResources.InvalidRemoteAccessPermissionTitle, Winform.CommonResources.InvalidRemoteAccessPermissionText);
            return;
          }
        }

        // Runs in a task. Mimics that were running when the task started are stopped around the
        // change and restarted afterwards.
        this.ExecuteTask(() =>
        {
          bool isAnalyzerRunning = _isRunning;
          if (isAnalyzerRunning)
          {
            StopMimics();
          }

          _coreManager.AddRemoveDataInterfaces(dataInterfacesToAdd, dataInterfacesToRemove);

          if (isAnalyzerRunning)
          {
            StartMimics();
          }
        }, _logger, "Changing hardware configuration...", false, null);
      }
      #endregion
    }
}
