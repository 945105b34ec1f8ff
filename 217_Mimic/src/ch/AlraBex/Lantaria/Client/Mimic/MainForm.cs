/*
 * Runs part of the application's main window, which hosts mimic documents as tabs next to docked
 * hardware, machinery, toolbox and properties panels. The form tracks one active mimic document
 * container. When that container changes, the form moves its selection and key handlers to the new
 * one, refreshes the toolbar and dock layout, and raises UiControlSelectionChanged. Core manager
 * and document manager events are wired and unwired in matching pairs. The handlers here confirm
 * document closing, remove the configuration of a removed document, ask the user to save, build
 * the window title and write the open mimics back into the project configurations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Options;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public partial class MainForm : LantariaMainForm, IUiControlSelector
    {
        #region private constants

        private const int NB_PROJECTS_IN_RECENT_PROJECTS_MENU = 6;

        #endregion

        #region Private fields

        /// <summary>
        /// Backing field for ActiveMimicDocumentContainer. Assign through the property, not this
        /// field, so that event handlers move with the value and listeners are notified.
        /// </summary>
        private MimicDocumentContainer _activeMimicDocumentContainer;
        private List<HelpAction> _helpActions;
        private bool _isRunning;
        /// <summary>
        /// Read by UpdateAllowCloseDocuments: mimic tabs may be closed only while this is true.
        /// </summary>
        private bool _isInEditMode;
        /// <summary>
        /// Keeps only data interface factories whose IsLiveDataSupported is true.
        /// </summary>
        private static readonly Func<IGuiDataInterfaceFactoryFactory, bool> _dataInterfaceFactoryFilter =
            f => f.IsLiveDataSupported;

        #endregion

        #region Public attributes & properties

        #region Private attributes & properties

        private const string HISTORY_FILENAME = "MimicProject-History.xml";
        private const int TOOLTIP_MAX_WIDTH = 1000;

        /// <summary>
        /// Project path taken from the command line. OnShown opens it once the form is visible, and
        /// it is ignored when null or empty.
        /// </summary>
        private readonly string _argumentProjectFile;
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(MainForm));

        private readonly DocumentAndDockPanelManager _documentAndDockPanelManager;
        private UIProjectManager _uiProjectManager;

        private readonly MimicCoreManager _coreManager;

        private readonly FullScreenModeController _fullScreenModeController;
        private readonly DocumentMenuController _documentMenuController;

        private readonly string _baseApplicationName;
        private readonly bool _loadTabOnDisplay;

        /// <summary>
        ///     Gets the active mimic document container.
        /// </summary>
        /// <value>A <see cref="MimicDocumentContainer" />.</value>
        // ReSharper disable once SuggestBaseTypeForParameter
        private MimicDocumentContainer ActiveMimicDocumentContainer
        {
            get { return _activeMimicDocumentContainer; }
            // Assigning the same instance does nothing. A new value first detaches the handlers
            // from the old container, then attaches them to the new one, so the form never
            // receives events from more than one container. A container without a DocumentArea
            // still gets the selection handler, but no key handler.
            set
            {
                if (_activeMimicDocumentContainer != value)
                {
                    if (_activeMimicDocumentContainer != null)
                    {
                        _activeMimicDocumentContainer.ComponentSelectionChanged -=
                            OnMimicDocumentContainerComponentSelectionChanged;
                        if (_activeMimicDocumentContainer.DocumentArea != null)
                        {
                            _activeMimicDocumentContainer.DocumentArea.KeyDown -= OnDocumentAreaKeyDown;
                        }
                    }
                    _activeMimicDocumentContainer = value;
                    if (_activeMimicDocumentContainer != null)
                    {
                        _activeMimicDocumentContainer.ComponentSelectionChanged +=
                            OnMimicDocumentContainerComponentSelectionChanged;
                        if (_activeMimicDocumentContainer.DocumentArea != null)
                        {
                            _activeMimicDocumentContainer.DocumentArea.KeyDown += OnDocumentAreaKeyDown;
                        }
                    }
                    // Runs only after the handlers have moved, so toolbar and dock states reflect
                    // the container that is now active, including null when no mimic is active.
                    UpdateToolbarButtonStates();
                    UpdateDockLayout();
                    // The delegate is copied to a local so a handler removed between the null
                    // check and the call cannot cause a null reference. Listeners receive the new
                    // container, which may be null.
                    var uiControlSelectionChanged = UiControlSelectionChanged;
                    uiControlSelectionChanged?.Invoke(this, new EventArgs<Control>(_activeMimicDocumentContainer));
                }
            }
        }

        /// <summary>
        ///     Gets all the mimic document containers present.
        /// </summary>
        /// <value>A <see cref="MimicDocumentContainer" />.</value>
        private IEnumerable<MimicDocumentContainer> MimicDocumentContainers => _documentAndDockPanelManager.GetAllDocuments()
                                                                                                .Select(d => d.Control)
                                                                                                .OfType<MimicDocumentContainer>()
                                                                                                .ToArray();

        #endregion

        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.Bar m_barProjectTools;
        private DevExpress.XtraBars.Bar m_barMainMenu;
        private DevExpress.XtraBars.Bar m_barStatus;
        private DevExpress.XtraBars.BarDockControl m_barDockControlTop;
        private DevExpress.XtraBars.BarDockControl m_barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl m_barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl m_barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem m_btnNewProject;
        private DevExpress.XtraBars.BarSubItem m_mnuFile;
        private DevExpress.XtraBars.BarSubItem m_mnuHelp;
        private System.Windows.Forms.ImageList m_imageList;
        private DevExpress.XtraBars.BarAndDockingController m_barAndDockingController;
        private DevExpress.XtraBars.Docking.DockManager m_dockManager;
        private DevExpress.XtraBars.Docking2010.DocumentManager m_documentManager;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView m_tabbedView;
        private DevExpress.XtraBars.BarButtonItem m_btnOpenProject;
        private DevExpress.XtraBars.BarButtonItem m_btnSaveProject;
        private DevExpress.XtraBars.Docking.DockPanel m_dpMachineryView;
        private DevExpress.XtraBars.Docking.DockPanel m_dpHardwareView;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private ch.AlraBex.Lantaria.Controls.ConfigurationTreeControl m_treeHardwareView;
        private ch.AlraBex.Lantaria.Controls.ConfigurationTreeControl m_treeMachineryView;
        private DevExpress.XtraBars.Docking.DockPanel m_dpToolbox;
        private DevExpress.XtraBars.Docking.ControlContainer m_pnlToolbox;
        private ToolboxControl m_toolbox;
        private DevExpress.XtraBars.BarButtonItem m_btnNewMimic;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer3;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer4;
        private DevExpress.XtraBars.Docking.DockPanel m_dpPropertiesView;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer5;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer3;
        private DevExpress.XtraBars.BarButtonItem m_btnExit;
        private DevExpress.XtraBars.BarButtonItem m_btnSaveProjectAs;
        private DevExpress.XtraBars.BarButtonItem m_btnAbout;
        private DevExpress.XtraBars.BarButtonItem m_btnCloseProject;
        private DevExpress.XtraBars.Bar m_barMimicTools;
        private DevExpress.XtraBars.BarButtonItem m_btnStartStopMimic;
        private DevExpress.XtraBars.BarButtonItem m_btnAutoRun;
        private DevExpress.XtraBars.BarButtonItem m_btnEditMode;
        private DevExpress.XtraBars.BarButtonItem m_btnBringToFront;
        private DevExpress.XtraBars.BarButtonItem m_btnSendToBack;
        private DevExpress.XtraBars.BarButtonItem m_btnFillColor;
        private DevExpress.XtraBars.BarButtonItem m_btnBorderColor;
        private DevExpress.XtraBars.BarSubItem m_mnuTools;
        private DevExpress.XtraBars.BarButtonItem m_btnOptions;
        private PropertiesControl m_propertiesControl;
        private ch.AlraBex.Lantaria.Client.Winform.DataSourceConnectionStatusBarItem m_barItemDataSourceConnectionStatus;
        private DevExpress.XtraBars.BarStaticItem m_barStaticItemMimicName;
        private DevExpress.XtraBars.BarSubItem m_barSubItemRecentProjects;
        private DevExpress.XtraBars.BarButtonItem m_btnCopy;
        private DevExpress.XtraBars.BarButtonItem m_btnPaste;
        private DevExpress.XtraBars.BarButtonItem m_btnCut;
        private DevExpress.XtraBars.BarSubItem m_mnuEdit;
        private DevExpress.XtraBars.BarButtonItem m_btnFullScreen;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem m_btnHardwareView;
        private DevExpress.XtraBars.BarButtonItem m_btnMachineryView;
        private DevExpress.XtraBars.BarButtonItem m_btnToolBox;
        private DevExpress.XtraBars.BarButtonItem m_btnProperties;
        private DevExpress.XtraBars.BarButtonItem m_btnUnitPreferences;
        private DevExpress.XtraBars.BarSubItem m_mnuWindow;
        private DevExpress.XtraBars.BarButtonItem m_btnSaveDebugInfo;
        private DevExpress.XtraBars.Alerter.AlertControl m_alertControl;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemImport;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemDataSourceManager;
        private DevExpress.XtraBars.PopupMenu m_popupMenuDataInterface;

        #endregion

        #region Form methods

        /// <summary>
        /// The base is called first. The project from the command line is then opened only if the
        /// file exists. A missing file shows an error that names the path and writes a log entry.
        /// An ArgumentException raised while opening becomes an invalid project file message, and
        /// other exceptions are not caught here.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                if (!string.IsNullOrEmpty(_argumentProjectFile))
                {
                    if (File.Exists(_argumentProjectFile))
                    {
                        OpenProjectWithErrorHandling(_argumentProjectFile);
                    }
                    else
                    {
                        LantariaMessageBox.ShowError(this,
                                                Properties.Resources.Error,
                                                string.Format(Properties.Resources.ErrorMessage_Load, _argumentProjectFile));
                        _logger.Error("File isn't pass by args: " + _argumentProjectFile);
                    }
                }
            }
            catch (ArgumentException)
            {
                LantariaMessageBox.ShowError(this, Properties.Resources.Error, Properties.Resources.InvalidProjectFile);
            }
        }

        #endregion

        #region Form events

        /// <summary>
        ///     Registers the core manager events.
        /// </summary>
        private void RegisterCoreManagerEvents()
        {
            // Nothing is wired if the core manager is null. This list must stay identical to the
            // one in UnregisterCoreManagerEvents, otherwise a handler would be left attached or
            // would run twice after a second registration.
            if (_coreManager != null)
            {
                _coreManager.ActiveConfigurationChanged += OnActiveConfigurationChanged;
                _coreManager.ProjectCreated += OnProjectCreated;
                _coreManager.ProjectSaved += OnProjectSaved;
                _coreManager.BeforeProjectClosed += OnBeforeProjectClosed;
                _coreManager.ProjectClosed += OnProjectClosed;
                _coreManager.ProjectOpened += OnProjectOpened;

                _coreManager.ConnectionsChanged += OnCoreManagerConnectionsChanged;
            }
        }

        /// <summary>
        ///     Unregisters the core manager events.
        /// </summary>
        private void UnregisterCoreManagerEvents()
        {
            // Mirror of RegisterCoreManagerEvents and null-guarded the same way. Every handler
            // added there is removed here.
            if (_coreManager != null)
            {
                _coreManager.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
                _coreManager.ProjectCreated -= OnProjectCreated;
                _coreManager.ProjectSaved -= OnProjectSaved;
                _coreManager.BeforeProjectClosed -= OnBeforeProjectClosed;
                _coreManager.ProjectClosed -= OnProjectClosed;
                _coreManager.ProjectOpened -= OnProjectOpened;

                _coreManager.ConnectionsChanged -= OnCoreManagerConnectionsChanged;
            }
        }

        /// <summary>
        /// Wires active document changes, removal and closing to this form.
        /// UnsubscribeDocumentAndDockPanelManagerEvents must remove exactly the same three
        /// handlers.
        /// </summary>
        private void SubscribeDocumentAndDockPanelManagerEvents()
        {
            if (_documentAndDockPanelManager != null)
            {
                _documentAndDockPanelManager.ActiveDocumentChanged += OnDocumentAndDockPanelManagerActiveDocumentChanged;
                _documentAndDockPanelManager.DocumentRemoved += OnDocumentAndDockPanelManagerDocumentRemoved;
                _documentAndDockPanelManager.DocumentClosing += OnDocumentAndDockPanelManagerDocumentClosing;
            }
        }

        private void UnsubscribeDocumentAndDockPanelManagerEvents()
        {
            if (_documentAndDockPanelManager != null)
            {
                _documentAndDockPanelManager.ActiveDocumentChanged -= OnDocumentAndDockPanelManagerActiveDocumentChanged;
                _documentAndDockPanelManager.DocumentRemoved -= OnDocumentAndDockPanelManagerDocumentRemoved;
                _documentAndDockPanelManager.DocumentClosing -= OnDocumentAndDockPanelManagerDocumentClosing;
            }
        }

        /// <summary>
        ///     Changes the color.
        /// </summary>
        /// <param name="isFillColor">if set to <c>true</c> [is fill color].</param>
        private void ChangeColor(bool isFillColor)
        {
            // Returns before any dialog is shown when there is no active container or it has no
            // document area.
            MimicDocumentContainer mimicDocumentContainers = ActiveMimicDocumentContainer;
            if (mimicDocumentContainers?.DocumentArea == null)
            {
                return;
            }
            MimicDocumentArea mimicDocumentArea = mimicDocumentContainers.DocumentArea;
            var dialog = new ColorDialog();
            // Cancelling the color dialog leaves every component unchanged.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Color newColor = dialog.Color;

            // Only selected components that implement IMimicDesignItem and report
            // IsFillColorSupported are changed. The fill color or the outline color is set
            // depending on isFillColor, and the form is refreshed after each changed item.
            foreach (IMimicDesignItem designItem in mimicDocumentArea.SelectedComponents.Cast<IComponent>()
                     .OfType<IMimicDesignItem>()
                     .Where(item => item.IsFillColorSupported))
            {
                if (isFillColor)
                {
                    designItem.FillColor = newColor;
                }
                else
                {
                    designItem.OutlineColor = newColor;
                }
                Refresh();
            }
        }

        /// <summary>
        /// Asks for saving if needed.
        /// </summary>
        /// <returns><c>true</c> if saving is not needed or if the user has answered positively.</returns>
        private bool AskForSavingIfNeeded()
        {
            // Without a project, or with an unmodified one, this returns true and asks nothing.
            // Yes returns whatever SaveProject returns. No returns true without saving. Cancel, or
            // closing the box, returns false so the caller can abort.
            CoreProject project = _coreManager.Project;
            if (project != null && project.IsModified)
            {
                switch (LantariaMessageBox.ShowQuestionYesNoCancel(this,
                                                              Properties.Resources.SaveProjectConfirmationTitle,
                                                              Properties.Resources.SaveProjectConfirmationMessage))
                {
                    case DialogResult.Yes:
                        return SaveProject();
                    case DialogResult.No:
                        return true;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Serializes the current document area of each open mimic tab into its configuration's
        /// MimicXml, so the project configurations match the edits on screen. The documents are
        /// read directly from the document manager's view.
        /// </summary>
        private void UpdateMimicConfigurations()
        {
            foreach (var mimicDocumentContainer in m_documentManager.View.Documents
                                                                    .Select(bd => bd.Control)
                                                                    .OfType<MimicDocumentContainer>())
            {
                mimicDocumentContainer.MimicDocumentContainerViewModel.MimicConfiguration.MimicXml =
                    MimicDocumentManager.Instance.GetXmlSerializedConfiguration(mimicDocumentContainer.DocumentArea);
            }
        }

        /// <summary>
        /// Fixed keys under which the states of the two configuration trees are stored in the UI
        /// project manager. Changing a value would orphan states saved under the old key.
        /// </summary>
        private static readonly Guid _treeHardwareViewGuid = new Guid("{8973F4F1-4287-4221-9DD4-D90F069B723E}");
        private static readonly Guid _treeMachineryViewGuid = new Guid("{1DE62445-B424-4755-8469-9E64F9F62F76}");

        /// <summary>
        /// Stores the current state of both configuration trees under their fixed keys, so the UI
        /// project manager holds their latest layout.
        /// </summary>
        private void UpdateGuiStates()
        {
            _uiProjectManager.SetGuiObject(_treeHardwareViewGuid, m_treeHardwareView.GetState());
            _uiProjectManager.SetGuiObject(_treeMachineryViewGuid, m_treeMachineryView.GetState());
        }

        /// <summary>
        ///     Handles the saving of the project in full screen mode.
        /// </summary>
        /// <returns>false if the save is canceled</returns>
        private bool HandleSaveProjectInFullScreenMode()
        {
            // In full screen mode an information message is shown through Execute, which passes
            // the logger along, and false tells the caller not to save. Otherwise this returns
            // true and the save may proceed.
            if (_fullScreenModeController.FullScreenMode)
            {
                this.Execute(() => { LantariaMessageBox.ShowInformation(this, Properties.Resources.SaveProjectFullScreenMode); },
                    _logger);
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Handles the loading of the main form.
        /// </summary>
        private void HandleMainFormLoad()
        {
            // The toolbox and properties panels start hidden and their buttons disabled, whatever
            // the designer set.
            RefreshRecentProjectsMenu();

            m_btnToolBox.Enabled = false;
            m_btnProperties.Enabled = false;

            m_dpToolbox.Visibility = DockVisibility.Hidden;
            m_dpPropertiesView.Visibility = DockVisibility.Hidden;

            Activate();
        }

        /// <summary>
        /// Handles check if a DX Form is close.
        /// </summary>
        /// <param name="document">Base Document</param>
        /// <returns>Return true if the document should be closed</returns>
        private bool HandleDocumentClosing(BaseDocument document)
        {
            // A null document returns false and stays open. Otherwise the user confirms with a
            // message that names the document caption, and only OK lets it close.
            if (document == null)
            {
                return false;
            }
            return LantariaMessageBox.ShowQuestionOkCancel(
                                    this,
                                    Properties.Resources.ProjectExplorer_DeleteTitle,
                                    string.Format(Properties.Resources.ProjectExplorer_DeleteTextOne, document.Caption)) ==
                   DialogResult.OK;
        }

        /// <summary>
        ///     Handles the removal of a mimic document container.
        /// </summary>
        /// <param name="documentContainer">The mimic document container.</param>
        private void HandleDocumentRemoved(MimicDocumentContainer documentContainer)
        {
            // A null container skips the cleanup, but HandleActiveDocumentChanged(null) still
            // runs. The configuration is removed from the project, and the active container is
            // cleared through the property so its handlers are detached.
            if (documentContainer != null)
            {
                _coreManager.Project.RemoveMimicConfiguration(
                    documentContainer.MimicDocumentContainerViewModel.MimicConfiguration);

                if (documentContainer == _activeMimicDocumentContainer)
                {
                    ActiveMimicDocumentContainer = null;
                }

                // Entries whose configuration Id matches the removed one are found first. ToArray
                // collects their keys before any removal, so the dictionary is not changed while
                // it is being enumerated.
                _mimicConfigurationsByDocument.Where(p => p.Value.Id == documentContainer.MimicDocumentContainerViewModel
                                                                       .MimicConfiguration.Id)
                                              .Select(p => p.Key)
                                              .ToArray()
                                              .ForEach(d => _mimicConfigurationsByDocument.Remove(d));
            }
            HandleActiveDocumentChanged(null);
        }

        /// <summary>
        ///     Updates the allow close documents.
        /// </summary>
        private void UpdateAllowCloseDocuments()
        {
            #region Document manager

            // Only documents that host a MimicDocumentContainer are changed, and other documents
            // keep their own AllowClose setting.
            foreach (BaseDocument document in _documentAndDockPanelManager.GetAllDocuments()
                                                                           .Where(d => d.Control is
                                                                                           MimicDocumentContainer))
            {
                // BeginUpdate and EndUpdate bracket the change so the document applies it in one
                // step. AllowClose is True in edit mode and False otherwise, so mimic tabs cannot
                // be closed outside edit mode.
                document.BeginUpdate();
                document.Properties.AllowClose = _isInEditMode ? DefaultBoolean.True : DefaultBoolean.False;
                document.EndUpdate();
            }

            #endregion
        }

        /// <summary>
        ///     Updates the full screen mode.
        /// </summary>
        private void UpdateFullScreenMode()
        {
            // Full screen mode is switched off once no mimic document is left, for example after
            // the last mimic tab closes while the screen is full. Nothing changes while at least
            // one mimic remains open.
            if ((_documentAndDockPanelManager != null) && !MimicDocumentContainers.Any())
            {
                FullScreenModeController fullScreenModeController = _fullScreenModeController;
                if (fullScreenModeController != null && fullScreenModeController.FullScreenMode)
                {
                    _fullScreenModeController.FullScreenMode = false;
                }
            }
        }

        private void SetApplicationTitle()
        {
            // A named project "Plant" gives "Plant - " followed by the base name. When the UI
            // project manager is read-only, the read-only suffix is added after "Plant ->" before
            // the separator. An empty name, a missing project or a missing UI project manager
            // gives the base name alone.
            if ((_uiProjectManager != null) && (_coreManager.Project != null))
            {
                Text = string.IsNullOrEmpty(_coreManager.Project.Name)
                           ? _baseApplicationName
                           : (_uiProjectManager.ReadOnly
                                  ? $"{_coreManager.Project.Name} -> {Properties.Resources.TitleReadOnlySuffix}"
                                  : _coreManager.Project.Name) + " - " + _baseApplicationName;
            }
            else
            {
                Text = _baseApplicationName;
            }
            // For a modified project the unsaved marker is appended to the end of the title,
            // whichever branch produced the title.
            if (_coreManager.Project?.IsModified == true)
            {
                Text = Text + Properties.Resources.TitleUnsavedPrefix;
            }
        }

        private void LoadConfiguredMimics()
        {
            // Nothing loads when there is no project.
            if (_coreManager.Project == null)
            {
                return;
            }
            // Each configuration stored in the project goes through HandleCoreProjectMimicAdded in
            // the project's own order, the same path a single added mimic takes.
            foreach (MimicConfiguration mimicConfiguration in _coreManager.Project.MimicConfigurations)
            {
                HandleCoreProjectMimicAdded(mimicConfiguration);
            }
        }

        private void ShowOptionsDialog()
        {
            // The dialog is modal to this form, and the using block disposes it once the dialog
            // closes.
            using (var settingsDialog = new SettingsDialog())
            {
                settingsDialog.ShowDialog(this);
            }
        }

        private void DisplayUnitPreferences()
        {
            // Disposed by the using block once the modal dialog closes.
            using (var unitPreferencesDialog = new UnitPreferencesDialog())
            {
                unitPreferencesDialog.ShowDialog(this);
            }
        }

        private static void ShowAboutDialog()
        {
            // Creates the about box with the application name from resources and shows it centered
            // through LantariaMessageBox.
            LantariaMessageBox.ShowDialogCentered(new AboutBox(Properties.Resources.AboutBox_ApplicationName, true));
        }

        #endregion
    }
}
