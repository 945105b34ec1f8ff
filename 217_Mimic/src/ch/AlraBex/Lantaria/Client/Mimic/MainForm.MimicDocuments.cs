/*
 * Keeps the main form's mimic documents in step with the open project and with two global modes,
 * edit (`_isInEditMode`) and runtime (`_isRunning`). The project-opened and project-closed
 * handlers load or tear down documents. Each mimic configuration becomes a
 * `MimicDocumentContainer` whose document area is moved between design and runtime mode. When
 * `_loadTabOnDisplay` is set, documents start as placeholders tracked in
 * `_mimicConfigurationsByDocument`; their containers are built only when the view asks for a
 * control, and their layout XML is written back when that control is released. After most state
 * changes, `UpdateToolbarButtonStates` and `UpdateDockLayout` refresh the toolbar, the properties
 * grid and the toolbox and properties dock panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.DataHandling;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.TimeDisplay;
using EventHandler = System.EventHandler;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    /// <summary>
    /// Defines the mimic main-form.
    /// </summary>
    public partial class MainForm : LantariaMainForm, IUiControlSelector
    {
        /// <summary>
        /// Saves the project and returns true on success. It returns false only when writing throws
        /// `IOException` or `UnauthorizedAccessException`; any other exception reaches the caller.
        /// On success it also touches the access history, refreshes the recent-projects menu and
        /// shows a confirmation.
        /// </summary>
        private bool Save()
        {
            UpdateGuiStates();
            UpdateMimicConfigurations();

            // With no active mimic, `Guid.Empty` is stored. `HandleProjectOpened` later matches
            // this id against the configuration ids to pick the active container again.
            _coreManager.Project.ActiveDocumentId = ActiveMimicDocumentContainer?.MimicDocumentContainerViewModel.MimicConfiguration.Id ?? Guid.Empty;

            try
            {
                _uiProjectManager.Save();
                // Runs only after `_uiProjectManager.Save()` has returned without throwing, so a
                // failed save leaves the recent-projects list unchanged.
                ClientAccessHistory.Instance.TouchProject(new FileEntry(_uiProjectManager.FileName));
                RefreshRecentProjectsMenu();

                LantariaMessageBox.ShowInformation(this, Properties.Resources.Information, Properties.Resources.ProjectSavedSuccessfully);
            }
            catch (IOException e)
            {
                // Both failure paths show the same message with the file name; only the logged
                // text tells them apart.
                LantariaMessageBox.ShowError(Properties.Resources.Error, string.Format(Properties.Resources.ErrorMessage_Save, _uiProjectManager.FileName));
                _logger.Error(e, "Mimic project couldn't be saved due to an IOException.");
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                LantariaMessageBox.ShowError(Properties.Resources.Error, string.Format(Properties.Resources.ErrorMessage_Save, _uiProjectManager.FileName));
                _logger.Error(e, "Mimic project couldn't be saved due to lack of permissions.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes every mimic before dropping the deferred-load map, the hardware and machinery
        /// tree models and the grid selection. The active container is cleared before the toolbar
        /// refresh, so that refresh takes its no-active-mimic branch and disables the per-mimic
        /// buttons.
        /// </summary>
        private void HandleProjectClosed()
        {
            CloseAllMimics();

            _mimicConfigurationsByDocument.Clear();
            m_treeHardwareView.Clear();
            m_treeHardwareView.SetModel(null);
            m_treeMachineryView.Clear();
            m_treeMachineryView.SetModel(null);
            m_propertiesControl.SelectedObject = null;

            SetApplicationTitle();
            ActiveMimicDocumentContainer = null;
            UpdateToolbarButtonStates();
        }

        /// <summary>
        /// Runs before the close itself; its only job is to undo the registration that
        /// `HandleProjectOpened` made.
        /// </summary>
        private void HandleBeforeProjectClosed()
        {
            UnregisterCoreProject();
        }

        /// <summary>
        /// Document and dock manager events stay detached while the configured mimics are loaded
        /// and the core project is registered. They are attached again before the active container
        /// is chosen.
        /// </summary>
        private void HandleProjectOpened()
        {
            SetApplicationTitle();

            UnsubscribeDocumentAndDockPanelManagerEvents();

            LoadConfiguredMimics();

            RegisterCoreProject();

            SubscribeDocumentAndDockPanelManagerEvents();

            // If no container has the stored id, for example `Guid.Empty` after saving with no
            // active mimic, the active container becomes null.
            ActiveMimicDocumentContainer = MimicDocumentContainers.FirstOrDefault(x => x.MimicDocumentContainerViewModel.MimicConfiguration.Id == _coreManager.Project.ActiveDocumentId);

            // Without a project, the time zone falls back to the global `TimestampSettings` value.
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone = _coreManager.Project?.TimestampTimeZone ?? TimestampSettings.Instance.TimestampTimeZone;

            var project = _coreManager.Project;
            // Auto-run needs a project with auto-run enabled and a data-source state other than
            // `NotConnected`; every other connection state counts as usable.
            if (project != null && project.IsAutoRunEnabled && _coreManager.DataSources.ConnectionState != ch.AlraBex.Lantaria.Client.DataHandling.DataSourcesConnectionState.NotConnected)
            {
                StartMimics();
            }

            UpdateToolbarButtonStates();
        }

        private void HandleCoreManagerConnectionsChanged()
        {
            UpdateToolbarButtonStates();
        }

        /// <summary>
        /// Has two paths. In deferred mode, only a placeholder document (caption = name, id string)
        /// is added and remembered for `HandleViewQueryControl`. Otherwise the container is built
        /// at once and brought into the current edit or runtime mode.
        /// </summary>
        private void HandleCoreProjectMimicAdded(MimicConfiguration mimicConfig)
        {
            if (mimicConfig == null)
            {
                throw new ArgumentNullException("mimicConfig");
            }

            if (_loadTabOnDisplay)
            {
                var document = m_documentManager.View.AddDocument(mimicConfig.Name, mimicConfig.Id.ToString());
                _mimicConfigurationsByDocument.Add(document, mimicConfig);
            }
            else
            {
                var mimicDocumentContainer = CreateMimicDocumentContainer(mimicConfig);
                m_documentManager.View.AddDocument(mimicDocumentContainer);
                UpdateMimicDocumentState(mimicDocumentContainer);
            }
        }

        /// <summary>
        /// Called when the view needs the real control of a deferred document. The container is
        /// rebuilt from the remembered configuration, so its content comes from that
        /// configuration's `MimicXml`. If no entry exists, the error is logged and `args.Control`
        /// stays unset.
        /// </summary>
        private void HandleViewQueryControl(QueryControlEventArgs args)
        {
            MimicConfiguration mimicConfiguration;
            if (_mimicConfigurationsByDocument.TryGetValue(args.Document, out mimicConfiguration))
            {
                var mimicContainer = CreateMimicDocumentContainer(mimicConfiguration);
                args.Control = mimicContainer;
            }
            else
            {
                _logger.Error("Cannot create new instance of mimic: {0}. The name of mimic should be in _mimicConfigurationsByDocument.", args.Document.Caption);
            }
        }

        /// <summary>
        /// Layout XML is applied only when it is non-empty, so a new mimic starts with an empty
        /// document area. The selection, alarm and `NameChanged` subscriptions made here are
        /// removed by `SaveDocument` or `HandleCoreProjectMimicRemoved`.
        /// </summary>
        private MimicDocumentContainer CreateMimicDocumentContainer(MimicConfiguration mimicConfig)
        {
            var container = new MimicDocumentContainer(mimicConfig);

            if (!string.IsNullOrEmpty(mimicConfig.MimicXml))
            {
                MimicDocumentManager.Instance.SetXmlSerializedConfiguration(mimicConfig.MimicXml, container.DocumentArea);
            }

            RegisterDocumentContainerEvents(container);

            mimicConfig.NameChanged += OnMimicNameChanged;
            
            return container;
        }

        /// <summary>
        /// The active container changes only when the new document hosts a mimic container. A null
        /// document or any other control keeps the previous one, yet full-screen mode and the dock
        /// layout are refreshed either way.
        /// </summary>
        private void HandleActiveDocumentChanged(BaseDocument activeDocument)
        {
            if (activeDocument?.Control is MimicDocumentContainer mimicDocumentContainer)
            {
                ActiveMimicDocumentContainer = mimicDocumentContainer;
            }

            UpdateFullScreenMode();
            UpdateDockLayout();
        }

        /// <summary>
        /// A deferred control is brought into the current edit or runtime mode only once it is
        /// shown, and the toolbar and dock layout then reflect it.
        /// </summary>
        private void HandleViewControlShown(DeferredControlLoadEventArgs args)
        {
            if (args.Control is MimicDocumentContainer mimicDocumentContainer)
            {
                UpdateMimicDocumentState(mimicDocumentContainer);
                UpdateToolbarButtonStates();
                UpdateDockLayout();
            }
        }

        /// <summary>
        /// With `KeepControl` false the view releases the control. In edit mode the layout is
        /// serialized first, so the next `HandleViewQueryControl` rebuilds the edited state.
        /// Outside edit mode, the configuration's existing `MimicXml` is used.
        /// </summary>
        private void HandleViewControlReleasing(ControlReleasingEventArgs args)
        {
            args.KeepControl = false;

            if (_isInEditMode)
            {
                SaveDocument(args.Document);
            }
        }

        /// <summary>
        /// Ignores documents that host no mimic container. The map indexer adds or replaces the
        /// entry for the document. The handlers are detached because the container is normally
        /// about to be released; `HandleEditModeChanged` attaches them again when it is not.
        /// </summary>
        private void SaveDocument(BaseDocument document)
        {
            if (document.Control is MimicDocumentContainer mimicDocumentContainer)
            {
                var mimicConfiguration = mimicDocumentContainer.MimicDocumentContainerViewModel.MimicConfiguration;
                mimicConfiguration.MimicXml = MimicDocumentManager.Instance.GetXmlSerializedConfiguration(mimicDocumentContainer.DocumentArea);
                _mimicConfigurationsByDocument[document] = mimicConfiguration;

                mimicConfiguration.NameChanged -= OnMimicNameChanged;
                UnregisterDocumentContainerEvents(mimicDocumentContainer);
            }
        }

        /// <summary>
        /// The two checks are independent. A container may be put into design mode and runtime mode
        /// in the same call if both flags are set.
        /// </summary>
        private void UpdateMimicDocumentState(MimicDocumentContainer mimicDocumentContainer)
        {
            if (_isInEditMode && !mimicDocumentContainer.DocumentArea.IsEditingModeEnabled)
            {
                mimicDocumentContainer.DocumentArea.StartDesign();
            }

            // Joining runtime mode triggers a recomputation of the shared update rate, because
            // this container's rate may be lower than the current minimum.
            if (_isRunning && !mimicDocumentContainer.DocumentArea.IsRunning)
            {
                mimicDocumentContainer.DocumentArea.StartRuntimeMode();
                UpdateDataManagerUpdateRate();
            }
        }

        /// <summary>
        /// Finds the document by caption equal to the mimic name and takes the first match.
        /// `NameChanged` is detached even when no document is found.
        /// </summary>
        private void HandleCoreProjectMimicRemoved(MimicConfiguration mimicConfig)
        {
            if (mimicConfig == null)
            {
                throw new ArgumentNullException("mimicConfig");
            }

            var document = _documentAndDockPanelManager.GetAllDocuments().FirstOrDefault(d => d.Caption == mimicConfig.Name);

            mimicConfig.NameChanged -= OnMimicNameChanged;

            if (document == null)
            {
                return;
            }

            if (document.Control is MimicDocumentContainer mimicDocumentContainer)
            {
                UnregisterDocumentContainerEvents(mimicDocumentContainer);
            }

            // Floating and docked documents sit in different tabbed-view collections, so removal
            // must use the one that holds the document.
            if (document.IsFloating)
            {
                m_tabbedView.FloatDocuments.Remove(document);
            }
            else
            {
                m_tabbedView.Documents.Remove(document);
            }
        }

        /// <summary>
        /// Must stay symmetric with `UnregisterDocumentContainerEvents`, so that each attach done
        /// on creation can be undone exactly once.
        /// </summary>
        private void RegisterDocumentContainerEvents(MimicDocumentContainer mimicDocumentContainer)
        {
            mimicDocumentContainer.DocumentArea.ComponentSelectionChanged += OnDocumentAreaComponentSelectionChanged;
            mimicDocumentContainer.DocumentArea.HighestAlarmSeverityLevelChanged += OnDocumentAreaHighestAlarmSeverityLevelChanged;
        }

        private void UnregisterDocumentContainerEvents(MimicDocumentContainer mimicDocumentContainer)
        {
            mimicDocumentContainer.DocumentArea.ComponentSelectionChanged -= OnDocumentAreaComponentSelectionChanged;
            mimicDocumentContainer.DocumentArea.HighestAlarmSeverityLevelChanged -= OnDocumentAreaHighestAlarmSeverityLevelChanged;
        }

        /// <summary>
        /// The name comes from the default "new mimic" name, avoiding every existing mimic name. A
        /// project must be open; the New Mimic button is enabled only with a project in edit mode.
        /// </summary>
        private void AddNewMimic()
        {
            var mimicConfig = new MimicConfiguration
            {
                Name = NamingHelper.GetNewName(Properties.Resources.NewMimicDefaultName, _coreManager.Project.MimicConfigurations.Select(d => d.Name), null, false)
            };

            _coreManager.Project.AddMimicConfiguration(mimicConfig, true);

            UpdateAllowCloseDocuments();
            UpdateToolbarButtonStates();
            UpdateDockLayout();
        }

        /// <summary>
        /// Acts only while the active area's designer is active. Selected components that are not
        /// `IMimicComponent`s, or that have no type descriptor, are filtered out, so a non-empty
        /// selection can still leave the grid with an empty array. An empty or null selection shows
        /// the document area's own descriptor.
        /// </summary>
        private void HandleMimicDocumentContainerComponentSelectionChanged(IEnumerable<IComponent> selectedComponents)
        {
            var documentArea = ActiveMimicDocumentContainer?.DocumentArea;
            if ((documentArea != null) && (documentArea.Designer.Active))
            {
                if ((selectedComponents != null) && selectedComponents.Any())
                {
                    var componentsCustomTypeDescriptor = selectedComponents.Cast<object>().Select(o => o as IMimicComponent)
                        .Where(mimicComponent => mimicComponent?.CustomTypeDescriptor != null)
                        .Select(mimicComponent => mimicComponent.CustomTypeDescriptor).Cast<Object>().ToArray();
                    m_propertiesControl.SelectedObjects = componentsCustomTypeDescriptor;
                }
                else
                {
                    m_propertiesControl.SelectedObject = ((BaseMimicComponent)ActiveMimicDocumentContainer.DocumentArea)?.CustomTypeDescriptor;
                }
            }
        }

        /// <summary>
        /// After either branch, the close permission, toolbar and dock panels are refreshed to
        /// match the new running state.
        /// </summary>
        private void ToggleStartStopMimics()
        {
            if (_isRunning)
            {
                StopMimics();
            }
            else
            {
                StartMimics();
            }

            UpdateAllowCloseDocuments();
            UpdateToolbarButtonStates();
            UpdateDockLayout();
        }

        /// <summary>
        /// Starts the runtime simulation on all loaded mimic configurations. Also, switches all mimic configurations out of edit mode, if running mode is requested.
        /// </summary>
        private void StartMimics()
        {
            // Starting twice is a no-op, so the data manager is never started again while already
            // running.
            if (_isRunning)
            {
                return;
            }

            foreach (var mimicConfig in MimicDocumentContainers.Select(c => c.DocumentArea).Where(a => a != null))
            {
                // We have to disable edit mode before starting runtime mode, or double buffering will not work resulting in flickering.
                if (mimicConfig.IsEditingModeEnabled)
                {
                    mimicConfig.StopDesign();
                }

                mimicConfig.StartRuntimeMode();
            }

            // The rate is computed only after every area is in runtime mode, and before the data
            // manager starts.
            UpdateDataManagerUpdateRate();
            var mimicDataManager = _coreManager.MimicDataManager;
            if (!mimicDataManager.Started)
            {
                mimicDataManager.Start();
            }

            // The flags are set only after all areas switched. With `_isInEditMode` now false,
            // `HandleEditModeChanged` in deferred mode serializes every open mimic.
            _isRunning = true;
            _isInEditMode = false;

            HandleEditModeChanged();

        }

        /// <summary>
        /// Gives both live update rates the smallest rate over all document areas. For example,
        /// areas asking for 500 ms and 2 s yield 500 ms for both.
        /// </summary>
        private void UpdateDataManagerUpdateRate()
        {
            var minUpdateRate = GetMinUpdateRate();
            var dataManager = _coreManager.MimicDataManager;
            dataManager.VariableDataLiveUpdateRate = minUpdateRate;
            dataManager.OtherDataLiveUpdateRate = minUpdateRate;
            // Toggle filters to fetch data with new timing information
            dataManager.UpdateFilters(true, false, true, false);
        }

        /// <summary>
        /// Starts at `TimeSpan.MaxValue`, so with no document areas that value is returned
        /// unchanged.
        /// </summary>
        private TimeSpan GetMinUpdateRate()
        {
            var minUpdateRate = TimeSpan.MaxValue;
            foreach (var documentArea in MimicDocumentContainers.Select(c => c.DocumentArea).Where(a => a != null))
            {
                var currentUpdateRate = documentArea.GetMinUpdateRate();
                if (currentUpdateRate < minUpdateRate)
                {
                    minUpdateRate = currentUpdateRate;
                }
            }
            return minUpdateRate;
        }

        /// <summary>
        /// The data manager is stopped first, then each area. Every failure is logged and skipped,
        /// so `_isRunning` always ends false. Edit mode is not restored here.
        /// </summary>
        private void StopMimics()
        {
            if (!_isRunning)
            {
                return;
            }

            try
            {
                if (_coreManager.MimicDataManager.Started)
                {
                    _coreManager.MimicDataManager.Stop();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error occured while attempting to stop the mimic data manager.");
            }

            foreach (var mimicConfig in MimicDocumentContainers.Select(c => c.DocumentArea).Where(documentArea => documentArea != null))
            {
                try
                {
                    mimicConfig.StopRuntimeMode();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error occured while attempting to stop the mimic runtime mode.");
                }
            }

            _isRunning = false;
        }

        /// <summary>
        /// Only flips the project's auto-run flag, which `HandleProjectOpened` reads; running
        /// mimics are neither started nor stopped.
        /// </summary>
        private void ToggleAutoRunMimics()
        {
            var project = _coreManager.Project;
            if (project == null)
            {
                return;
            }

            project.IsAutoRunEnabled = !project.IsAutoRunEnabled;

            UpdateToolbarButtonStates();
        }

        /// <summary>
        /// The flag is flipped first, so `HandleEditModeChanged` and the loop below both see the
        /// new mode. Only entering edit mode marks the project modified.
        /// </summary>
        private void ToggleEditMimics()
        {
            _isInEditMode = !_isInEditMode;

            HandleEditModeChanged();

            if (_isInEditMode && _coreManager.Project != null)
            {
                _coreManager.Project.IsModified = true;
            }

            foreach (var documentArea in MimicDocumentContainers.Select(c => c.DocumentArea).Where(a => a != null))
            {
                // A failing area is logged and the loop goes on, so the other areas still switch
                // mode.
                try
                {
                    if (_isInEditMode)
                    {
                        documentArea.StartDesign();
                    }
                    else
                    {
                        documentArea.StopDesign();
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error occured while attempting to start/stop the mimic edit mode.");
                }
            }

            var selectedDocumentArea = ActiveMimicDocumentContainer?.DocumentArea;
            if (selectedDocumentArea != null)
            {
                // In edit mode the grid shows the active area's descriptor; leaving edit mode
                // clears it.
                m_propertiesControl.SelectedObject = _isInEditMode ? selectedDocumentArea.CustomTypeDescriptor : null;
            }

            UpdateAllowCloseDocuments();
            UpdateToolbarButtonStates();
            UpdateDockLayout();
        }

        /// <summary>
        /// Acts only in deferred mode when leaving edit mode. Every displayed mimic is serialized
        /// into its configuration, so a control released later is rebuilt with the latest edits.
        /// </summary>
        private void HandleEditModeChanged()
        {
            if (_loadTabOnDisplay)
            {
                if (!_isInEditMode)
                {
                    // Save mimic configurations to settings
                    var mimicDocuments = _documentAndDockPanelManager.GetAllDocuments().Where(document => document.Control is MimicDocumentContainer).ToArray();

                    foreach (var mimicDocument in mimicDocuments)
                    {
                        SaveDocument(mimicDocument);

                        // The control stays displayed, so the handlers detached by SaveDocument are attached again.
                        var mimicDocumentContainer = (MimicDocumentContainer)mimicDocument.Control;
                        RegisterDocumentContainerEvents(mimicDocumentContainer);
                        mimicDocumentContainer.MimicDocumentContainerViewModel.MimicConfiguration.NameChanged += OnMimicNameChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Project-level buttons depend only on whether a project exists. Per-mimic buttons depend
        /// on the active container, its running and editing state, and its selection.
        /// </summary>
        private void UpdateToolbarButtonStates()
        {
            var hasProject = _coreManager?.Project != null;

            m_btnNewMimic.Enabled = hasProject && _isInEditMode;
            m_barButtonItemImport.Enabled = hasProject && _isInEditMode;

            m_btnSaveProject.Enabled = hasProject;
            m_btnSaveProjectAs.Enabled = hasProject;
            m_barButtonItemDataSourceManager.Enabled = hasProject;
            m_btnFullScreen.Enabled = hasProject;
            m_btnAutoRun.Enabled = hasProject;
            m_btnAutoRun.Down = hasProject && _coreManager.Project.IsAutoRunEnabled;
            m_btnCloseProject.Enabled = hasProject;

            // Without an active mimic, the Auto Run button is disabled and released even when a
            // project is open, overriding the values just set above.
            if (ActiveMimicDocumentContainer == null)
            {
                m_barStaticItemMimicName.Caption = string.Empty;
                m_barStaticItemMimicName.Visibility = BarItemVisibility.Never;

                m_btnStartStopMimic.Enabled = false;
                m_btnStartStopMimic.Glyph = Properties.Resources.PlayHS;
                m_btnStartStopMimic.Caption = Properties.Resources.Toolbar_StartMimic;
                m_btnAutoRun.Enabled = false;
                m_btnEditMode.Enabled = hasProject;
                m_btnBringToFront.Enabled = false;
                m_btnSendToBack.Enabled = false;
                m_btnFillColor.Enabled = false;
                m_btnBorderColor.Enabled = false;

                m_btnEditMode.Down = _isInEditMode;
                m_btnAutoRun.Down = false;
                m_btnFullScreen.Visibility = BarItemVisibility.Never;
                m_propertiesControl.SelectedObject = null;

                return;
            }

            var documentArea = ActiveMimicDocumentContainer.DocumentArea;

            //Set mimic name
            m_barStaticItemMimicName.Caption = ActiveMimicDocumentContainer.MimicDocumentContainerViewModel.MimicConfiguration.Name;
            m_barStaticItemMimicName.Visibility = BarItemVisibility.Always;

            //Set start mimic
            m_btnStartStopMimic.Enabled = documentArea.IsRunning ||
                                          (_coreManager != null && _coreManager.DataSources.ConnectionState != ch.AlraBex.Lantaria.Client.DataHandling.DataSourcesConnectionState.NotConnected);
            m_btnStartStopMimic.Glyph = documentArea.IsRunning ? Properties.Resources.StopHS : Properties.Resources.PlayHS;
            m_btnStartStopMimic.Caption = documentArea.IsRunning ? Properties.Resources.Toolbar_StopMimic : Properties.Resources.Toolbar_StartMimic;

            //Set edit mode
            m_btnEditMode.Enabled = !documentArea.IsRunning;
            m_btnEditMode.Down = documentArea.IsEditingModeEnabled;

            m_btnFullScreen.Visibility = BarItemVisibility.Always;

            var selectedComponents = documentArea.SelectedComponents;

            if (selectedComponents != null && selectedComponents.Count > 0)
            {
                // Z-order buttons work only on a single selected component.
                var singleElementIsSelected = selectedComponents.Count == 1;
                m_btnBringToFront.Enabled = singleElementIsSelected;
                m_btnSendToBack.Enabled = singleElementIsSelected;

                // The workspace element configuration has a color-changing property(OutlineColor) iff any of the selected elements have color-changing properties.
                var supportsOutlineColor = 0;
                var supportsFillColor = 0;
                foreach (var item in selectedComponents.OfType<IMimicDesignItem>())
                {
                    supportsOutlineColor += item.IsOutlineColorSupported ? 1 : 0;
                    supportsFillColor += item.IsFillColorSupported ? 1 : 0;
                }

                // A colour button is enabled only when every selected component supports it.
                // Components that are not `IMimicDesignItem`s count in the total but never as
                // supporting. Example: 3 selected, 2 supporting fill gives 2 ≠ 3, so fill is
                // disabled.
                m_btnFillColor.Enabled = supportsFillColor == selectedComponents.Count;
                m_btnBorderColor.Enabled = supportsOutlineColor == selectedComponents.Count;
                // With a selection, the method returns before the grid line below, leaving the
                // grid to `HandleMimicDocumentContainerComponentSelectionChanged`.
                return;
            }
            else
            {
                m_btnBringToFront.Enabled = false;
                m_btnSendToBack.Enabled = false;
                m_btnFillColor.Enabled = false;
                m_btnBorderColor.Enabled = false;
            }

            // With nothing selected, the grid shows the area's own descriptor in edit mode and is
            // cleared otherwise.
            m_propertiesControl.SelectedObject = documentArea.IsEditingModeEnabled ? documentArea.CustomTypeDescriptor : null;
        }

        /// <summary>
        /// The toolbox and properties panels and their buttons are available only while the active
        /// mimic's area is in editing mode. Layout is suspended so that all four changes apply in
        /// one pass.
        /// </summary>
        private void UpdateDockLayout()
        {
            var isMimicInDisabledEditMode = ActiveMimicDocumentContainer != null && ActiveMimicDocumentContainer.DocumentArea.IsEditingModeEnabled;
            SuspendLayout();

            if (isMimicInDisabledEditMode)
            {
                m_btnToolBox.Enabled = true;
                m_btnProperties.Enabled = true;
                m_dpPropertiesView.Visibility = DockVisibility.Visible;
                m_dpToolbox.Visibility = DockVisibility.Visible;
            }
            else
            {
                m_btnToolBox.Enabled = false;
                m_btnProperties.Enabled = false;
                // Set dock panels to hidden
                m_dpToolbox.Visibility = DockVisibility.Hidden;
                m_dpPropertiesView.Visibility = DockVisibility.Hidden;
            }

            ResumeLayout();
        }

        #region SelectedUiControlChanged handling
        /// <summary>
        /// Each selected control is raised in the WinForms z-order. The operation is then reported
        /// to the document area through `ModifyComponentProperties`.
        /// </summary>
        private void HandleBringMimicComponentToFront()
        {
            var documentArea = ActiveMimicDocumentContainer?.DocumentArea;
            if (documentArea != null)
            {
                foreach (var mimicControl in documentArea.SelectedComponents)
                {
                    ((Control)mimicControl)?.BringToFront();
                }
                documentArea.ModifyComponentProperties(MimicComponentDesignOperation.BringToFront);
            }
        }

        /// <summary>
        /// Mirrors `HandleBringMimicComponentToFront`, lowering each selected control instead.
        /// </summary>
        private void HandleSendMimicComponentToBack()
        {
            var documentArea = ActiveMimicDocumentContainer?.DocumentArea;
            if (documentArea != null)
            {
                foreach (var mimicControl in documentArea.SelectedComponents)
                {
                    ((Control)mimicControl)?.SendToBack();
                }

                documentArea.ModifyComponentProperties(MimicComponentDesignOperation.SendToBack);
            }
        }

        private void HandleMimicComponentFillColor()
        {
            // True selects the fill colour; `HandleMimicComponentBorderColor` passes false for the
            // border colour.
            ChangeColor(true);
        }

        private void HandleMimicComponentBorderColor()
        {
            ChangeColor(false);
        }
        #endregion //SelectedUiControlChanged handling

        /// <summary>
        /// The document name is always updated. The status bar caption changes only when the
        /// changed configuration is the active container's own.
        /// </summary>
        private void HandleMimicConfigurationChanged(MimicConfiguration mimicConfiguration)
        {
            UpdateMimicDocumentName(mimicConfiguration);
            if (ActiveMimicDocumentContainer?.MimicDocumentContainerViewModel.MimicConfiguration == mimicConfiguration)
            {
                m_barStaticItemMimicName.Caption = mimicConfiguration.Name;
            }
        }
    }
}
