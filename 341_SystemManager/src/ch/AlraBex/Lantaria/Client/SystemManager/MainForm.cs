/*
 * Main window of a system-management client, with an explorer tree docked on the left, an actions
 * bar docked on the right and a document area between them. The constructor builds the controls
 * and takes an in-memory snapshot of the designer layout. It then loads the user's saved docking
 * layout and falls back to the snapshot if attaching the document manager fails. On load, node
 * providers are loaded from assemblies and the root providers are handed to the explorer. Each
 * explorer selection change rewires node event subscriptions and recomputes the shared actions and
 * panes, marshalled to the UI thread. On closing, the document manager and providers are disposed
 * and the layout is written back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Controls;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Providers;
using ch.AlraBex.Lantaria.Client.SystemManager.Services;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Options;
using ch.AlraBex.Lantaria.Old;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Utility;
using Nevron.Serialization;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace ch.AlraBex.Lantaria.Client.SystemManager
{
    using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Properties.Resources;

    public class MainForm : Old.LantariaForm
    {
        protected override bool ShouldKillApplicationOnClosure => true;

        /// <summary>
        /// Assigned to the explorer panel's Key before every layout save or load, together with the
        /// actions key below, so that both panels carry fixed keys in the persisted layout.
        /// </summary>
        private const string SYSTEM_EXPLORER_PANEL_LAYOUT_KEY = "SystemExplorer";

        private const string ACTION_BAR_PANEL_LAYOUT_KEY = "ActionBar";

        /// <summary>
        /// Combined with the user application data folder in DoLayoutPersistency; the file is
        /// written when the form closes and read at construction only if it exists.
        /// </summary>
        private const string LAYOUT_FILE_NAME = "SystemManager.xmslayout";

        private static readonly Logger _logger = LoggerProvider.GetLogger("SystemManager.MainForm");

        /// <summary>
        /// Created lazily by the first Options command and reused by every later one.
        /// </summary>
        private SettingsDialog m_dlgSettings;

        /// <summary>
        /// Stays null until OnLoad calls InitializeProviders; it holds every loaded provider,
        /// including those that are not root providers.
        /// </summary>
        private List<ISystemManagerNodeProvider> m_nodeProviders;

        private readonly DocumentManager m_documentManager;

        /// <summary>
        /// Last selection seen from the explorer; null before the first SelectionChanged, and
        /// compared with each new selection to add or remove node event handlers.
        /// </summary>
        private ISystemManagerNode[] m_selectedNodes;

        private System.ComponentModel.IContainer components;

        private NDockManager m_dockManager;

        private NDockingPanel m_dockingPanelExplorer;

        private NDockingPanel m_dockingPanelActions;

        private ImageList m_imageList;

        private NCommandBarsManager m_commandBarsManager;

        private SystemExplorerView m_systemExplorer;

        private ActionsBar m_actionsBar;

        private NCommandContext m_ctxExit;

        private NCommandContext m_ctxViewSystemExplorer;

        private NCommandContext m_ctxViewActions;

        private NCommandContext m_ctxOptions;

        private NCommandContext m_ctxContents;

        private NCommandContext m_ctxAbout;

        private NMenuBar m_menu;

        private NCommand m_cmdFile;

        private NCommand m_cmdView;

        private NCommand m_cmdTools;

        private NCommand m_cmdHelp;

        private NCommand m_cmdExit;

        private NCommand m_cmdViewSystemExplorer;

        private NCommand m_cmdViewActions;

        private NCommand m_cmdOptions;

        private NCommand m_cmdContents;

        private NCommand m_cmdAbout;

        private NCommandContext m_ctxRefresh;

        private NCommand m_cmdRefresh;

        private NCommand m_cmdDebugInfo;

        private NCommand nCommand1;

        private NCommandContext m_ctxSaveDebugInfo;

        /// <summary>
        /// The order matters: controls must exist before the layout snapshot, and the snapshot must
        /// be taken before the saved file is loaded over it.
        /// </summary>
        public MainForm()
        {
            _logger.Debug("Initializing Components");
            InitializeComponent();

            Icon = Resources.RalvaNex;

            _logger.Debug("Initializing Components...done.");
            InitializeCommandBars();

            var initialLayout = SaveInitialLayout();

            DoLayoutPersistency(false);
            // If creating the document manager against the dock manager, which now holds the
            // loaded layout, throws ArgumentException, the designer snapshot is restored and
            // creation is retried once; a second exception propagates out of the constructor.
            try
            {
                m_documentManager = new DocumentManager { DockManager = m_dockManager };
            }
            catch (ArgumentException)
            {
                RestoreInitialLayout(initialLayout);
                m_documentManager = new DocumentManager { DockManager = m_dockManager };
            }

            // Removed again in OnFormClosing before the document manager is disposed.
            m_documentManager.ConnectionLost += OnDocumentManagerConnectionLost;

            m_actionsBar.ActionClick += OnActionClick;
        }

        /// <summary>
        /// Registers menu ranges with IDs 20, 30 and 40, each bounded 0 to 100; command contexts
        /// join one through RangeID, e.g. both View entries use 20, Options uses 30, and Contents
        /// and About use 40.
        /// </summary>
        private void InitializeCommandBars()
        {
            var viewRange = new NRange
            {
                EditorBrowsable = true,
                ID = 20,
                LowerBound = 0,
                Name = Resources.Mainform_ViewMenu,
                UpperBound = 100
            };
            var toolsRange = new NRange
            {
                EditorBrowsable = true,
                ID = 30,
                LowerBound = 0,
                Name = Resources.Mainform_ToolsMenu,
                UpperBound = 100
            };
            var helpRange = new NRange
            {
                EditorBrowsable = true,
                ID = 40,
                LowerBound = 0,
                Name = Resources.Mainform_HelpMenu,
                UpperBound = 100
            };

            m_commandBarsManager.Ranges.AddRange(new[] { viewRange, toolsRange, helpRange });
        }

        private void InitializeProviders()
        {
            // Passes a DLL file-name pattern and SearchOption.AllDirectories, so matching
            // assemblies in subdirectories are searched as well.
            m_nodeProviders = ComponentLoader.LoadComponents<ISystemManagerNodeProvider>("RalvaNex*.dll", SearchOption.AllDirectories);

            _logger.Debug("Initializing System Explorer with the providers");
            // The as-cast yields null for providers lacking the root interface, and the Where
            // drops those, so only root providers feed the explorer; every provider is still
            // initialized below.
            m_systemExplorer.Providers = m_nodeProviders.Select(p => p as ISystemManagerRootNodeProvider).Where(p => p != null).ToArray();
            _logger.Debug("Initializing System Explorer...done.");

            foreach (var provider in m_nodeProviders)
            {
                _logger.Debug("Initializing Provider '{0}'." ,provider.GetType());
                provider.Initialize();
                _logger.Debug("Initializing ...done.");
            }
        }

        private void ReleaseProviders()
        {
            // The wait cursor is created on the UI thread but disposed inside the task, only after
            // every provider's Dispose has returned.
            var waitCursor = new WaitCursor();

            Application.DoEvents(); // Allow the window to refresh its state.

            MonitoredTask.ExecuteTask(() =>
                {
                    foreach (var provider in m_nodeProviders)
                    {
                        provider.Dispose();
                    }

                    waitCursor.Dispose();
                },
                "Release of providers");
        }

        /// <summary>
        /// Captures the designer layout as XML, with documents but without styles, after closing
        /// all documents. The returned stream is left positioned at its end, which is why
        /// RestoreInitialLayout rewinds it.
        /// </summary>
        private MemoryStream SaveInitialLayout()
        {
            m_dockingPanelExplorer.Key = SYSTEM_EXPLORER_PANEL_LAYOUT_KEY;
            m_dockingPanelActions.Key = ACTION_BAR_PANEL_LAYOUT_KEY;

            using (var persistenceManager = new NDockingFrameworkState(m_dockManager))
            {
                persistenceManager.Format = PersistencyFormat.XML;
                persistenceManager.PersistDocuments = true;
                persistenceManager.PersistStyles = false;

                m_dockManager.DocumentManager.CloseAllDocuments();

                var result = new MemoryStream();
                persistenceManager.Save(result);
                return result;
            }
        }

        private void RestoreInitialLayout(MemoryStream initialLaoyut)
        {
            // Save left the position at the end of the data; without this rewind, Load would read
            // nothing.
            initialLaoyut.Position = 0;

            m_dockingPanelExplorer.Key = SYSTEM_EXPLORER_PANEL_LAYOUT_KEY;
            m_dockingPanelActions.Key = ACTION_BAR_PANEL_LAYOUT_KEY;

            using (var persistenceManager = new NDockingFrameworkState(m_dockManager))
            {
                persistenceManager.Format = PersistencyFormat.XML;
                persistenceManager.PersistDocuments = true;
                persistenceManager.PersistStyles = false;

                persistenceManager.Load(initialLaoyut);

                // Closing after the load ensures that no document comes back from the snapshot.
                m_dockManager.DocumentManager.CloseAllDocuments();
            }
        }

        /// <summary>
        /// With write true the layout is always saved; with write false it is loaded only when the
        /// file exists, so a first start keeps the designer layout.
        /// </summary>
        private void DoLayoutPersistency(bool write)
        {
            m_dockingPanelExplorer.Key = SYSTEM_EXPLORER_PANEL_LAYOUT_KEY;
            m_dockingPanelActions.Key = ACTION_BAR_PANEL_LAYOUT_KEY;

            var layoutFile = new FileInfo(Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData),
                LAYOUT_FILE_NAME));
            if (write || layoutFile.Exists)
            {
                using (var persistenceManager = new NDockingFrameworkState(m_dockManager))
                {
                    persistenceManager.Format = PersistencyFormat.XML;
                    persistenceManager.PersistDocuments = true;
                    persistenceManager.PersistStyles = false;

                    if (write)
                    {
                        // Documents are closed before saving and after loading, so no document is
                        // reopened from the stored layout.
                        m_dockManager.DocumentManager.CloseAllDocuments();

                        persistenceManager.Save(layoutFile.FullName);
                    }
                    else
                    {
                        persistenceManager.Load(layoutFile.FullName);

                        m_dockManager.DocumentManager.CloseAllDocuments();
                    }
                }
            }
        }

        /// <summary>
        /// A menu entry is checked only when its panel is visible and docked as a tool window; a
        /// closed panel or one moved into the document area shows as unchecked.
        /// </summary>
        private void UpdateCommandStates()
        {
            // System Explorer view menu entry
            m_ctxViewSystemExplorer.SetChecked(m_dockingPanelExplorer.Visible && m_dockingPanelExplorer.DockState != DockState.Closed &&
                                               m_dockingPanelExplorer.DockState != DockState.Document);

            // Actions view menu entry
            m_ctxViewActions.SetChecked(m_dockingPanelActions.Visible && m_dockingPanelActions.DockState != DockState.Closed &&
                                        m_dockingPanelActions.DockState != DockState.Document);
        }

        #region Deal with actions, documents and selection of nodes

        /// <summary>
        /// Update the available actions in a monitored task
        /// </summary>
        private void UpdateAvailableActions()
        {
            // The computation runs in a monitored task with a MouseMessageFilter on this form for
            // its duration, and only the final assignment is sent to the UI thread.
            MonitoredTask.ExecuteTask(() =>
            {
                using (new MouseMessageFilter(this))
                {
                    Action action;
                    // The result is the first node's actions intersected with each further node's
                    // multi-node actions, e.g. A {Start, Stop, Rename} and B {Start multi, Stop
                    // not multi} give {Start}. A single node keeps all of its actions.
                    if (m_selectedNodes.Length > 0)
                    {
                        IEnumerable<IActionDescriptor> actionDescriptors;
                        actionDescriptors = m_selectedNodes[0].AvailableActions;
                        for (var i = 1; i < m_selectedNodes.Length; i++)
                        {
                            actionDescriptors = actionDescriptors.Intersect(m_selectedNodes[i].AvailableActions.Where(a => a.IsMultiNodeAction));
                        }

                        // Intersect is deferred, so the query is evaluated only by ToArray inside
                        // this delegate, after the selection array has been read again there.
                        action = () =>
                        {
                            m_actionsBar.Actions = actionDescriptors.ToArray();
                            m_actionsBar.UpdateAuthorisation(m_selectedNodes);
                        };
                    }
                    else
                    {
                        action = () => { m_actionsBar.Actions = new IActionDescriptor[0]; };
                    }

                    this.InvokeIfRequired(action);
                }
            }, "MainForm -> Update available actions");
        }

        /// <summary>
        /// Uses the same intersection rule as the actions, but it runs on the calling thread rather
        /// than in a monitored task; only the document call is marshalled.
        /// </summary>
        private void UpdateDisplayedPanes()
        {
            Action action;
            if (m_selectedNodes.Length > 0)
            {
                IEnumerable<IPaneDescriptor> paneDescriptors;
                paneDescriptors = m_selectedNodes[0].DisplayablePanes;
                for (var i = 1; i < m_selectedNodes.Length; i++)
                {
                    paneDescriptors = paneDescriptors.Intersect(m_selectedNodes[i].DisplayablePanes.Where(a => a.IsMultiNodePane));
                }
                action = () => m_documentManager.ShowDocuments(paneDescriptors.ToArray(), m_selectedNodes);
            }
            else
            {
                // An empty selection closes every open document.
                action = () => m_documentManager.CloseDocuments();
            }

            this.InvokeIfRequired(action);
        }

        /// <summary>
        /// If the connection to a service is lost then try to close it
        /// </summary>
        private void OnDocumentManagerConnectionLost(object sender, EventArgs<ISystemManagerNode> e)
        {
            // Only nodes implementing IConnectableNode are disconnected; a failing Disconnect is
            // logged as a warning instead of escaping the event.
            var connectableNode = e.Data as IConnectableNode;
            if (connectableNode != null)
            {
                try
                {
                    connectableNode.Disconnect();
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex);
                }
            }
        }

        /// <summary>
        /// Handlers are removed only from nodes that left the selection and added only to nodes
        /// that joined it, so a node kept in both stays subscribed exactly once. For example, old
        /// {A, B} and new {B, C} unsubscribes A, subscribes C and leaves B alone.
        /// </summary>
        private void OnSystemExplorerSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                var selectedNodes = m_systemExplorer.SelectedNodes;

                if (m_selectedNodes != null && m_selectedNodes.Length > 0)
                {
                    foreach (var node in m_selectedNodes.Where(n => !selectedNodes.Contains(n)))
                    {
                        node.AvailableActionsChanged -= OnAvailableActionsChanged;
                        node.DisplayablePanesChanged -= OnDisplayablePanesChanged;
                        node.PanesUpdated -= OnPanesUpdated;
                    }
                }

                if (selectedNodes.Length > 0)
                {
                    // On the first selection there is no previous array, so every selected node is
                    // subscribed.
                    foreach (var node in m_selectedNodes == null ? selectedNodes : selectedNodes.Where(n => !m_selectedNodes.Contains(n)))
                    {
                        node.AvailableActionsChanged += OnAvailableActionsChanged;
                        node.DisplayablePanesChanged += OnDisplayablePanesChanged;
                        node.PanesUpdated += OnPanesUpdated;
                    }
                }

                // Stored before the updates because both of them read this field rather than the
                // local copy.
                m_selectedNodes = selectedNodes;

                UpdateAvailableActions();
                UpdateDisplayedPanes();
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported in a dialog instead of propagating out of the
                // event handler.
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(this, ex);
            }
        }

        private void OnActionClick(object sender, EventArgs<IActionDescriptor> e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Reads the explorer's current selection again instead of m_selectedNodes.
                e.Data.Execute(this, m_systemExplorer.SelectedNodes);
            }
            catch (ApplicationException ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowError(this, e.Data.Text, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(this, e.Data.Text, ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void OnAvailableActionsChanged(object sender, EventArgs<ISystemManagerNode> e)
        {
            UpdateAvailableActions();
        }

        private void OnDisplayablePanesChanged(object sender, EventArgs<ISystemManagerNode> e)
        {
            UpdateDisplayedPanes();
        }

        private void OnPanesUpdated(object sender, EventArgs<ISystemManagerNode> e)
        {
            // Refreshes the open documents in place on the UI thread without changing which panes
            // are shown.
            this.InvokeIfRequired(() => m_documentManager.UpdateDocuments());
        }

        #endregion Deal with actions, documents and selection of nodes

        #region System event handler

        private void OnLoad(object sender, EventArgs e)
        {
            // Syncs the View menu checks with the layout restored in the constructor.
            UpdateCommandStates();

            // Providers are loaded only at run time, not while the form is hosted in the designer.
            if (!DesignMode)
            {
                _logger.Debug("Initializing Providers");
                InitializeProviders();
                _logger.Debug("Initializing Providers...done.");

                Activate();
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Dispose the document manager first because if a download process
                // is still in progress when the application force it to close, the 
                // downlaod process is stopped before the next following call
                if (m_documentManager != null)
                {
                    m_documentManager.ConnectionLost -= OnDocumentManagerConnectionLost;
                    m_documentManager.Dispose();
                }

                // Runs after the document manager is gone; if disposing it throws, this call is
                // skipped and the exception is only logged at debug level.
                ReleaseProviders();
            }
            catch (Exception ex)
            {
                _logger.Debug(ex, "Error while disposing the document manager.");
            }

            // Outside the try block, so the layout is saved even when disposal failed.
            DoLayoutPersistency(true);
        }

        private void OnToolWindowClosed(object sender, PanelEventArgs e)
        {
            // Sync up the visibility state of the tool windows with the menu
            UpdateCommandStates();
        }

        /// <summary>
        /// Visibility changes made through the dock manager, not only through the menu, also resync
        /// the check marks.
        /// </summary>
        private void OnToolTabbedPanelVisibleChanged(object sender, EventArgs e)
        {
            UpdateCommandStates();
        }

        #endregion

        #region Command events

        private void OnExitExecuted(object sender, CommandContextEventArgs e)
        {
            Close();
        }

        private void OnViewSystemExplorerExecuted(object sender, CommandContextEventArgs e)
        {
            // The check is toggled first and the panel then follows it; Close also raises Closed,
            // which re-derives the check from the panel's real state.
            m_ctxViewSystemExplorer.SetChecked(!m_ctxViewSystemExplorer.GetChecked());
            if (m_ctxViewSystemExplorer.GetChecked())
            {
                m_dockingPanelExplorer.Display();
            }
            else
            {
                m_dockingPanelExplorer.Close();
            }
        }

        private void OnViewActionsExecuted(object sender, CommandContextEventArgs e)
        {
            m_ctxViewActions.SetChecked(!m_ctxViewActions.GetChecked());
            if (m_ctxViewActions.GetChecked())
            {
                m_dockingPanelActions.Display();
            }
            else
            {
                m_dockingPanelActions.Close();
            }
        }

        private void OnOptionsExecuted(object sender, CommandContextEventArgs e)
        {
            if (m_dlgSettings == null)
            {
                using (new WaitCursor())
                {
                    m_dlgSettings = new SettingsDialog();
                }
            }

            // Reset on every opening, so a reused dialog does not reopen on the page last viewed.
            m_dlgSettings.SetFirstPaneActive();

            m_dlgSettings.ShowDialog(this);
        }

        private void OnContentsExecuted(object sender, CommandContextEventArgs e)
        {
            // The help file path comes from the environment's special-file lookup rather than
            // being fixed here.
            Utility.LantariaHelp.HandleOnHelpActionAsked(new HelpAction { FilePath = LantariaEnvironment.Instance.GetFilePath(LantariaEnvironment.SpecialFile.HelpFile) });
        }

        private void OnSaveDebugInfoExecuted(object sender, CommandContextEventArgs e)
        {
            SaveDebugInfo.Save(this);
        }

        private void OnAboutExecuted(object sender, CommandContextEventArgs e)
        {
            var dlg = new Old.AboutBox(true);
            dlg.Update(Resources.AppTitle);
            dlg.ShowDialog();
        }

        private void OnRefreshExecuted(object sender, CommandContextEventArgs e)
        {
            // Delegates entirely to the explorer, whose new selection then flows through
            // OnSystemExplorerSelectionChanged.
            m_systemExplorer.ForceFullRefresh();
        }

        #endregion Command events

        #region Windows Form Designer generated code

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a horizontal zone holding the explorer host, the document view host and the
        /// actions host, in that order. It wires each command to its context through the Context
        /// property and hooks the Load and FormClosing handlers; the splash screen closes with a
        /// 2000 ms delay.
        /// </summary>
        private void InitializeComponent()
        {
            var splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(SystemManagerSplashScreen), true, true);
            var nDockZone1 = new NDockZone();
            var nDockZone2 = new NDockingPanelHost();
            var nDockZone3 = new NDockingPanelHost();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            m_dockManager = new NDockManager();
            m_dockingPanelExplorer = new NDockingPanel();
            m_systemExplorer = new SystemExplorerView();
            m_imageList = new ImageList();
            m_dockingPanelActions = new NDockingPanel();
            m_actionsBar = new ActionsBar();
            m_commandBarsManager = new NCommandBarsManager();
            m_ctxExit = new NCommandContext();
            m_ctxViewSystemExplorer = new NCommandContext();
            m_ctxViewActions = new NCommandContext();
            m_ctxOptions = new NCommandContext();
            m_ctxContents = new NCommandContext();
            m_ctxSaveDebugInfo = new NCommandContext();
            m_ctxAbout = new NCommandContext();
            m_ctxRefresh = new NCommandContext();
            m_menu = new NMenuBar();
            m_cmdFile = new NCommand();
            m_cmdExit = new NCommand();
            m_cmdView = new NCommand();
            m_cmdViewSystemExplorer = new NCommand();
            m_cmdViewActions = new NCommand();
            m_cmdRefresh = new NCommand();
            m_cmdTools = new NCommand();
            m_cmdOptions = new NCommand();
            m_cmdHelp = new NCommand();
            m_cmdContents = new NCommand();
            m_cmdDebugInfo = new NCommand();
            m_cmdAbout = new NCommand();
            nCommand1 = new NCommand();
            ((System.ComponentModel.ISupportInitialize)m_dockManager).BeginInit();
            m_dockingPanelExplorer.SuspendLayout();
            m_dockingPanelActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_commandBarsManager).BeginInit();
            SuspendLayout();
            //
            // splashScreenManager
            //
            splashScreenManager.ClosingDelay = 2000;
            //
            // m_dockManager
            //
            m_dockManager.DocumentStyle.StripButtons = DocumentStripButtons.Close;
            m_dockManager.Form = this;
            m_dockManager.RootContainerZIndex = 0;
            m_dockManager.UndockToleranceSize = 2;
            m_dockManager.RootContainer.RootZone.AddChild(nDockZone1);
            m_dockManager.RootContainer.RootZone.Orientation = Orientation.Horizontal;
            //
            // nDockZone1
            //
            nDockZone1.AddChild(nDockZone2);
            nDockZone1.AddChild(m_dockManager.DocumentManager.DocumentViewHost);
            nDockZone1.AddChild(nDockZone3);
            nDockZone1.Name = "nDockZone1";
            nDockZone1.Orientation = Orientation.Horizontal;
            nDockZone1.Index = 0;
            //
            // nDockZone2
            //
            nDockZone2.AddChild(m_dockingPanelExplorer);
            nDockZone2.Name = "nDockZone2";
            nDockZone2.Orientation = Orientation.Horizontal;
            nDockZone2.Index = 0;
            //
            // nDockZone3
            //
            nDockZone3.AddChild(m_dockingPanelActions);
            nDockZone3.Name = "nDockZone3";
            nDockZone3.Orientation = Orientation.Horizontal;
            nDockZone3.Index = 2;
            //
            // m_dockingPanelExplorer
            //
            m_dockingPanelExplorer.Controls.Add(m_systemExplorer);
            m_dockingPanelExplorer.Location = new System.Drawing.Point(1, 24);
            m_dockingPanelExplorer.Name = "m_dockingPanelExplorer";
            m_dockingPanelExplorer.Permissions.AllowMaximize = false;
            m_dockingPanelExplorer.Size = new System.Drawing.Size(198, 501);
            m_dockingPanelExplorer.SizeInfo.PreferredSize = new System.Drawing.Size(200, 200);
            m_dockingPanelExplorer.TabIndex = 1;
            m_dockingPanelExplorer.Text = "System Explorer";
            m_dockingPanelExplorer.Closed += new PanelEventHandler(OnToolWindowClosed);
            m_dockingPanelExplorer.VisibleChanged += new EventHandler(OnToolTabbedPanelVisibleChanged);
            //
            // m_systemExplorer
            //
            m_systemExplorer.Dock = DockStyle.Fill;
            m_systemExplorer.Location = new System.Drawing.Point(0, 0);
            m_systemExplorer.Name = "m_systemExplorer";
            m_systemExplorer.Providers = new ISystemManagerRootNodeProvider[0];
            m_systemExplorer.Size = new System.Drawing.Size(198, 501);
            m_systemExplorer.TabIndex = 0;
            m_systemExplorer.SelectionChanged += new EventHandler(OnSystemExplorerSelectionChanged);
            //
            // m_imageList
            //
            m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            m_imageList.Images.SetKeyName(0, "connect");
            m_imageList.Images.SetKeyName(1, "lantaria");
            m_imageList.Images.SetKeyName(2, "database");
            m_imageList.Images.SetKeyName(3, "hosts");
            m_imageList.Images.SetKeyName(4, "collapse");
            m_imageList.Images.SetKeyName(5, "expand");
            m_imageList.Images.SetKeyName(6, "options");
            m_imageList.Images.SetKeyName(7, "help");
            m_imageList.Images.SetKeyName(8, "alrabex");
            //
            // m_dockingPanelActions
            //
            m_dockingPanelActions.Controls.Add(m_actionsBar);
            m_dockingPanelActions.Location = new System.Drawing.Point(1, 24);
            m_dockingPanelActions.Name = "m_dockingPanelActions";
            m_dockingPanelActions.Permissions.AllowMaximize = false;
            m_dockingPanelActions.Size = new System.Drawing.Size(194, 501);
            m_dockingPanelActions.SizeInfo.PreferredSize = new System.Drawing.Size(200, 200);
            m_dockingPanelActions.TabIndex = 1;
            m_dockingPanelActions.Text = "Actions";
            m_dockingPanelActions.Closed += new PanelEventHandler(OnToolWindowClosed);
            m_dockingPanelActions.VisibleChanged += new EventHandler(OnToolTabbedPanelVisibleChanged);
            //
            // m_actionsBar
            //
            m_actionsBar.Actions = new IActionDescriptor[0];
            m_actionsBar.Dock = DockStyle.Fill;
            m_actionsBar.Location = new System.Drawing.Point(0, 0);
            m_actionsBar.Name = "m_actionsBar";
            m_actionsBar.Size = new System.Drawing.Size(194, 501);
            m_actionsBar.TabIndex = 0;
            //
            // m_commandBarsManager
            //
            m_commandBarsManager.AllowCustomize = false;
            m_commandBarsManager.ContextMenuEnabled = false;
            m_commandBarsManager.Contexts.AddRange(new NCommandContext[] { m_ctxExit, m_ctxViewSystemExplorer, m_ctxViewActions, m_ctxOptions, m_ctxContents, m_ctxSaveDebugInfo, m_ctxAbout, m_ctxRefresh });
            m_commandBarsManager.ParentControl = this;
            m_commandBarsManager.Toolbars.Add(m_menu);
            //
            // m_ctxExit
            //
            m_ctxExit.Properties.ID = 11;
            m_ctxExit.Properties.Text = "&Exit";
            m_ctxExit.Executed += new CommandContextEventHandler(OnExitExecuted);
            //
            // m_ctxViewSystemExplorer
            //
            m_ctxViewSystemExplorer.Properties.ID = 22;
            m_ctxViewSystemExplorer.Properties.Text = "&System Explorer";
            m_ctxViewSystemExplorer.RangeID = 20;
            m_ctxViewSystemExplorer.Executed += new CommandContextEventHandler(OnViewSystemExplorerExecuted);
            //
            // m_ctxViewActions
            //
            m_ctxViewActions.Properties.ID = 21;
            m_ctxViewActions.Properties.Text = "&Actions";
            m_ctxViewActions.RangeID = 20;
            m_ctxViewActions.Executed += new CommandContextEventHandler(OnViewActionsExecuted);
            //
            // m_ctxOptions
            //
            m_ctxOptions.Properties.ID = 31;
            m_ctxOptions.Properties.Text = "&Options...";
            m_ctxOptions.RangeID = 30;
            m_ctxOptions.Executed += new CommandContextEventHandler(OnOptionsExecuted);
            //
            // m_ctxContents
            //
            m_ctxContents.Properties.ID = 41;
            m_ctxContents.Properties.ImageIndex = 7;
            m_ctxContents.Properties.ImageList = m_imageList;
            m_ctxContents.Properties.Text = "&Contents";
            m_ctxContents.RangeID = 40;
            m_ctxContents.Executed += new CommandContextEventHandler(OnContentsExecuted);
            //
            // m_ctxSaveDebugInfo
            //
            m_ctxSaveDebugInfo.Properties.BeginGroup = true;
            m_ctxSaveDebugInfo.Properties.ID = 41;
            m_ctxSaveDebugInfo.Properties.Text = "&Save diagnostic information...";
            m_ctxSaveDebugInfo.RangeID = 41;
            m_ctxSaveDebugInfo.Executed += new CommandContextEventHandler(OnSaveDebugInfoExecuted);
            //
            // m_ctxAbout
            //
            m_ctxAbout.Properties.BeginGroup = true;
            m_ctxAbout.Properties.ID = 43;
            m_ctxAbout.Properties.Text = "&About CymeDor System Manager";
            m_ctxAbout.RangeID = 40;
            m_ctxAbout.Executed += new CommandContextEventHandler(OnAboutExecuted);
            //
            // m_ctxRefresh
            //
            m_ctxRefresh.Properties.BeginGroup = true;
            m_ctxRefresh.Properties.ID = 44;
            m_ctxRefresh.Properties.Text = "&Refresh the list";
            m_ctxRefresh.Executed += new CommandContextEventHandler(OnRefreshExecuted);
            //
            // m_menu
            //
            m_menu.AllowReset = false;
            m_menu.AutoDropDownDelay = false;
            m_menu.BackgroundType = BackgroundType.Transparent;
            m_menu.CanDockBottom = false;
            m_menu.CanDockLeft = false;
            m_menu.CanDockRight = false;
            m_menu.CanFloat = false;
            m_menu.Commands.AddRange(new NCommand[] { m_cmdFile, m_cmdView, m_cmdTools, m_cmdHelp });
            m_menu.DefaultCommandStyle = CommandStyle.Text;
            m_menu.DefaultLocation = new System.Drawing.Point(0, 0);
            m_menu.DefaultRangeID = 0;
            m_menu.HasGripper = false;
            m_menu.HasPendantCommand = false;
            m_menu.Moveable = false;
            m_menu.Name = "m_menu";
            m_menu.PrefferedRowIndex = 0;
            m_menu.RowIndex = 0;
            m_menu.ShowTooltips = false;
            m_menu.Text = "Menu Bar";
            //
            // m_cmdFile
            //
            m_cmdFile.Commands.AddRange(new NCommand[] { m_cmdExit });
            m_cmdFile.Properties.ShowArrowStyle = ShowArrowStyle.Never;
            m_cmdFile.Properties.Text = "&File";
            //
            // m_cmdExit
            //
            m_cmdExit.Context = m_ctxExit;
            m_cmdExit.Properties.ID = 11;
            m_cmdExit.Properties.Text = "&Exit";
            //
            // m_cmdView
            //
            m_cmdView.Commands.AddRange(new NCommand[] { m_cmdViewSystemExplorer, m_cmdViewActions, m_cmdRefresh });
            m_cmdView.Properties.ShowArrowStyle = ShowArrowStyle.Never;
            m_cmdView.Properties.Text = "&View";
            //
            // m_cmdViewSystemExplorer
            //
            m_cmdViewSystemExplorer.Context = m_ctxViewSystemExplorer;
            m_cmdViewSystemExplorer.Properties.ID = 22;
            m_cmdViewSystemExplorer.Properties.Text = "&System Explorer";
            //
            // m_cmdViewActions
            //
            m_cmdViewActions.Context = m_ctxViewActions;
            m_cmdViewActions.Properties.ID = 21;
            m_cmdViewActions.Properties.Text = "&Actions";
            //
            // m_cmdRefresh
            //
            m_cmdRefresh.Context = m_ctxRefresh;
            m_cmdRefresh.Properties.BeginGroup = true;
            m_cmdRefresh.Properties.ID = 23;
            m_cmdRefresh.Properties.Text = "&Refresh";
            //
            // m_cmdTools
            //
            m_cmdTools.Commands.AddRange(new NCommand[] { m_cmdOptions });
            m_cmdTools.Properties.ShowArrowStyle = ShowArrowStyle.Never;
            m_cmdTools.Properties.Text = "&Tools";
            //
            // m_cmdOptions
            //
            m_cmdOptions.Context = m_ctxOptions;
            m_cmdOptions.Properties.ID = 31;
            m_cmdOptions.Properties.Text = "&Options...";
            //
            // m_cmdHelp
            //
            m_cmdHelp.Commands.AddRange(new NCommand[] { m_cmdContents, m_cmdDebugInfo, m_cmdAbout });
            m_cmdHelp.Properties.ShowArrowStyle = ShowArrowStyle.Never;
            m_cmdHelp.Properties.Text = "&Help";
            //
            // m_cmdContents
            //
            m_cmdContents.Context = m_ctxContents;
            m_cmdContents.Properties.ID = 41;
            m_cmdContents.Properties.ImageIndex = 7;
            m_cmdContents.Properties.Shortcut = new NShortcut(Keys.F1, Keys.None);
            m_cmdContents.Properties.Text = "&Contents";
            //
            // m_cmdDebugInfo
            //
            m_cmdDebugInfo.Context = m_ctxSaveDebugInfo;
            m_cmdDebugInfo.Properties.BeginGroup = true;
            m_cmdDebugInfo.Properties.ID = 43;
            m_cmdDebugInfo.Properties.Text = "&Save Diagnostic Information...";
            //
            // m_cmdAbout
            //
            m_cmdAbout.Context = m_ctxAbout;
            m_cmdAbout.Properties.BeginGroup = true;
            m_cmdAbout.Properties.ID = 43;
            m_cmdAbout.Properties.Text = "&About CymeDor System Manager";
            //
            // MainForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(773, 552);
            MinimumSize = new System.Drawing.Size(650, 500);
            Name = "MainForm";
            Text = "CymeDor System Manager";
            WindowState = FormWindowState.Maximized;
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            Load += new EventHandler(OnLoad);
            ((System.ComponentModel.ISupportInitialize)m_dockManager).EndInit();
            m_dockingPanelExplorer.ResumeLayout(false);
            m_dockingPanelActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_commandBarsManager).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
