/*
 * Builds the mimic client's main window and wires it to shared services. The static constructor
 * does process-wide setup once: it sets the data-interface filter, the logger and the tree view
 * ids, installs the chart license, configures access history and registers the document factories.
 * Each instance then checks licensing, hooks into the MimicCoreManager singleton and the document
 * manager, and registers one tabbed view with a DocumentAndDockPanelManager. Documents are matched
 * to mimics either through a per-document configuration dictionary, when tabs load on display, or
 * by comparing a control's Name with a configuration id. Dispose unhooks the same handlers the
 * constructor hooked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using Nevron;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Client.Mimic.Core.Settings;
using ch.AlraBex.Lantaria.Client.Mimic.Navigation;
using ch.AlraBex.Lantaria.Client.Mimic.Navigation.PropertyEditor;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ObvaFen.Plot.Winform;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Settings;
using Logger=ch.AlraBex.Lantaria.Logger;
using LoggerProvider=ch.AlraBex.Lantaria.LoggerProvider;
using LantariaEnvironment=ch.AlraBex.Lantaria.LantariaEnvironment;
using LantariaSingletonSettingsBase=ch.AlraBex.Lantaria.Settings.LantariaSingletonSettingsBase<ch.AlraBex.Lantaria.Client.Mimic.Core.Settings.MimicGeneralSettings>;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public partial class MainForm : LantariaMainForm, IUiControlSelector
    {
        /// <summary>
        /// Maps each tabbed document to its mimic configuration. SelectControl reads it only in
        /// load-on-display mode, where a document's control is supplied through the view's
        /// QueryControl event rather than created up front.
        /// </summary>
        private readonly Dictionary<BaseDocument, MimicConfiguration> _mimicConfigurationsByDocument = new();

        /// <summary>
        /// Key under which m_tabbedView is registered with the document manager. It is a fresh Guid
        /// per form, so it only needs to be unique within this form's manager.
        /// </summary>
        private readonly Guid _tabbedViewId = Guid.NewGuid();

        static MainForm()
        {
            // Only data interfaces that report live-data support pass this filter.
            _dataInterfaceFactoryFilter = f => f.IsLiveDataSupported;
            _logger = LoggerProvider.GetLogger(typeof(MainForm));
            _treeHardwareViewGuid = new Guid(AppConfiguration.ViewHardware);
            _treeMachineryViewGuid = new Guid(AppConfiguration.ViewMachinery);

            // Both license keys come from resources. The combined license is set, then locked on
            // the shared NLicenseManager instance.
            NLicense nLicense = new NLicense(new List<NLicenseKey>
                                             {
                                                 new NLicenseKey(
                                                     Resource.Nevron_Presentation_3_Workgroup_2010_User_License_8A643_LicenseKey),
                                                 new NLicenseKey(Resource.Nevron_System_2_Professional_LicenseKey)
                                             });
            NLicenseManager.Instance.SetLicense(nLicense);
            NLicenseManager.Instance.LockLicense = true;

            ClientAccessHistory.Instance.ConfigureInstance(HISTORY_FILENAME);

            // Registration happens once per process, here, so every standard factory is known
            // before any form opens documents.
            foreach (IDocumentFactory documentFactory in StandardDocumentFactoryProvider.AllDocumentFactories)
            {
                DocumentFactoryManager.RegisterDocumentFactory(documentFactory);
            }
        }

        public MainForm()
        {
            this.InitializeComponent();

            // The designer-set caption is captured as the base application name before anything
            // else changes Text.
            _baseApplicationName = base.Text;
            ItemRegistrationHelper.RegisterCustomItems(m_barManager.Controller);

            // If the Mimics feature is not licensed, an error is shown and the process exits with
            // code 0 before the core manager or any document infrastructure is touched.
            if (!global::ch.AlraBex.Lantaria.Licensing.LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.Mimics))
            {
                LantariaMessageBox.ShowError(Properties.Resources.Unlicensed_Title, Properties.Resources.Unlicensed_Text);
                Environment.Exit(0);
            }
            _coreManager = MimicCoreManager.Instance;
            // The core manager calls back into this form when it needs to load the active
            // configuration, so that loading is shown with a progress form.
            _coreManager.DataInterfaceActiveConfigurationLoader = LoadActiveConfigurationFromDataInterfaceWithProgressForm;
            m_barItemDataSourceConnectionStatus.DataProvider = _coreManager;
            RegisterCoreManagerEvents();
            InitializeHelpActions();

            // The form registers itself as the selector so that documents and the toolbox can ask
            // it to activate a mimic through SelectControl.
            MimicDocumentManager.Instance.UiControlSelector = this;
            NavigationPropertyEditor.NavigationListNeeded += OnNavigationListNeeded;
            MimicDocumentNavigationTarget.DocumentNameNeeded += DocumentNameNeeded;
            m_toolbox.UiControlSelector = this;

            // ChangeActiveView uses the id just passed to AddView, so the view must be added
            // before it is made active, and both must happen before the manager's events are
            // subscribed.
            _documentAndDockPanelManager = new DocumentAndDockPanelManager(m_dockManager) {
                IsActiveTabbedDocumentHeaderFontBold = true
            };
            _documentAndDockPanelManager.AddView(_tabbedViewId, m_tabbedView);
            _documentAndDockPanelManager.ChangeActiveView(_tabbedViewId);
            SubscribeDocumentAndDockPanelManagerEvents();

            // The setting is read once, at construction. Dispose checks the same flag, so it
            // unhooks exactly the three view handlers hooked here; a later change to the setting
            // does not affect this form.
            _loadTabOnDisplay = LantariaSingletonSettingsBase.Instance.LoadMimicTabsOnDisplay;
            if (_loadTabOnDisplay)
            {
                m_tabbedView.QueryControl += OnViewQueryControl;
                m_tabbedView.ControlShown += OnViewControlShown;
                m_tabbedView.ControlReleasing += OnViewControlReleasing;
            }


            // The controller receives the four dock panels and the bar and dock managers it
            // toggles when switching full-screen mode.
            _fullScreenModeController = new FullScreenModeController(this,
                                                                m_barManager,
                                                                new[]
                                                                {
                                                                    m_dpMachineryView,
                                                                    m_dpHardwareView,
                                                                    m_dpPropertiesView,
                                                                    m_dpToolbox
                                                                },
                                                                m_dockManager);

            _documentMenuController = new DocumentMenuController(m_mnuWindow, _documentAndDockPanelManager);

            InitializeHelpButtonItems();

            // Toolbar states are computed last, once all managers and handlers are in place.
            UpdateToolbarButtonStates();
        }

        /// <summary>
        /// The parameterless constructor runs first, so the project file is stored only after full
        /// initialization, and never if the license check exits the process.
        /// </summary>
        public MainForm(string projectFile) : this()
        {
            _argumentProjectFile = projectFile;
            _logger.Information($"MainForm started with project file: {_argumentProjectFile}");
        }

        public sealed override string Text
        {
            get => base.Text;
            set => base.Text = value;
        }

        /// <summary>
        /// Activates the document showing the mimic with the given id and returns true, or returns
        /// false when nothing matches. In load-on-display mode the first dictionary entry with that
        /// id wins. Otherwise the id is formatted with AppConfiguration.EnumFormat and compared to
        /// each document control's Name.
        /// </summary>
        public bool SelectControl(Guid id)
        {
            if (_loadTabOnDisplay) {
                foreach (var kvp in _mimicConfigurationsByDocument.Where(k => k.Value.Id == id)) {
                    if (kvp.Value.Id == id) {
                        _documentAndDockPanelManager.ActiveDocument = kvp.Key;
                        return true;
                    }
                }
            }
            else {
                var document =
                    _documentAndDockPanelManager.GetAllDocuments(default).FirstOrDefault(d => d.Control.Name == id.ToString(AppConfiguration.EnumFormat));
                if (document != null)
                {
                    _documentAndDockPanelManager.ActiveDocument = document;
                    return true;
                }
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Cleanup of the core manager, event handlers and the singleton MimicDocumentManager
            // runs whether or not disposing is true. It is wrapped so that an exception is logged
            // and does not stop disposal of components and the base form.
            try
            {
                if (_coreManager != null)
                {
                    UnregisterCoreManagerEvents();
                    _coreManager.Dispose();
                }
                UnsubscribeDocumentAndDockPanelManagerEvents();
                if (_loadTabOnDisplay)
                {
                    m_tabbedView.QueryControl -= OnViewQueryControl;
                    m_tabbedView.ControlShown -= OnViewControlShown;
                    m_tabbedView.ControlReleasing -= OnViewControlReleasing;
                }
                MimicDocumentManager.Instance.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while disposing the main form.");
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Finds the document whose control Name equals the configuration id in default Guid format
        /// and sets its caption to the mimic name. The update runs directly on the UI thread, or is
        /// queued with BeginInvoke when called from another thread. It also resets the first
        /// document group's header mode to Auto.
        /// </summary>
        private void UpdateMimicDocumentName(MimicConfiguration mimicConfiguration)
        {
            var document = _documentAndDockPanelManager
                           .GetAllDocuments()
                           .FirstOrDefault(d => d.Control?.Name == mimicConfiguration.Id.ToString());
            if (document != null)
            {
                Action updateDocument = () =>
                {
                    document.Caption = mimicConfiguration.Name;
                    m_tabbedView.DocumentGroups[0].GroupPageHeaderMode = DocumentGroupPageHeaderMode.Auto;
                };
                if (!InvokeRequired)
                {
                    updateDocument();
                }
                else
                {
                    BeginInvoke(updateDocument);
                }
            }
        }

        /// <summary>
        /// Layout is suspended while documents are removed and resumed in the finally block, even
        /// if a removal throws.
        /// </summary>
        private void CloseAllMimics()
        {
            try
            {
                SuspendLayout();

                // Close all docked (tabbed) documents.
                foreach (var container in m_documentManager.View.Documents.Select(d => d.Control).OfType<MimicDocumentContainer>().ToList())
                {
                    m_documentManager.View.RemoveDocument(container);
                    container.Dispose();
                }

                // Window-menu entries are cleared after the tabbed documents are gone and before
                // the floating ones are closed.
                _documentMenuController.UnregisterAllDocuments();

                // Close all floating documents.
                foreach (var container in m_documentManager.View.FloatDocuments.Select(d => d.Control).OfType<MimicDocumentContainer>().ToList())
                {
                    m_documentManager.View.RemoveDocument(container);
                    container.Dispose();
                }
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Adjusts the tab context menu in place: it relabels Close, may insert Rename and hides
        /// Close All But This.
        /// </summary>
        private void HandleTabbedViewPopupMenuShowing(BaseViewControllerMenu menu)
        {
            HandleCloseMenuItem(menu);
            HandleRenameMenuItem(menu);
            HideCloseAllButThisMenuItem(menu);
        }

        private static void HandleCloseMenuItem(BaseViewControllerMenu menu)
        {
            DXMenuItem closeMenuItem = menu.Find(BaseViewControllerCommand.Close);
            if (closeMenuItem != null)
            {
                closeMenuItem.Caption = Properties.Resources.TabbedViewCloseMenuItem;
            }
        }

        private void HandleRenameMenuItem(BaseViewControllerMenu menu)
        {
            // Rename is offered only when there is an active mimic container whose document area
            // is not running.
            if (ActiveMimicDocumentContainer != null && !ActiveMimicDocumentContainer.DocumentArea.IsRunning)
            {
                var renameItem = new DXMenuItem(Properties.Resources.TabbedViewRenameMenuItem) {BeginGroup = true};
                renameItem.Click += OnRenameMenuItemClick;

                // The new item is placed directly after Close, which is located by reference. If
                // Close is missing from the menu, no Rename item is added.
                var closeItem = menu.Find(BaseViewControllerCommand.Close);
                if (closeItem != null)
                {
                    int index = -1;
                    for (int i = 0; i < menu.Items.Count; i++)
                    {
                        if (ReferenceEquals(menu.Items[i], closeItem))
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index >= 0)
                    {
                        menu.Items.Insert(index + 1, renameItem);
                    }
                }
            }
        }

        private static void HideCloseAllButThisMenuItem(BaseViewControllerMenu menu)
        {
            DXMenuItem closeItem = menu.Find(BaseViewControllerCommand.CloseAllButThis);
            if (closeItem != null)
            {
                closeItem.Visible = false;
            }
        }

        private static void SetBarItemsEnableState(BarLinksHolder bar, bool enabled)
        {
            // Sets the Enabled flag on every BarItemLink in the holder, leaving other link types
            // untouched.
            bar.ItemLinks.OfType<BarItemLink>().ForEach(l => l.Enabled = enabled);
        }

        private void RenameActiveDocument()
        {
            // Returns without showing a dialog when there is no active container or it has no
            // configuration.
            if (ActiveMimicDocumentContainer?.MimicDocumentContainerViewModel.MimicConfiguration == null)
            {
                return;
            }

            RenameDialog dialog = new RenameDialog(ActiveMimicDocumentContainer.MimicDocumentContainerViewModel.MimicConfiguration.Name);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // On OK the new name is written both to the configuration and to the container's
                // Text. On Cancel nothing changes.
                ActiveMimicDocumentContainer.MimicDocumentContainerViewModel.MimicConfiguration.Name = dialog.Name;
                ActiveMimicDocumentContainer.Text = dialog.Name;
            }
        }

        /// <summary>
        /// Shows or hides a dock panel. A null panel is ignored.
        /// </summary>
        private static void SetDockingPanelVisibility(DockPanel dockPanel,
                                                      DockVisibility visibility,
                                                      bool keepSameSize = false)
        {
            if (dockPanel == null)
            {
                return;
            }

            dockPanel.SuspendLayout();

            // For any visibility other than Hidden the panel is shown first. With keepSameSize the
            // size captured before Show is restored afterwards; an empty captured size means
            // nothing is restored.
            if (visibility != DockVisibility.Hidden)
            {
                Size size = Size.Empty;
                if (keepSameSize)
                {
                    size = dockPanel.Size;
                }

                dockPanel.Show();

                if (!size.IsEmpty)
                {
                    dockPanel.Size = size;
                }
            }

            // Visibility is applied in every case, including Hidden, where Show is skipped.
            dockPanel.Visibility = visibility;

            dockPanel.ResumeLayout();
        }


        private void HandleUpdateFullScreenMode()
        {
            // Each call flips full-screen mode, so two calls restore the original state.
            _fullScreenModeController.FullScreenMode = !_fullScreenModeController.FullScreenMode;
        }

        private void OnDocumentAreaKeyDown(object sender, KeyEventArgs e)
        {
            // Key presses from a document area are forwarded to the form's OnKeyDown, so
            // form-level key handling also sees them.
            OnKeyDown(e);
        }

        private void InitializeHelpActions()
        {
            // Defines a single help action that opens the help file on F1 and appears in the Help
            // menu.
            _helpActions = new List<HelpAction> {
                new HelpAction {
                    Name = Properties.Resources.HelpFileName,
                    FilePath = LantariaEnvironment.Instance.GetFilePath(LantariaEnvironment.SpecialFile.HelpFile),
                    IncludedInMenu = true,
                    CaptionMenu = Properties.Resources.HelpFileMenuCaption,
                    ShortcutKeys = Keys.F1
                }
            };
        }

        private void InitializeHelpButtonItems()
        {
            // Adds one Help menu button per action flagged IncludedInMenu. The action is stored in
            // Tag for the click handler, and the id comes from the bar manager so it does not
            // clash with existing items.
            foreach (var helpAction in _helpActions.Where(h => h.IncludedInMenu))
            {
                var item = new BarButtonItem {
                    Tag = helpAction,
                    Caption = helpAction.CaptionMenu,
                    ItemShortcut = new BarShortcut(helpAction.ShortcutKeys),
                    Id = m_barManager.GetNewItemId(),
                    ImageIndex = 12
                };
                item.ItemClick += OnHelpButtonItemClick;
                ((BarLinkContainerItem)m_mnuHelp).AddItem(item);
            }
        }

        /// <summary>
        /// Declared as part of the IUiControlSelector contract.
        /// </summary>
        public event EventHandler<EventArgs<Control>> UiControlSelectionChanged;
    }
}
