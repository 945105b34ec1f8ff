/*
 * The configurator's main window. It builds menus and toolbars from command contexts, hosts the
 * hardware, machinery and storage tree panels plus the consistency and property tool windows, and
 * implements the file, server and HDA source UI interfaces that source providers call back into
 * for dialogs. Command handlers run through Execute or ExecuteAsync and call into the shared
 * ConfiguratorCore for open, save, activate, revert and close. The core then raises events that
 * rebuild the views, the title and the status labels, marshalled onto the UI thread. Each
 * command's enabled state comes from RoleBasedAuthorizer with the current source prefix and is
 * recomputed when the principal, the selection or the configuration changes. Dock layouts are
 * saved to and loaded from one file per ConfiguratorMode.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using System.Threading;
   using System.Windows.Forms;
   using System.Xml;
   using Nevron.UI.WinForm.Controls;
   using Nevron.UI.WinForm.Docking;
   using Lantaria.AccessRights;
   using Lantaria.Actions;
   using Lantaria.Client.Configurator.Common;
   using Lantaria.Client.Configurator.Common.Controls;
   using Lantaria.Client.Configurator.Common.Loading;
   using Lantaria.Client.Configurator.Common.Nodes;
   using Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
   using Lantaria.Client.Configurator.Common.Services;
   using Lantaria.Client.Configurator.Common.ToolWindows;
   using Lantaria.Client.Configurator.Common.Utils;
   using Lantaria.Client.Configurator.Core;
   using Lantaria.Client.Configurator.Properties;
   using Lantaria.Client.DataInterfaces;
   using Lantaria.Client.DataInterfaces.Server;
   using Lantaria.Client.Winform;
   using Lantaria.Client.DalneTorsCommon.Controls;
   using Lantaria.Common.Configuration;
   using Lantaria.Common.Configuration.DataInterfaces.Server;
   using Lantaria.Common.Configuration.Validation;
   using Lantaria.Controls;
   using Lantaria.Dialogs;
   using Lantaria.Forms;
   using Lantaria.Forms.Options;
   using Lantaria.Logging;
   using Lantaria.Old;
   using Lantaria.Threading;
   using Lantaria.Utility;
   using ConfiguratorLocalization = Lantaria.Localization.Clients.Configurators.Configurator;

   /// <summary>
   ///     Defines the main form of the configurator
   /// </summary>
   public partial class MainForm : Old.LantariaForm, IFileConfigurationSourceUI, IServerConfigurationSourceUI,
      IHdaFileConfigurationSourceUI
   {
      /// <summary>
      /// One logger for every instance, named from the Configurator and MainForm names. It is also
      /// passed to Helper.Execute, AsyncOperationExecutor and ExecuteTask, so failures inside
      /// command handlers are logged under the same name.
      /// </summary>
      private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Configurator) + "." + nameof(MainForm));

      #region private fields

      /// <summary>
      /// Command ranges group commands for the command bars manager. They are created in
      /// InitializeCommandRanges, and several contexts take their RangeID from them, so they must
      /// exist before InitializeCommandContexts runs.
      /// </summary>
      private NRange _standardRange;
      private NRange _editionRange;
      private NRange _viewRange;
      private NRange _navigationRange;
      private NRange _toolsRange;
      private NRange _noneRange;
      private NRange _helpRange;

      /// <summary>
      /// Each context is one logical command. Menu items and toolbar buttons are produced from it
      /// with CreateCommand, so enabling, checking or executing the context affects every button
      /// built from it.
      /// </summary>
      private NCommandContext _ctxNew;
      private NCommandContext _ctxOpen;
      private NCommandContext _ctxSave;
      private NCommandContext _ctxSaveAs;
      private NCommandContext _ctxActivate;
      private NCommandContext _ctxRevert;
      private NCommandContext _ctxExit;
      private NCommandContext _ctxClose;
      private NCommandContext _ctxCopy;
      private NCommandContext _ctxPaste;
      private NCommandContext _ctxDelete;
      private NCommandContext _ctxHierachicalMode;
      private NCommandContext _ctxMultiEditMode;
      private NCommandContext _ctxHardwareView;
      private NCommandContext _ctxMachineryView;
      private NCommandContext _ctxStorageView;
      private NCommandContext _ctxConsistencyCheckView;
      private NCommandContext _ctxOptionDialog;
      private NCommandContext _ctxUnitPreferencesDialog;
      private NCommandContext _ctxContentHelp;
      private NCommandContext _ctxSaveDebugInfo;
      private NCommandContext _ctxAboutDialog;
      private NCommandContext _ctxSticky;
      private NCommandContext _ctxLogin;
      private NCommandContext _ctxPropertiesView;

      /// <summary>
      /// Sub-contexts of _ctxOpen, added to its Contexts collection. They carry no RangeID of their
      /// own and are reached only through the Open command's drop-down.
      /// </summary>
      private NCommandContext _ctxOpenFile;
      private NCommandContext _ctxOpenServer;
      private NCommandContext _ctxOpenDevice;
      private NCommandContext _ctxOpenHdaFile;

      /// <summary>
      /// Sub-contexts of _ctxSaveAs, one per target kind. Only _ctxSaveAsServer gets an extra
      /// enable rule, in UpdateCommandStates.
      /// </summary>
      private NCommandContext _ctxSaveAsFile;
      private NCommandContext _ctxSaveAsServer;

      /// <summary>
      /// The navigation contexts each get their own ConfiguratorNodeStack. OnLoad hands them to
      /// NavigationManager as its back and forward contexts.
      /// </summary>
      private NavigationCommandContext _ctxNavigateBack;
      private NavigationCommandContext _ctxNavigateNext;

      /// <summary>
      /// Name of the embedded resource holding the role-based authorization definitions. The
      /// constructor loads it from the executing assembly before any IsAuthorized check can run.
      /// </summary>
      private const string FILE = "ch.AlraBex.Lantaria.Client.Configurator.AccessRights.RoleBasedAuthorizations.xml";

      /// <summary>
      /// Owns the open configuration and its source. Every open, save, activate, revert and close
      /// goes through it, and its events drive most of the UI refreshes in this class.
      /// </summary>
      private readonly ConfiguratorCore _core;
      /// <summary>
      /// Backing field for Mode. It is written only by the Mode setter, which also changes command
      /// captions, visibility and the consistency view's mode.
      /// </summary>
      private ConfiguratorMode _mode;

      /// <summary>
      /// Principal built by OnLoginValidating. OnLoginExecuted applies it only when the login
      /// dialog returns OK. It is reset to null at the start of each validation.
      /// </summary>
      private LantariaPrincipal _validatingPrincipal;

      /// <summary>
      /// The ViewPanel that last raised SelectedNodeChanged or Enter, or null when the sender was
      /// not a ViewPanel. AdaptApplicationFunctionality uses its selected node to recompute copy,
      /// paste and delete.
      /// </summary>
      private ViewPanel _selectedViewPanel;

      /// <summary>
      /// File name given on the command line. It stays null with the parameterless constructor, and
      /// OnMainFormLoad opens it when it is set.
      /// </summary>
      private readonly string _argumentConfigurationFileName;

      /// <summary>
      /// Extension without the leading dot, the form SaveFileDialog.DefaultExt expects.
      /// </summary>
      private const string LANTARIA_CONFIGURATION_FILE_EXTENSION = "vscfg";

      /// <summary>
      /// A single "description (*.vscfg)|*.vscfg" filter pair. It is used in the open dialog's
      /// filter set, the backup dialog and the save dialog for LantariaConfiguration.
      /// </summary>
      private readonly string _lantariaServerConfigurationFileFilter =
         Resources.Filter_CymeDorConfigurationFile + " (*.vscfg)|*.vscfg";

      #endregion private fields

      #region Constructors

      /// <summary>
      ///     Initializes a new instance of the class <see cref="MainForm" />.
      /// </summary>
      public MainForm()
      {
         // The core is created first with a file source provider bound to this form, so file
         // sources call back into this form's IFileConfigurationSourceUI. The event subscriptions
         // are made before InitializeComponent, so any handler that touches controls can only run
         // after the core raises an event.
         _core = new ConfiguratorCore(new FileConfigurationSourceProvider(this));

         _core.ConfigurationChanging += OnConfigurationChanging;
         _core.ConfigurationChanged += OnConfigurationChanged;
         _core.ConfigurationValidating += OnConfigurationValidating;
         _core.ConfigurationValidated += OnConfigurationValidated;
         _core.SourceChanged += OnConfigurationSourceChanged;
         _core.HasToSaveConfiguration += OnHasToSaveConfiguration;
         _core.HasToActivateEvenWithWarnings += OnHasToActivateEvenWithWarnings;
         _core.ConfigurationSourceConnectionLost += OnConfigurationSourceConnectionLost;
         _core.ConfigurationSourceConnectionRecovered += OnConfigurationSourceConnectionRecovered;
         _core.ShowConfigurationChanged += OnShowConfigurationChanged;
         _core.ConfigurationSaveError += OnConfigurationSaveError;
         _core.ConfigurationActivationError += OnConfigurationActivationError;
         _core.HasToActivateNotActivatableSource += OnHasToActivateNotActivatableSource;
         _core.ConfigurationRevertingNotProvidingConfigurationHistory +=
            OnCoreConfigurationRevertingNotProvidingConfigurationHistory;

         // Creates the controls, docking panels, toolbars and image list. Every statement below
         // that touches an m_ field depends on it having run.
         InitializeComponent();

         Icon = Resources.LantariaConfigurator;

         // Puts all three toolbars on row 1, overriding the rows 1, 2 and 3 given during component
         // initialization, so they share one row.
         m_toolBarStandard.RowIndex = 1;
         m_toolBarNavigation.RowIndex = 1;
         m_toolBarTools.RowIndex = 1;

         // Loads the plug-in packages and registers their package cores with _core before any
         // command or view is built.
         LoadConfiguratorComponents();
         // Closing any tool window re-syncs the View menu check marks through UpdateCommandStates.
         // Dispose removes these same handlers.
         m_pnlMachineryView.Closed += OnToolWindowClosed;
         m_pnlHardwareView.Closed += OnToolWindowClosed;
         m_pnlStorageView.Closed += OnToolWindowClosed;
         m_pnlConsistencyView.Closed += OnToolWindowClosed;
         m_propertyGridPanel.Closed += OnToolWindowClosed;
         m_consistencyView.RunCommandClicked += OnRunConsistencyCheck;

         // The order matters. Ranges must exist before contexts read their IDs. Contexts must
         // exist before InitializeContexts adds sub-contexts to _ctxNew and before the menu and
         // toolbars call CreateCommand. The Mode setter must run after the menu is built, because
         // it calls GetCommands().Single() on the view contexts.
         InitializeCommandRanges();
         InitializeCommandContexts();
         InitializeContexts();
         InitializeMenuBar();
         InitializeToolBars();
         Mode = ConfiguratorMode.Hierarchical;

         // Registers each top-level control with Helper, whose LastEnteredControl is what
         // ProcessCmdKey, copy, paste and delete read. Dispose unregisters the same controls.
         foreach (Control control in Controls) Helper.RegisterEnterFocus(control);

         // A static hook: a node activation from any ConfiguratorTreeNode lands in this form's
         // ActivateNode. If several forms were constructed, the last assignment is the one that
         // holds.
         ConfiguratorTreeNode.ActivationHandler = ActivateNode;

         // Hooks selection and Enter events on the three tree panels and gives them the shared
         // copy, paste and delete contexts.
         InitializeViewPanels
            (
               new[]
               {
                  m_hardwareView,
                  m_machineryView,
                  m_storageView
               }
            );

         // LayoutManager gets the dock manager and CleanLayoutFiles as a callback, which deletes
         // the saved layout files of both modes.
         LayoutManager.Instance.Initialize(m_dockManager, CleanLayoutFiles);

         // Must come after the Mode assignment above, because the layout file and the default
         // resource are chosen by Mode.
         LoadToolWindowsLayout();

         // The inactivity handler may be raised away from the UI thread, which is why
         // PerformInactivityLogout marshals its work. Dispose unsubscribes it.
         AutoLogout.Instance.InActivityLogout += PerformInactivityLogout;

         // Definitions are loaded before the principal is touched, so the IsAuthorized checks in
         // OnPrincipalChanged find them. Subscribing before SwitchToDefaultUserLevel lets that
         // switch reach OnPrincipalChanged if setting Current raises CurrentChanged.
         RoleBasedAuthorizer.LoadAuthorizationDefinitions(Assembly.GetExecutingAssembly(), FILE);
         LantariaPrincipal.CurrentChanged += OnPrincipalChanged;
         SwitchToDefaultUserLevel();
      }

      /// <summary>
      ///     Initializes a new instance of the class <see cref="MainForm" />.
      /// </summary>
      /// <param name="configurationFileName">the configuration file to open</param>
      public MainForm(string configurationFileName) : this()
      {
         // The chained constructor has already built the whole form. The name is only stored here
         // and acted on in OnMainFormLoad.
         _argumentConfigurationFileName = configurationFileName;
         _logger.Information("Argument configuration file : " + _argumentConfigurationFileName);
      }
      #endregion Constructors

      /// <summary>
      ///     Triggered when the form is loading
      /// </summary>
      /// <param name="e">event arguments <see cref="EventArgs" />.</param>
      protected override void OnLoad(EventArgs e)
      {
         // Wires DocumentManager and NavigationManager to this form's dock manager and navigation
         // contexts. This is done at load time, after the constructor has built the contexts and
         // loaded the layout.
         base.OnLoad(e);
         DocumentManager.ActiveNodeStickyChanged += OnStickyChanged;
         DocumentManager.DockManager = m_dockManager;
         NavigationManager.BackContext = _ctxNavigateBack;
         NavigationManager.ForwardContext = _ctxNavigateNext;
         // UpdateCommandStates computes check marks and enabled states now that the panels exist.
         // SetConfigurationInfos hides the revision labels while no source is open.
         Activate();
         UpdateCommandStates();
         SetConfigurationInfos();
      }

      /// <summary>
      ///     Triggered when a key command is received
      /// </summary>
      /// <param name="msg">windows message</param>
      /// <param name="keyData">key data</param>
      /// <returns>true if key has been processed</returns>
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         // The shortcuts are intercepted only while the last entered control is a
         // LantariaTreeView. Anywhere else, Ctrl+C, Ctrl+V and Delete fall through to base
         // handling and reach the focused control normally.
         if (Helper.LastEnteredControl is LantariaTreeView)
         {
            // Executing the shared context raises its Executed event, so the keyboard path ends in
            // the same OnCopyExecuted, OnPasteExecuted or OnDeleteExecuted handler as the menu and
            // toolbar buttons.
            if (keyData == (Keys.Control | Keys.C))
            {
               _ctxCopy.Execute();
               return true;
            }

            if (keyData == (Keys.Control | Keys.V))
            {
               _ctxPaste.Execute();
               return true;
            }

            if (keyData == Keys.Delete)
            {
               _ctxDelete.Execute();
               return true;
            }
         }
         return base.ProcessCmdKey(ref msg, keyData);
      }

      /// <summary>
      ///     Triggered when the form is closing.
      /// </summary>
      /// <param name="e">event arguments <see cref="CancelEventArgs" />.</param>
      protected override void OnClosing(CancelEventArgs e)
      {
         // Closing the form goes through the core first. Only a true result saves the dock layout
         // and lets the form close; false or null cancels the close. An exception is logged and
         // leaves e.Cancel unchanged, so the form still closes.
         try
         {
            // Called with the same arguments as OnCloseExecuted.
            bool? result = _core.CloseConfiguration(true, false);
            if (result is true)
            {
               SaveToolWinodwsLayout();
            }
            else
            {
               e.Cancel = true;
            }
         }
         catch (Exception ex)
         {
            _logger.Error(ex, "Uncaught exception when closing the configurator");
         }
         base.OnClosing(e);
      }

      /// <summary>
      ///     Triggered once the form is loaded, opens the configuration given as argument if any.
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnMainFormLoad(object sender, EventArgs e)
      {
         // A null or empty argument does nothing. An existing file is opened as a background task.
         // A missing file shows an error, is logged, and leaves the form empty.
         if (!string.IsNullOrEmpty(_argumentConfigurationFileName))
         {
            if (File.Exists(_argumentConfigurationFileName))
            {
               UserActionLogger.Log
               (
                  "Client.Configurator.MainForm",
                  "OnLoad - Open Configuration File: '{0}'",
                  _argumentConfigurationFileName
               );
               // Returns at once, because OpenConfigurationWithErrorHandling only starts a task.
               // Errors from the open are reported from that task.
               OpenConfigurationWithErrorHandling(_argumentConfigurationFileName);
               return;
            }

            LantariaMessageBox.ShowError
            (
               this,
               Resources.Error,
               string.Format(Resources.ErrorMessage_Load, _argumentConfigurationFileName)
            );
            _logger.Error("Failed to open the file " + _argumentConfigurationFileName);
         }
      }

      #region Components loading

      /// <summary>
      ///     Loads the configurator components, the standard package first.
      /// </summary>
      private void LoadConfiguratorComponents()
      {
         // CommonLoader runs first. Plug-in loaders are then found in assemblies matching
         // LantariaConfigurator.*.dll in the top directory only. The Standard package is loaded
         // ahead of the rest, and the others follow in the order returned. With no Standard
         // loader, all are loaded in that order.
         CommonLoader.Load();
         List<ILoader> loaders =
            ComponentLoader.LoadComponents<ILoader>("LantariaConfigurator.*.dll", SearchOption.TopDirectoryOnly);
         ILoader standardLoader = loaders.FirstOrDefault(l => l.Package.Equals(PackageIdentifier.Standard));
         if (standardLoader != null)
         {
            LoadComponent(standardLoader);
            loaders.Remove(standardLoader);
         }

         foreach (ILoader loader in loaders)
         {
            LoadComponent(loader);
         }
      }

      /// <summary>
      ///     Loads a single configurator component.
      /// </summary>
      /// <param name="loader">the component loader</param>
      private void LoadComponent(ILoader loader)
      {
         // Per loader, the steps run in this order: content definition, graph and tree node
         // builders, Load, then creation of the core and GUI parts. A GUI part is wired only when
         // a core exists. A core without a GUI is still registered; a GUI without a core is
         // dropped.
         XmlDocument contentDefinition = loader.GetContentDefinition();
         if (contentDefinition != null)
         {
            DescriptorProvider.LoadContentDefinitionDocument(contentDefinition);
         }

         loader.RegisterGraphNodeBuilders();
         loader.RegisterTreeNodeBuilders();
         loader.Load();
         IPackageConfiguratorCore packageCore = loader.CreatePackageConfiguratorCore();
         IPackageConfiguratorGui packageGui = loader.CreatePackageConfiguratorGui();
         if (packageCore != null)
         {
            if (packageGui != null)
            {
               packageGui.PackageConfiguratorCore = packageCore;
               packageGui.ParentControl = this;
            }

            _core.RegisterPackageConfigurationCore(packageCore);
         }
      }

      #endregion Components loading

      /// <summary>
      ///     Initializes the configurator command ranges.
      /// </summary>
      private void InitializeCommandRanges()
      {
         // Menu ranges take IDs 1 to 6, and the hidden _noneRange takes -1. Contexts on the
         // toolbars use the toolbars' DefaultRangeID values instead of these IDs.
         _standardRange = new NRange
         {
            EditorBrowsable = true,
            ID = 1,
            Name = Resources.Mainform_StandardMenu
         };
         _editionRange = new NRange
         {
            EditorBrowsable = true,
            ID = 2,
            Name = Resources.Mainform_EditionMenu
         };
         _viewRange = new NRange
         {
            EditorBrowsable = true,
            ID = 3,
            Name = Resources.Mainform_ViewMenu
         };
         _navigationRange = new NRange
         {
            EditorBrowsable = true,
            ID = 4,
            Name = Resources.Mainform_NavigationMenu
         };
         _toolsRange = new NRange
         {
            EditorBrowsable = true,
            ID = 5,
            Name = Resources.Mainform_ToolsMenu
         };
         _noneRange = new NRange
         {
            EditorBrowsable = false,
            ID = -1,
            Name = Resources.Mainform_NoneMenu
         };
         _helpRange = new NRange
         {
            EditorBrowsable = true,
            ID = 6,
            Name = Resources.Mainform_HelpMenu
         };

         // The ranges are registered with the command bars manager before any context refers to
         // their IDs.
         m_commandBarsManager.Ranges.AddRange
         (
            new[]
            {
               _standardRange,
               _editionRange,
               _viewRange,
               _navigationRange,
               _toolsRange,
               _noneRange,
               _helpRange
            }
         );
      }

      /// <summary>
      ///     Initializes the configurator command contexts.
      /// </summary>
      private void InitializeCommandContexts()
      {
         // Contexts with this RangeID belong to the standard toolbar's default range. Close, Save
         // As and Exit use _standardRange.ID instead. ImageIndex values refer to positions in
         // m_imageList.
         int standardContextRangeId = m_toolBarStandard.DefaultRangeID;
         // When alternative configuration types exist, InitializeContexts adds sub-contexts to
         // _ctxNew. Clicking New itself still creates a standard configuration.
         _ctxNew = new NCommandContext
         {
            Properties =
            {
               ImageIndex = 0,
               Text = Resources.Mainform_Command_New
            },
            RangeID = standardContextRangeId
         };
         _ctxNew.Executed += OnNewExecuted;

         // Handlers bound to this form: each open path builds a provider with this form as its UI
         // callback.
         _ctxOpenFile = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_OpenFile
            }
         };
         _ctxOpenFile.Executed += OnOpenFileExecuted;

         _ctxOpenServer = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_OpenServer
            }
         };
         _ctxOpenServer.Executed += OnOpenServerExecuted;

         _ctxOpenDevice = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_OpenDevice
            }
         };
         _ctxOpenDevice.Executed += OnOpenDeviceExecuted;

         _ctxOpenHdaFile = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_OpenHdaFile
            }
         };
         _ctxOpenHdaFile.Executed += OnOpenHdaFileExecuted;

         // The parent Open context. Its drop-down lists the four source kinds, and clicking the
         // button itself runs OnOpenExecuted, which behaves like Open File.
         _ctxOpen = new NCommandContext
         {
            Properties =
            {
               ImageIndex = 1,
               Text = Resources.Mainform_Command_Open
            },
            RangeID = standardContextRangeId
         };
         _ctxOpen.Contexts.AddRange
         (
            new[]
            {
               _ctxOpenFile,
               _ctxOpenServer,
               _ctxOpenDevice,
               _ctxOpenHdaFile
            }
         );
         _ctxOpen.Executed += OnOpenExecuted;

         // Close is enabled by UpdateCloseCommandState only while a configuration is loaded and
         // the "Close" right is granted.
         _ctxClose = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_Close
            },
            RangeID = _standardRange.ID
         };
         _ctxClose.Executed += OnCloseExecuted;

         // BeginGroup puts a separator before Save in the menu and toolbar.
         _ctxSave = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               ImageIndex = 2,
               Text = Resources.Mainform_Command_Save
            },
            RangeID = standardContextRangeId
         };
         _ctxSave.Executed += OnSaveExecuted;

         _ctxSaveAsFile = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_SaveAsFile
            }
         };
         _ctxSaveAsFile.Executed += OnSaveAsFileExecuted;

         _ctxSaveAsServer = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_SaveAsServer
            }
         };
         _ctxSaveAsServer.Executed += OnSaveAsServerExecuted;

         // The parent Save As context. Executing it directly saves to a file, and its drop-down
         // offers file or server.
         _ctxSaveAs = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_SaveAs
            },
            RangeID = _standardRange.ID
         };
         _ctxSaveAs.Contexts.AddRange
         (
            new[]
            {
               _ctxSaveAsFile,
               _ctxSaveAsServer
            }
         );
         _ctxSaveAs.Executed += OnSaveAsExecuted;

         // Activate is enabled by UpdateActivateCommandState, which needs a loaded configuration
         // and the "Activate" right.
         _ctxActivate = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               ImageIndex = 3,
               Text = Resources.Mainform_Command_Activate
            },
            RangeID = standardContextRangeId
         };

         _ctxActivate.Executed += OnActivateExecuted;

         // Revert is gated by the same "Activate" right as Activate, in
         // UpdateActivateCommandState.
         _ctxRevert = new NCommandContext
         {
            Properties =
            {
               BeginGroup = false,
               Text = Resources.Mainform_Command_Revert
            },
            RangeID = standardContextRangeId
         };
         _ctxRevert.Executed += OnRevertExecuted;

         // Exit is hidden from editor browsing and enabled by the "Exit" right in
         // AdaptApplicationFunctionality.
         _ctxExit = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               Text = Resources.Mainform_Command_Exit
            },
            EditorBrowsable = false,
            RangeID = _standardRange.ID
         };
         _ctxExit.Executed += OnExitExecuted;

         // The Login command is enabled by the "Lock" right in AdaptApplicationFunctionality.
         _ctxLogin = new NCommandContext
         {
            Properties =
            {
               ImageIndex = 13,
               Text = Resources.Mainform_Command_Login
            },
            RangeID = standardContextRangeId
         };
         _ctxLogin.Executed += OnLoginExecuted;

         // Copy, Paste and Delete are shared with every ViewPanel through InitializeViewPanels and
         // are also run by ProcessCmdKey. Image 14 is the entry keyed "DeleteHS.png" in the image
         // list.
         _ctxCopy = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               ImageIndex = 7,
               Text = Resources.Mainform_Command_Copy
            },
            RangeID = standardContextRangeId
         };
         _ctxCopy.Executed += OnCopyExecuted;

         _ctxPaste = new NCommandContext
         {
            Properties =
            {
               ImageIndex = 8,
               Text = Resources.Mainform_Command_Paste
            },
            RangeID = standardContextRangeId
         };
         _ctxPaste.Executed += OnPasteExecuted;

         _ctxDelete = new NCommandContext
         {
            Properties =
            {
               ImageIndex = 14,
               Text = Resources.Mainform_Command_Delete
            },
            RangeID = standardContextRangeId
         };
         _ctxDelete.Executed += OnDeleteExecuted;

         // The two mode contexts behave as a pair: UpdateCommandStates checks exactly the one
         // matching Mode.
         _ctxHierachicalMode = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_HierarchicalMode
            },
            RangeID = _viewRange.ID
         };
         _ctxHierachicalMode.Executed += OnHierarchicalModeExecuted;

         _ctxMultiEditMode = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_MultiEditMode
            },
            RangeID = _viewRange.ID
         };
         _ctxMultiEditMode.Executed += OnMultiEditModeExecuted;

         // The Mode setter swaps this command's caption between the hardware view and the
         // multi-edit groups view.
         _ctxHardwareView = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               Text = Resources.Mainform_Command_HardwareView
            },
            RangeID = _viewRange.ID
         };
         _ctxHardwareView.Executed += OnHardwareViewExecuted;

         _ctxMachineryView = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_MachineryView
            },
            RangeID = _viewRange.ID
         };
         _ctxMachineryView.Executed += OnMachineryViewExecuted;

         _ctxStorageView = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_StorageView
            },
            RangeID = _viewRange.ID
         };
         _ctxStorageView.Executed += OnStorageViewExecuted;

         // Visible only in MultiEditGrid mode, as set by the Mode setter.
         _ctxPropertiesView = new NCommandContext
         {
            Properties =
            {
               Text = Resources.Mainform_Command_PropertiesView
            },
            RangeID = _viewRange.ID
         };
         _ctxPropertiesView.Executed += OnPropertiesViewExecuted;

         _ctxConsistencyCheckView = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               Text = Resources.Mainform_Command_ConsistencyCheckView
            },
            RangeID = _viewRange.ID
         };

         _ctxConsistencyCheckView.Executed += OnConsistencyCheckViewExecuted;

         // The navigation contexts use the navigation toolbar's default range and carry Ctrl+Left
         // and Ctrl+Right shortcuts. Each gets its own node stack.
         int navigationRangeId = m_toolBarNavigation.DefaultRangeID;
         _ctxNavigateBack = new NavigationCommandContext
         {
            Properties =
            {
               ImageIndex = 9,
               Shortcut = new NShortcut(Keys.Left, Keys.Control),
               Text = Resources.Mainform_Command_Back
            },
            RangeID = navigationRangeId,
            Description = Resources.Mainform_Command_Back,
            ConfiguratorNodes = new ConfiguratorNodeStack()
         };
         _ctxNavigateBack.Executed += OnNavigateBackExecuted;
         _ctxNavigateNext = new NavigationCommandContext
         {
            Properties =
            {
               ImageIndex = 10,
               Shortcut = new NShortcut(Keys.Right, Keys.Control),
               Text = Resources.Mainform_Command_Next
            },
            Description = Resources.Mainform_Command_Next,
            RangeID = navigationRangeId,
            ConfiguratorNodes = new ConfiguratorNodeStack()
         };
         _ctxNavigateNext.Executed += OnNavigateNextExecuted;
         // OnStickyChanged enables Sticky only while the active document is not sticky.
         _ctxSticky = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               ImageIndex = 12,
               Text = Resources.Mainform_Command_Sticky
            },
            RangeID = navigationRangeId
         };
         _ctxSticky.Executed += OnStickyExecuted;

         // Options and Unit Preferences are both gated by the "OptionDialog" right.
         _ctxOptionDialog = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               Text = Resources.Mainform_Command_Options
            },
            RangeID = _toolsRange.ID
         };
         _ctxOptionDialog.Executed += OnOptionDialogExecuted;

         _ctxUnitPreferencesDialog = new NCommandContext
         {
            Properties =
            {
               BeginGroup = false,
               Text = Resources.Mainform_Command_UnitPreferences
            },
            RangeID = _toolsRange.ID
         };
         _ctxUnitPreferencesDialog.Executed += OnUnitPreferencesDialogExecuted;

         // F1 with no modifier opens the help file.
         _ctxContentHelp = new NCommandContext
         {
            Properties =
            {
               ImageIndex = 16,
               Text = Resources.Mainform_Command_Contents,
               Shortcut = new NShortcut(Keys.F1, Keys.None)
            },
            RangeID = _helpRange.ID
         };
         _ctxContentHelp.Executed += OnContentHelpExecuted;

         _ctxSaveDebugInfo = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               Text = Resources.Mainform_Command_SaveDebugInfo
            },
            RangeID = _helpRange.ID
         };
         _ctxSaveDebugInfo.Executed += OnSaveDebugInfoExecuted;

         _ctxAboutDialog = new NCommandContext
         {
            Properties =
            {
               BeginGroup = true,
               Text = Resources.Mainform_Command_About
            },
            RangeID = _helpRange.ID
         };
         _ctxAboutDialog.Executed += OnAboutDialogExecuted;

         // Registers the top-level contexts with the manager. Sub-contexts are reached through
         // their parents' Contexts collections.
         m_commandBarsManager.Contexts.AddRange
         (
            new[]
            {
               _ctxNew,
               _ctxOpen,
               _ctxClose,
               _ctxSave,
               _ctxSaveAs,
               _ctxActivate,
               _ctxRevert,
               _ctxExit,
               _ctxCopy,
               _ctxPaste,
               _ctxDelete,
               _ctxHierachicalMode,
               _ctxMultiEditMode,
               _ctxHardwareView,
               _ctxMachineryView,
               _ctxStorageView,
               _ctxPropertiesView,
               _ctxConsistencyCheckView,
               _ctxOptionDialog,
               _ctxUnitPreferencesDialog,
               _ctxContentHelp,
               _ctxAboutDialog,
               _ctxNavigateBack,
               _ctxNavigateNext,
               _ctxSticky,
               _ctxLogin
            }
         );
      }

      #region Properties

      /// <summary>
      /// The setter reapplies its effects even when the value does not change. ChangeMode is the
      /// caller that skips equal values. Each Single() call requires the context to own exactly one
      /// command, which holds because InitializeMenuBar creates these four only once and
      /// InitializeToolBars never uses them.
      /// </summary>
      private ConfiguratorMode Mode
      {
         get => _mode;
         set
         {
            _mode = value;
            if (_mode == ConfiguratorMode.Hierarchical)
            {
               _ctxHardwareView.GetCommands().Single().Properties.Text = Resources.Mainform_Command_HardwareView;
               _ctxMachineryView.GetCommands().Single().Properties.Visible = true;
               _ctxStorageView.GetCommands().Single().Properties.Visible = true;
               _ctxPropertiesView.GetCommands().Single().Properties.Visible = false;
            }
            else if (_mode == ConfiguratorMode.MultiEditGrid)
            {
               _ctxHardwareView.GetCommands().Single().Properties.Text =
                  Resources.Mainform_Command_MultiEditGroupsView;
               _ctxMachineryView.GetCommands().Single().Properties.Visible = false;
               _ctxStorageView.GetCommands().Single().Properties.Visible = false;
               _ctxPropertiesView.GetCommands().Single().Properties.Visible = true;
            }

            // Null-conditional, so the mode can be set while the consistency view is absent.
            m_consistencyView?.SetConfigurationMode(_mode);
         }
      }

      /// <summary>
      /// Tells the base form to end the application when this window closes.
      /// </summary>
      protected override bool ShouldKillApplicationOnClosure => true;

      #endregion
      #region Common load, activate, ... management

      /// <summary>
      ///     Executes a handler using common error management.
      /// </summary>
      /// <param name="handler">the actual method to model</param>
      private void Execute(ThreadStart handler)
      {
         // Every synchronous command handler goes through Helper.Execute, with this form as owner
         // and this class's logger.
         Helper.Execute(this, handler, _logger);
      }

      private void ExecuteAsync(string waitingMessage, string windowTitle, ThreadStart handler)
      {
         // Runs the handler through AsyncOperationExecutor with a waiting title and message. The
         // handlers passed here marshal their message boxes with
         // ControlExtension.InvokeIfRequired.
         new AsyncOperationExecutor(this, windowTitle, waitingMessage, handler, _logger)
            .ExecuteAsyncOperation();
      }

      /// <summary>
      ///     Activates a node
      /// </summary>
      /// <param name="configuratorNode">the node to activate</param>
      private void ActivateNode(IConfiguratorTreeNode configuratorNode)
      {
         // Selects the node in the tree panel matching its View, skipping the assignment when that
         // panel already has the node selected, then shows its document. A View other than the
         // three known ones throws NotSupportedException before any document is shown. A null node
         // closes the active document unless it is sticky.
         lock (this)
         {
            if (configuratorNode != null)
            {
               if (Equals(configuratorNode.View, ConfigurationView.Hardware))
               {
                  if (m_hardwareView != null && m_hardwareView.SelectedNode != configuratorNode) m_hardwareView.SelectedNode = configuratorNode;
               }
               else if (Equals(configuratorNode.View, ConfigurationView.Machinery))
               {
                  if (m_machineryView != null && m_machineryView.SelectedNode != configuratorNode) m_machineryView.SelectedNode = configuratorNode;
               }
               else if (Equals(configuratorNode.View, ConfigurationView.DataStorage))
               {
                  if (m_storageView != null && m_storageView.SelectedNode != configuratorNode) m_storageView.SelectedNode = configuratorNode;
               }
               else
                  throw new NotSupportedException();
               DocumentManager.ShowDocument(configuratorNode);
            }
            else
            {
               if (!DocumentManager.IsActiveNodeSticky) DocumentManager.CloseDocument(DocumentManager.ActiveNode);
            }
         }
      }

      /// <summary>
      ///     Opens a configuration file, as HDA file or configuration file depending on its extension.
      /// </summary>
      /// <param name="fileName">the file name</param>
      private void OpenConfiguration(string fileName)
      {
         // Compared case-insensitively, so "plant.VSHDA" opens through the HDA provider. Every
         // other extension, including none, goes through the file provider.
         if (string.Equals(Path.GetExtension(fileName), ".vshda", StringComparison.InvariantCultureIgnoreCase))
         {
            _core.OpenConfiguration(new HdaFileConfigurationSourceProvider(this), fileName);
            return;
         }

         _core.OpenConfiguration(new FileConfigurationSourceProvider(this), fileName);
      }

      #endregion

      #region Copy/Paste

      /// <summary>
      ///     Copies active object to the clipboard.
      /// </summary>
      private static void CopyActiveObjectToClipboard()
      {
         // Does nothing, without any error, when the last entered control is not
         // clipboard-editable or cannot copy.
         if (Helper.LastEnteredControl is IClipboardEditable { CanCopyToClipboard: true } activeObject)
            activeObject.CopyToClipboard();
      }

      /// <summary>
      ///     Pastes an object from clipboard to the active window.
      /// </summary>
      private static void PasteObjectFromClipboard()
      {
         // With no entered control, nothing happens. A control that is not IClipboardEditable, or
         // that cannot paste, throws NotSupportedException, which reaches Helper.Execute. A
         // clipboard-editable control that can paste is pasted into only when it is a
         // LantariaTreeView. The method name PasteFromCliboard is as the interface declares it.
         if (Helper.LastEnteredControl != null)
         {
            if (Helper.LastEnteredControl is IClipboardEditable activeObject)
            {
               if (activeObject.CanPasteFromClipboard)
               {
                  if (activeObject is LantariaTreeView) activeObject.PasteFromCliboard();
               }
               else
               {
                  throw new NotSupportedException("The paste operation is not supported");
               }
            }
            else
            {
               throw new NotSupportedException();
            }
         }
      }

      #endregion Copy/Paste

      #region Selected object deletion

      /// <summary>
      ///     Deletes currently selected object.
      /// </summary>
      private void DeleteSelectedObject()
      {
         // Deletion needs four things: the "Delete" right for the current source prefix, a
         // LantariaTreeView as last entered control, a selected LantariaConfiguratorTreeNode with
         // a non-null ConfiguratorNode, and CanDelete. The user confirms with the node name shown,
         // and only Yes deletes. Any failed condition exits silently.
         if (RoleBasedAuthorizer.IsAuthorized("Delete", ConfigurationSourceHelper.SourcePrefix))
         {
            if (Helper.LastEnteredControl is LantariaTreeView tree)
            {
               if (tree.SelectedNode is LantariaConfiguratorTreeNode
                   {
                      ConfiguratorNode: { } node
                   } nodeToDelete && node.CanDelete)
               {
                  string message = string.Format(Resources.Msg_Delete_Confirmation, node.Name);
                  if (LantariaMessageBox.ShowQuestionYesNo(this, "Delete", message) == DialogResult.Yes)
                  {
                     nodeToDelete.ConfiguratorNode.Delete();
                  }
               }
            }
         }
      }

      #endregion Selected object deletion

      #region Save/Validate Management

      /// <summary>
      ///     Saves the active configuration
      /// </summary>
      /// <param name="sourceProvider">
      ///     source provider to use if it is a save as operation, can be null to do a classic save
      ///     operation
      /// </param>
      private void SaveConfiguration(IConfigurationSourceProvider sourceProvider)
      {
         // A null provider does a plain save; any other does a save-as. The result becomes a title
         // and text. Exceptions become SaveResult.Error with a text chosen by exception type. The
         // message is then shown on the UI thread from a monitored task.
         bool notifyUser = true;
         SaveResult saveResult;
         string messageTitle;
         string messageText;
         try
         {
            if (sourceProvider == null)
               saveResult = _core.SaveConfiguration();
            else
               saveResult = _core.SaveAsConfiguration(sourceProvider);

            messageTitle = Resources.Msg_Title;

            // A SaveResult outside these cases throws ArgumentOutOfRangeException inside the try.
            // The catch below turns it into SaveResult.Error and shows that exception's message.
            switch (saveResult)
            {
               case SaveResult.Success:
                  messageText = Resources.Msg_Saved;
                  break;
               case SaveResult.NoChangeToSave:
                  messageText = Resources.Msg_NoChangeToSave;
                  break;
               case SaveResult.Cancelled:
                  messageText = Resources.Msg_Cancelled;
                  break;
               case SaveResult.Error:
                  messageTitle = Resources.ErrorSaveTitle;
                  messageText = Resources.Msg_Error;
                  break;
               case SaveResult.WrongSourceType:
               case SaveResult.RenamingNotSupported:
               case SaveResult.NotProvidingConfigurationHistory:
               case SaveResult.IgnoredDueToInternalError:
                  // These four results end without a message box. Because notifyUser stays false,
                  // the finally block below that refreshes command state and status infos does not
                  // run either.
                  notifyUser = false;
                  messageTitle = string.Empty;
                  messageText = string.Empty;
                  break;
               default:
                  throw new ArgumentOutOfRangeException();
            }
         }
         catch (Exception ex)
         {
            // Validation and access-rights failures get fixed texts. Any other exception shows its
            // own Message.
            saveResult = SaveResult.Error;
            messageTitle = Resources.ErrorSaveTitle;
            switch (ex)
            {
               case ConfigurationValidationException:
                  messageText = Resources.Msg_ConsistencyCheckOnSave;
                  break;
               case LantariaAccessRightsException:
                  messageText = Resources.ErrorSaveAuthLevelMessage;
                  break;
               default:
                  messageText = ex.Message;
                  break;
            }
         }

         // Invoke blocks the monitored task until the UI thread has shown the box and run the
         // finally block.
         if (notifyUser)
            MonitoredTask.ExecuteTask
               (
                  () =>
                  {
                     Invoke
                     (
                        new System.Action
                        (
                           () =>
                           {
                              try
                              {
                                 switch (saveResult)
                                 {
                                    case SaveResult.Success:
                                       LantariaMessageBox.ShowInformation(this, messageTitle, messageText);
                                       break;
                                    case SaveResult.NoChangeToSave:
                                       LantariaMessageBox.ShowInformation(this, messageTitle, messageText);
                                       break;
                                    case SaveResult.Cancelled:
                                       LantariaMessageBox.ShowWarning(this, messageTitle, messageText);
                                       break;
                                    case SaveResult.Error:
                                       LantariaMessageBox.ShowError(this, messageTitle, messageText);
                                       break;
                                    default:
                                       break;
                                 }
                              }
                              finally
                              {
                                 // Update command states and infos since just save may activate.
                                 UpdateActivateCommandState();
                                 SetConfigurationInfos();
                              }
                           }
                        )
                     );
                  },
                  nameof(MainForm) + " - " + nameof(SaveConfiguration)
               );
      }
      #endregion Save/Validate Management

      #region Authentication

      /// <summary>
      ///     Triggered when the login button is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnLoginExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // A server source puts the dialog in data-interface domain mode with the source
               // prefix. No source or any other kind uses LocalHost mode. The principal built
               // during validation is applied only on OK; Cancel leaves the current principal as
               // it was.
               using (LantariaLoginDialog loginDialog = new LantariaLoginDialog())
               {
                  loginDialog.LoginValidating += OnLoginValidating;
                  ConfigurationSource source = _core.Source;
                  if (source != null && source.SourceType == SourceType.Server)
                     loginDialog.SetDomainMode
                        (DomainMode.DataInterface, ConfigurationSourceHelper.SourcePrefix);
                  else
                     loginDialog.SetDomainMode
                     (
                        DomainMode.LocalHost,
                        null
                     ); // Local Host only or no network => LocalHost Domain Mode.

                  if (loginDialog.ShowDialog(this) == DialogResult.OK)
                  {
                     // Setting Current raises CurrentChanged, which OnPrincipalChanged handles to
                     // re-evaluate commands and status labels.
                     LantariaPrincipal.Current = _validatingPrincipal;
                     AutoLogout.Instance.Enabled = true;
                  }
               }
            }
         );
      }

      /// <summary>
      ///     Triggered by the login dialog validation (internal use).
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnLoginValidating(object sender, LoginEventArgs e)
      {
         // Works on a clone of the current principal, so nothing changes until OnLoginExecuted
         // applies it. The login counts as valid only if there is at least one entry and every
         // non-logout entry validates; logout entries never clear isValid.
         bool isValid = false;
         LantariaPrincipal principal = LantariaPrincipal.Current.Clone();
         _validatingPrincipal = null;

         List<LoginDetails> loginAndPasswordSources = e.LoginDetailsCollection;

         if (loginAndPasswordSources.Count > 0)
         {
            isValid = true;
         }

         List<string> lockingSources = new List<string>();
         // Entries whose source is neither LocalHost nor the current source prefix are skipped.
         // For a matched source, its roles are replaced: the roles under that prefix are removed,
         // then the returned roles are added. For example, with LocalHost valid and the server
         // invalid, isValid ends false and lockingSources holds only the server text.
         foreach (LoginDetails loginSource in loginAndPasswordSources)
         {
            if (loginSource.ValidationSource.Equals("LocalHost"))
            {
               LantariaPrincipal loginPrincipal;
               if (loginSource.IsLogOut)
               {
                  loginPrincipal = LocalHostAccessRightsSupplier.Instance.LogOut();
                  if (loginPrincipal != null)
                  {
                     principal.RemoveRoles("LocalHost");
                     principal.AddRoles(loginPrincipal.Roles);
                  }
               }
               else
               {
                  // Roles are replaced whenever a principal comes back, even when the credentials
                  // were rejected.
                  bool valid = LocalHostAccessRightsSupplier.Instance.ValidateAccess
                     (
                        loginSource.UserName,
                        loginSource.Password,
                        out loginPrincipal
                     );
                  isValid &= valid;
                  if (loginPrincipal != null)
                  {
                     principal.RemoveRoles("LocalHost");
                     principal.AddRoles(loginPrincipal.Roles);
                  }

                  if (!valid) lockingSources.Add(Resources.InvalidLoginSource_LocalHost);
               }
            }
            else if (loginSource.ValidationSource.Equals(GetPrefix(_core.Source)))
            {
               // Reached only for a ServerConfigurationSource whose RightsPrefix is not
               // "LocalHost". GetPrefix returns "LocalHost" for every other source, including
               // null, and that value is caught by the branch above.
               if (loginSource.IsLogOut)
               {
                  LantariaPrincipal loginPrincipal = _core.Source.LogOut();
                  if (loginPrincipal != null)
                  {
                     principal.RemoveRoles(GetPrefix(_core.Source));
                     principal.AddRoles(loginPrincipal.Roles);
                  }
               }
               else
               {
                  bool valid = _core.Source.IsValidLogin
                     (
                        loginSource.UserName,
                        loginSource.Password,
                        out LantariaPrincipal loginPrincipal
                     );
                  isValid &= valid;
                  if (loginPrincipal != null)
                  {
                     principal.RemoveRoles(GetPrefix(_core.Source));
                     principal.AddRoles(loginPrincipal.Roles);
                  }

                  if (!valid) lockingSources.Add(Resources.InvalidLoginSource_Server);
               }
            }
         }
         // Stored even when invalid. OnLoginExecuted applies it only if the dialog closes with OK.
         _validatingPrincipal = principal;

         // Built on every validation. With no failing source, Join yields an empty string inside
         // the formatted message.
         e.InvalidLoginMessage = string.Format
         (
            Resources.Msg_InvalidLoginSource,
            string.Join(" and ", lockingSources)
         ); // validation on local host then validation on server and use both messages.
         e.IsValid = isValid;
      }

      /// <summary>
      /// A null source, like any non-server source, maps to the "LocalHost" prefix.
      /// </summary>
      private string GetPrefix(ConfigurationSource source)
      {
         if (source is ServerConfigurationSource serverConfigurationSource)
            return serverConfigurationSource.RightsPrefix;
         else
            return "LocalHost";
      }

      /// <summary>
      ///     Switches the current principal to the default user level.
      /// </summary>
      private void SwitchToDefaultUserLevel()
      {
         // The default principal needs no inactivity timer, so AutoLogout is switched off.
         // Exceptions are only logged, leaving whatever state was reached.
         try
         {
            LantariaPrincipal.Current = LantariaPrincipal.Default;
            AutoLogout.Instance.Enabled = false;
         }
         catch (Exception ex)
         {
            _logger.Error(ex, "Error when switching to default user level");
         }
      }

      /// <summary>
      ///     Triggered when the user has been inactive for too long.
      /// </summary>
      private void PerformInactivityLogout()
      {
         // Marshals to the UI thread, drops to the default user level, then shows the logout
         // dialog modally. The long description is filled only while a source is open. The status
         // labels are refreshed after the dialog closes.
         ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               SwitchToDefaultUserLevel();
               using (Dialogs.AutoLogoutDialog logoutDialog = new Dialogs.AutoLogoutDialog())
               {
                  logoutDialog.LongDescription = _core.Source != null
                     ? Resources.InactivityLogout_LongDescription_Text
                     : string.Empty;
                  logoutDialog.Text = Resources.Application_Title;
                  logoutDialog.ShowDialog(this);
               }

               DisplayUserLevel();
            }
         );
      }

      /// <summary>
      ///     Triggered when the current principal changed.
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="args">event arguments</param>
      private void OnPrincipalChanged(object sender, EventArgs args)
      {
         // Re-posts itself with BeginInvoke, so a principal change raised on another thread does
         // not block that thread while the UI updates.
         if (InvokeRequired)
         {
            BeginInvoke(new System.Action(() => OnPrincipalChanged(sender, args)));
            return;
         }

         // Command states come first, then the status labels, then the open documents' access
         // rights.
         AdaptApplicationFunctionality();
         DisplayUserLevel();
         DocumentManager.ApplyAccessRights();
      }

      /// <summary>
      ///     Enables or disables the commands according to the current access rights.
      /// </summary>
      private void AdaptApplicationFunctionality()
      {
         // Each command is enabled by its named right for the current source prefix. Commands with
         // their own Update method also need a loaded configuration.
         string prefix = ConfigurationSourceHelper.SourcePrefix;
         _ctxNew.SetEnabled(RoleBasedAuthorizer.IsAuthorized("New", prefix));
         _ctxOpen.SetEnabled(RoleBasedAuthorizer.IsAuthorized("Open", prefix));
         UpdateCloseCommandState();
         UpdateSaveAsCommandState();
         UpdateSaveCommandState();
         UpdateActivateCommandState();
         _ctxExit.SetEnabled(RoleBasedAuthorizer.IsAuthorized("Exit", prefix));
         _ctxCopy.SetEnabled(RoleBasedAuthorizer.IsAuthorized("Copy", prefix));
         _ctxPaste.SetEnabled(RoleBasedAuthorizer.IsAuthorized("Paste", prefix));
         _ctxDelete.SetEnabled(RoleBasedAuthorizer.IsAuthorized("Delete", prefix));
         _ctxHierachicalMode.SetEnabled(RoleBasedAuthorizer.IsAuthorized("HierarchicalMode", prefix));
         _ctxMultiEditMode.SetEnabled(RoleBasedAuthorizer.IsAuthorized("MultiEditMode", prefix));
         // The view panel commands use the layout key constants as their right names.
         _ctxHardwareView.SetEnabled(RoleBasedAuthorizer.IsAuthorized(HARDWARE_VIEW_PANEL_LAYOUT_KEY, prefix));
         _ctxMachineryView.SetEnabled(RoleBasedAuthorizer.IsAuthorized(MACHINERY_VIEW_PANEL_LAYOUT_KEY, prefix));
         _ctxStorageView.SetEnabled(RoleBasedAuthorizer.IsAuthorized(STORAGE_VIEW_PANEL_LAYOUT_KEY, prefix));
         _ctxPropertiesView.SetEnabled(RoleBasedAuthorizer.IsAuthorized("PropertiesView", prefix));
         _ctxConsistencyCheckView.SetEnabled(RoleBasedAuthorizer.IsAuthorized("ConsistencyCheckView", prefix));
         _ctxOptionDialog.SetEnabled(RoleBasedAuthorizer.IsAuthorized("OptionDialog", prefix));
         // Unit Preferences reuses the "OptionDialog" right.
         _ctxUnitPreferencesDialog.SetEnabled(RoleBasedAuthorizer.IsAuthorized("OptionDialog", prefix));
         _ctxContentHelp.SetEnabled(RoleBasedAuthorizer.IsAuthorized("ContentHelp", prefix));
         _ctxAboutDialog.SetEnabled(RoleBasedAuthorizer.IsAuthorized("AboutDialog", prefix));
         UpdateNavigateBackCommandState();
         UpdateNavigateNextCommandState();
         _ctxSticky.SetEnabled(RoleBasedAuthorizer.IsAuthorized("Sticky", prefix));
         _ctxLogin.SetEnabled(RoleBasedAuthorizer.IsAuthorized("Lock", prefix));
         // Recomputes copy, paste and delete from the selected node, overriding the plain right
         // checks set a few lines above. With no selected panel the argument is null, so all three
         // end disabled.
         UpdateCommandStates(_selectedViewPanel?.SelectedNode);
      }

      /// <summary>
      ///     Displays the user levels in the status bar.
      /// </summary>
      private void DisplayUserLevel()
      {
         // With a source open, both the local and the source user levels are shown. Without a
         // source, the source level is shown as "-".
         if (_core.Source != null)
         {
            string sourceUserLevel = AccessRightsUtility.GetUserLevel(GetPrefix(_core.Source));
            m_lblLocalHostUserLevel.Text = Resources.StatusBar_LabelLocalHostUserLevel_Name + " : " +
                                           AccessRightsUtility.GetUserLevel("LocalHost");
            m_lblConfigurationSourceUserLevel.Text =
               Resources.StatusBar_LabelConfigurationSourceUserLevel_Name + " : " + sourceUserLevel;
            return;
         }

         m_lblLocalHostUserLevel.Text = Resources.StatusBar_LabelLocalHostUserLevel_Name + " : " +
                                        AccessRightsUtility.GetUserLevel("LocalHost");
         m_lblConfigurationSourceUserLevel.Text =
            Resources.StatusBar_LabelConfigurationSourceUserLevel_Name + " : -";
      }

      #endregion Authentication
      #region MainFormToolbarsInitialization

      /// <summary>
      ///     Initializes the command contexts.
      /// </summary>
      private void InitializeContexts()
      {
         // The New command gets a drop-down only when alternative types exist. Its first entry
         // creates a standard configuration, followed by one entry per type.
         if (AlternativeConfigurationTypeProvider.Types.Any())
         {
            NCommandContext ctxNewLantariaCfg = NCommandContext.CreateContext
            (
               LocalizationHelper.GetString("MainForm_MnuNewLantariaCfg"),
               -1,
               m_imageList,
               0,
               1
            );
            ctxNewLantariaCfg.Executed += OnNewExecuted;
            _ctxNew.Contexts.Add(ctxNewLantariaCfg);
            foreach (IAlternativeConfigurationType alternativeType in
                     AlternativeConfigurationTypeProvider.Types)
            {
               NCommandContext ctxNewAlternative = NCommandContext.CreateContext
               (
                  alternativeType.Name,
                  -1,
                  m_imageList,
                  0,
                  1
               );
               // The type travels in Tag and is read back by OnNewAlternativeExecuted.
               ctxNewAlternative.Properties.Tag = alternativeType;
               ctxNewAlternative.Executed += OnNewAlternativeExecuted;
               _ctxNew.Contexts.Add(ctxNewAlternative);
            }
         }
      }

      /// <summary>
      ///     Initializes the main menu bar.
      /// </summary>
      private void InitializeMenuBar()
      {
         // Each CreateCommand makes a new command bound to the same context, so commands such as
         // Save appear in the menu and the toolbar yet share their enabled state.
         m_cmdFile.Commands.AddRange
         (
            new[]
            {
               _ctxNew.CreateCommand(),
               _ctxOpen.CreateCommand(),
               _ctxClose.CreateCommand(),
               _ctxSave.CreateCommand(),
               _ctxSaveAs.CreateCommand(),
               _ctxActivate.CreateCommand(),
               _ctxRevert.CreateCommand(),
               _ctxExit.CreateCommand()
            }
         );
         m_cmdEdit.Commands.AddRange
         (
            new[]
            {
               _ctxCopy.CreateCommand(),
               _ctxPaste.CreateCommand(),
               _ctxDelete.CreateCommand()
            }
         );
         // The four view contexts that the Mode setter edits get their only command here.
         m_cmdView.Commands.AddRange
         (
            new[]
            {
               _ctxHierachicalMode.CreateCommand(),
               _ctxMultiEditMode.CreateCommand(),
               _ctxHardwareView.CreateCommand(),
               _ctxMachineryView.CreateCommand(),
               _ctxStorageView.CreateCommand(),
               _ctxPropertiesView.CreateCommand(),
               _ctxConsistencyCheckView.CreateCommand()
            }
         );
         m_cmdTools.Commands.AddRange
         (
            new[]
            {
               _ctxOptionDialog.CreateCommand(),
               _ctxUnitPreferencesDialog.CreateCommand()
            }
         );
         m_cmdHelp.Commands.AddRange
         (
            new[]
            {
               _ctxContentHelp.CreateCommand(),
               _ctxSaveDebugInfo.CreateCommand(),
               _ctxAboutDialog.CreateCommand()
            }
         );
      }

      /// <summary>
      ///     Initializes the tool bars.
      /// </summary>
      private void InitializeToolBars()
      {
         // Standard toolbar buttons. Their enabled state follows the same contexts as the File and
         // Edit menu items.
         m_toolBarStandard.Commands.AddRange
         (
            new[]
            {
               _ctxNew.CreateCommand(),
               _ctxOpen.CreateCommand(),
               _ctxSave.CreateCommand(),
               _ctxActivate.CreateCommand(),
               _ctxCopy.CreateCommand(),
               _ctxPaste.CreateCommand(),
               _ctxDelete.CreateCommand(),
               _ctxLogin.CreateCommand()
            }
         );
         // Navigation toolbar. NavigationManager drives the back and next contexts once OnLoad
         // assigns them.
         m_toolBarNavigation.Commands.AddRange
         (
            new[]
            {
               _ctxNavigateBack.CreateCommand(),
               _ctxNavigateNext.CreateCommand(),
               _ctxSticky.CreateCommand()
            }
         );
      }

      #endregion MainFormToolbarsInitialization

      #region ConfiguratorPanelsInitialization

      /// <summary>
      ///     Initializes the tree view panels.
      /// </summary>
      /// <param name="panels">the panels to initialize</param>
      private void InitializeViewPanels(IEnumerable<ViewPanel> panels)
      {
         // Enter is routed to the selection handler as well, so entering a panel without changing
         // its selection still updates _selectedViewPanel and the copy, paste and delete states.
         foreach (ViewPanel panel in panels)
         {
            panel.SelectedNodeChanged += TreeViewNodeSelectionChanged;
            panel.Enter += TreeViewNodeSelectionChanged;

            panel.CopyCommand = _ctxCopy;
            panel.PasteCommand = _ctxPaste;
            panel.DeleteCommand = _ctxDelete;
         }
      }

      #endregion ConfiguratorPanelsInitialization

      #region Commands Management

      /// <summary>
      ///     Updates the state of all commands
      /// </summary>
      private void UpdateCommandStates()
      {
         // A panel's command is checked only when the panel is visible and docked; floating or
         // DockState.None count as unchecked. For example, a floating hardware panel leaves its
         // command unchecked, so the next click makes ShowHideToolWindow check it and call
         // Display.
         _ctxHierachicalMode.SetChecked(Mode == ConfiguratorMode.Hierarchical);
         _ctxMultiEditMode.SetChecked(Mode == ConfiguratorMode.MultiEditGrid);
         _ctxConsistencyCheckView.SetChecked
         (
            m_pnlConsistencyView.Visible &&
            m_pnlConsistencyView.DockState != DockState.Floating &&
            m_pnlConsistencyView.DockState != DockState.None
         );
         _ctxHardwareView.SetChecked
         (
            m_pnlHardwareView.Visible &&
            m_pnlHardwareView.DockState != DockState.Floating &&
            m_pnlHardwareView.DockState != DockState.None
         );
         _ctxMachineryView.SetChecked
         (
            m_pnlMachineryView.Visible &&
            m_pnlMachineryView.DockState != DockState.Floating &&
            m_pnlMachineryView.DockState != DockState.None
         );
         _ctxStorageView.SetChecked
         (
            m_pnlStorageView.Visible &&
            m_pnlStorageView.DockState != DockState.Floating &&
            m_pnlStorageView.DockState != DockState.None
         );
         _ctxPropertiesView.SetChecked
         (
            m_propertyGridPanel.Visible &&
            m_propertyGridPanel.DockState != DockState.Floating &&
            m_propertyGridPanel.DockState != DockState.None
         );

         // Recomputes the enabled states that depend on the loaded configuration and on rights.
         UpdateCloseCommandState();
         UpdateActivateCommandState();
         UpdateSaveCommandState();
         UpdateSaveAsCommandState();
         UpdateNavigateBackCommandState();
         UpdateNavigateNextCommandState();
         // Save As Server is enabled only for LantariaConfiguration. It is false for alternative types
         // and when no configuration is loaded.
         _ctxSaveAsServer.SetEnabled(_core.Configuration is LantariaConfiguration);
      }

      /// <summary>
      ///     Updates the commands state.
      /// </summary>
      /// <param name="selectedObject">the selected object</param>
      private void UpdateCommandStates(object selectedObject)
      {
         // Each command needs both the selection test and the matching right for the current
         // source prefix.
         string prefix = ConfigurationSourceHelper.SourcePrefix;
         _ctxCopy.SetEnabled(IsCopyEnabled(selectedObject) &&
                             RoleBasedAuthorizer.IsAuthorized("Copy", prefix));
         _ctxPaste.SetEnabled(IsPasteEnabled(selectedObject) &&
                              RoleBasedAuthorizer.IsAuthorized("Paste", prefix));
         _ctxDelete.SetEnabled(IsDeleteEnabled(selectedObject) &&
                               RoleBasedAuthorizer.IsAuthorized("Delete", prefix));
      }

      /// <summary>
      /// Activate and Revert share the "Activate" right and the loaded-configuration requirement.
      /// </summary>
      private void UpdateActivateCommandState()
      {
         UpdateCommandState(_ctxActivate, "Activate");
         UpdateCommandState(_ctxRevert, "Activate");
      }

      private void UpdateSaveCommandState()
      {
         // With no source, a new unsaved configuration can still be saved. In that case canSave is
         // true, and UpdateCommandState then only needs a configuration and the "Save" right.
         bool canSave = _core.Source == null || _core.Source.CanSave;
         UpdateCommandState(_ctxSave, "Save", canSave);
      }

      private void UpdateCloseCommandState()
      {
         UpdateCommandState(_ctxClose, "Close");
      }

      private void UpdateSaveAsCommandState()
      {
         UpdateCommandState(_ctxSaveAs, "SaveAs");
      }

      private void UpdateNavigateBackCommandState()
      {
         UpdateCommandState(_ctxNavigateBack, "NavigateBack");
      }

      private void UpdateNavigateNextCommandState()
      {
         UpdateCommandState(_ctxNavigateNext, "NavigateNext");
      }

      /// <summary>
      ///     Enables a command if a configuration is loaded, the condition holds and the user has the role.
      /// </summary>
      /// <param name="context">the command context</param>
      /// <param name="role">the role to check</param>
      /// <param name="condition">additional condition</param>
      private void UpdateCommandState(NCommandContext context, string role, bool condition = true)
      {
         // All three conditions must hold, so a null configuration disables the command whatever
         // the rights are.
         context.SetEnabled
         (
            condition && _core.Configuration != null &&
            RoleBasedAuthorizer.IsAuthorized(role, ConfigurationSourceHelper.SourcePrefix)
         );
      }

      /// <summary>
      ///     Checks if copy command has to be available or not.
      /// </summary>
      /// <param name="obj">current object selected</param>
      /// <returns>true if copy command has to be enabled</returns>
      private static bool IsCopyEnabled(object obj)
      {
         // The order of the cases matters. A node that also implements IConfiguratorTreeNode is
         // decided by CanCopy before the LantariaTreeNode clipboard check is reached.
         return obj switch
         {
            null => false,
            IConfiguratorTreeNode configuratorNode => configuratorNode.CanCopy,
            LantariaConfiguratorTreeNode node => node.CanCopyToClipboard,
            IClipboardEditable clipboardEditable => clipboardEditable.CanCopyToClipboard,
            _ => false
         };
      }

      /// <summary>
      ///     Checks if paste command has to be available or not.
      /// </summary>
      /// <param name="obj">current object selected</param>
      /// <returns>true if copy paste has to be enabled</returns>
      private static bool IsPasteEnabled(object obj)
      {
         // Configurator tree nodes are asked first. Null matches neither test and returns false.
         if (obj is IConfiguratorTreeNode node)
         {
            return node.CanPaste;
         }

         if (obj is IClipboardEditable editable)
         {
            return editable.CanPasteFromClipboard;
         }
         return false;
      }

      /// <summary>
      ///     Checks if delete has to be available or not.
      /// </summary>
      /// <param name="obj">current object selected</param>
      /// <returns>true if delete has to be enabled</returns>
      private static bool IsDeleteEnabled(object obj)
      {
         // For a tree view, the check recurses on its selected node. A selection that is not a
         // LantariaConfiguratorTreeNode becomes null and yields false.
         return obj switch
         {
            null => false,
            IConfiguratorTreeNode node => node.CanDelete,
            LantariaConfiguratorTreeNode treeNode => treeNode.CanDelete,
            LantariaTreeView view => IsDeleteEnabled(view.SelectedNode as LantariaConfiguratorTreeNode),
            _ => false
         };
      }

      /// <summary>
      ///     Changes the configurator mode and rebuilds the views.
      /// </summary>
      /// <param name="mode">the new mode</param>
      private void ChangeMode(ConfiguratorMode mode)
      {
         // An equal mode does nothing. The layout is saved under the old Mode before it changes,
         // so each mode keeps its own file. The views are rebuilt in the new mode when a
         // configuration is loaded, then the new mode's layout is loaded.
         if (Mode != mode)
         {
            SaveToolWinodwsLayout();
            Mode = mode;
            if (_core.Configuration != null)
            {
               m_hardwareView.View = new ConfiguratorView(ConfigurationView.Hardware, _core.Configuration, Mode);
               IConfiguratorTreeNode[] tree = m_hardwareView.View.Tree;
               // Child add and remove tracking is hooked only when the hardware tree has exactly
               // one root, the same rule OnConfigurationChanged and OnConfigurationChanging use.
               if (tree != null && tree.Length == 1)
               {
                  SubscribeIConfiguratorTreeNodeAddedRemoved(m_hardwareView.View.Tree[0]);
               }

               m_machineryView.View = new ConfiguratorView(ConfigurationView.Machinery, _core.Configuration, Mode);
               m_storageView.View = new ConfiguratorView(ConfigurationView.DataStorage, _core.Configuration, Mode);
            }

            LoadToolWindowsLayout();
         }
      }

      /// <summary>
      ///     Shows or hides a tool window depending on the check state of the command.
      /// </summary>
      /// <param name="panel">the tool window</param>
      /// <param name="e">the command arguments</param>
      private static void ShowHideToolWindow(NDockingPanel panel, CommandContextEventArgs e)
      {
         // Null arguments do nothing. Otherwise the check mark is flipped first and the panel
         // follows it. Showing temporarily allows docking so Display can place the panel, then
         // restores the previous permission.
         if (panel == null || e == null)
         {
            return;
         }

         bool show = !e.Context.GetChecked();
         e.Context.SetChecked(show);
         if (show)
         {
            bool allowDock = panel.Permissions.AllowDock;
            if (!panel.Permissions.AllowDock)
            {
               panel.Permissions.AllowDock = true;
            }

            panel.Display();
            if (panel.Permissions.AllowDock != allowDock)
            {
               panel.Permissions.AllowDock = allowDock;
            }
         }
         else
         {
            panel.Close();
         }
      }

      /// <summary>
      ///     Updates the form title according to the current configuration and source.
      /// </summary>
      private void UpdateFormText()
      {
         // Without a configuration and a source, the bare application title is used. For an
         // XmlFile source, the name is cut to the file name without extension. The source name is
         // appended only when it differs from the configuration name. For example, configuration
         // "Plant" from "Plant.vscfg" shows only the localized source type, but from
         // "Backup.vscfg" it shows "type: Backup".
         string title = Resources.Application_Title;
         if (_core.Configuration != null && _core.Source != null)
         {
            string sourceName = _core.Source.Name ?? string.Empty;
            if (_core.Source.SourceType == SourceType.XmlFile && !string.IsNullOrEmpty(sourceName))
            {
               sourceName = Path.GetFileNameWithoutExtension(sourceName);
            }

            string sourceText = _core.Source.SourceType.ToLocalizedString();
            if (!Equals(_core.Configuration.Name, sourceName))
            {
               sourceText = sourceText + ": " + sourceName;
            }

            string configurationName = string.IsNullOrEmpty(_core.Configuration.Name)
               ? Resources.SaveConfiguration_NoName_Name
               : _core.Configuration.Name;
            title = string.Format(Resources.Application_Title_Format, configurationName, sourceText);
         }

         // Core events can arrive off the UI thread, so the title is set through InvokeIfRequired.
         ControlExtension.InvokeIfRequired(this, () => Text = title);
      }

      /// <summary>
      ///     Updates the configuration revision information shown in the status bar.
      /// </summary>
      private void SetConfigurationInfos()
      {
         // Only HDA and server sources show revisions; every other case hides all four labels.
         // Each call first hides the labels, then shows those that apply.
         if (_core.Source != null &&
             (_core.Source.SourceType == SourceType.HdaFile || _core.Source.SourceType == SourceType.Server))
         {
            ControlExtension.InvokeIfRequired
            (
               this,
               () =>
               {
                  m_lblSplitterBetweenUserLevelAndConfigurationRevision.Visible = false;
                  m_lblSplitterBetweenConfigurationRevisionAndPendingChanges.Visible = false;
                  m_lblPendingChange.Visible = false;
                  m_lblConfigurationRevisionInformation.Visible = false;
                  // For a server source, the label shows the active revision, and the
                  // pending-change label compares the LastModification of the current and active
                  // versions. For example, a current version saved after the last activation shows
                  // pending changes.
                  if (_core.Source.SourceType == SourceType.Server)
                  {
                     LantariaConfigurationVersionInfo currentVersion =
                        _core.Source.GetVersionInfo(ConfigurationStatus.Current);
                     LantariaConfigurationVersionInfo runningVersion =
                        _core.Source.GetVersionInfo(ConfigurationStatus.Active);
                     m_lblConfigurationRevisionInformation.Text =
                        $"{Resources.StatusBar_LabelRuningConfiguration_Name} : R{runningVersion.Revision}";
                     m_lblSplitterBetweenUserLevelAndConfigurationRevision.Visible = true;
                     m_lblConfigurationRevisionInformation.Visible = true;
                     m_lblConfigurationRevisionInformation.ToolTipText =
                        $"{Resources.StatusBar_LabelUpdated_Status} {runningVersion.LastModification.ToLocalTime()}";
                     m_lblSplitterBetweenConfigurationRevisionAndPendingChanges.Visible = true;
                     m_lblPendingChange.Visible = true;
                     if (currentVersion.LastModification == runningVersion.LastModification)
                     {
                        m_lblPendingChange.Text = Resources.StatusBar_NoPendingChanges_Status;
                        m_lblPendingChange.ToolTipText = Resources.StatusBar_NoPendingChangesTooltip_Status;
                        return;
                     }

                     m_lblPendingChange.Text = Resources.StatusBar_PendingChanges_Status;
                     m_lblPendingChange.ToolTipText = Resources.StatusBar_PendingChangesTooltip_Status;
                     return;
                  }

                  // HDA files show only the current revision; the pending-change labels stay
                  // hidden.
                  LantariaConfigurationVersionInfo versionInfo = _core.Source.GetVersionInfo(ConfigurationStatus.Current);
                  m_lblConfigurationRevisionInformation.Text =
                     $"{Resources.StatusBar_ConfigurationRevision_Name} : R{versionInfo.Revision}";
                  m_lblSplitterBetweenUserLevelAndConfigurationRevision.Visible = true;
                  m_lblConfigurationRevisionInformation.Visible = true;
                  m_lblConfigurationRevisionInformation.ToolTipText =
                     $"{Resources.StatusBar_LabelUpdated_Status} {versionInfo.LastModification.ToLocalTime()}";
               }
            );
            return;
         }

         ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               m_lblSplitterBetweenUserLevelAndConfigurationRevision.Visible = false;
               m_lblSplitterBetweenConfigurationRevisionAndPendingChanges.Visible = false;
               m_lblPendingChange.Visible = false;
               m_lblConfigurationRevisionInformation.Visible = false;
            }
         );
      }
      #endregion Commands Management

      #region Tool windows events

      private void OnToolWindowClosed(object sender, PanelEventArgs e)
      {
         // Closing a tool window recomputes the whole command state, chiefly the View menu check
         // marks.
         UpdateCommandStates();
      }

      private void OnToolTabbedPanelVisibleChanged(object sender, EventArgs e)
      {
         UpdateCommandStates();
      }

      private void TreeViewNodeSelectionChanged(object sender, EventArgs e)
      {
         // If the sender is not a ViewPanel, the field becomes null and the copy, paste and delete
         // states are left as they were.
         _selectedViewPanel = sender as ViewPanel;
         if (_selectedViewPanel != null)
         {
            UpdateCommandStates(_selectedViewPanel.SelectedNode);
         }
      }

      private void OnStickyChanged(object sender, EventArgs args)
      {
         // Once the active node is sticky, the Sticky command is disabled. OnStickyExecuted only
         // sets stickiness to true.
         _ctxSticky.SetEnabled(!DocumentManager.IsActiveNodeSticky);
      }

      #endregion Tool windows events

      #region ConfiguratorMainMenuButtons Callback

      /// <summary>
      ///     Triggered when the new command is executed
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnNewExecuted(object sender, CommandContextEventArgs e)
      {
         // A null type asks the core for a standard configuration.
         Execute(() => { _core.CreateNewConfiguration(null); });
      }

      /// <summary>
      ///     Triggered when a new alternative type is created.
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="e">event parameter</param>
      private void OnNewAlternativeExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // A Tag that is not an IAlternativeConfigurationType becomes null, which gives the
               // same result as OnNewExecuted.
               _core.CreateNewConfiguration(e.Context.Properties.Tag as IAlternativeConfigurationType);
            }
         );
      }

      /// <summary>
      ///     Triggered when the open button is executed
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnOpenExecuted(object sender, CommandContextEventArgs e)
      {
         // Clicking the Open button itself behaves like Open File.
         OnOpenFileExecuted(sender, e);
      }
      
      /// <summary>
      ///     Triggered when the open file process is requested.
      /// </summary>
      /// <param name="sender">sender</param>
      /// <param name="e">event paremeters</param>
      private void OnOpenFileExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // The core calls back into IFileConfigurationSourceUI.GetFileNameToOpen on this
               // form to pick the file.
               _core.OpenConfiguration(new FileConfigurationSourceProvider(this));
            }
         );
      }

      /// <summary>
      ///     Triggered when the open server process is requested.
      /// </summary>
      /// <param name="sender">sender</param>
      /// <param name="e">event paremeters</param>
      private void OnOpenServerExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // The server provider calls back IServerConfigurationSourceUI.GetServerToOpen,
               // which shows the data-interface wizard.
               _core.OpenConfiguration(new ServerConfigurationSourceProvider(this));
            }
         );
      }

      /// <summary>
      ///     Triggered when the open device process is requested.
      /// </summary>
      /// <param name="sender">sender</param>
      /// <param name="e">event paremeters</param>
      private void OnOpenDeviceExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               _core.OpenConfiguration(new DeviceConfigurationSourceProvider(this));
            }
         );
      }

      /// <summary>
      ///     Triggered when the open HDA file process is requested.
      /// </summary>
      /// <param name="sender">sender</param>
      /// <param name="e">event paremeters</param>
      private void OnOpenHdaFileExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // The HDA provider calls back IHdaFileConfigurationSourceUI.GetFileNameToOpen.
               _core.OpenConfiguration(new HdaFileConfigurationSourceProvider(this));
            }
         );
      }

      /// <summary>
      ///     Triggered when the save button is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnSaveExecuted(object sender, CommandContextEventArgs e)
      {
         // A plain save runs with a progress window. The null provider tells SaveConfiguration to
         // call _core.SaveConfiguration.
         ExecuteAsync
         (
            Resources.Msg_SavingProgress,
            Resources.Msg_SavingProgress_Title,
            () =>
            {
               try
               {
                  SaveConfiguration(null);
               }
               catch (LantariaAccessRightsException)
               {
                  // Here handling exceptions for source types where we do not check rights in advance (internal library management issue).
                  ControlExtension.InvokeIfRequired
                  (
                     this,
                     () =>
                     {
                        LantariaMessageBox.ShowError
                        (
                           this,
                           Resources.ErrorSaveTitle,
                           Resources.ErrorSaveAuthLevelMessage
                        );
                     }
                  );
               }
            }
         );
      }

      /// <summary>
      ///     Triggered when the save as button is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnSaveAsExecuted(object sender, CommandContextEventArgs e)
      {
         // Clicking Save As itself saves to a file.
         OnSaveAsFileExecuted(sender, e);
      }
      
      /// <summary>
      ///     Triggered when the save as file is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnSaveAsFileExecuted(object sender, CommandContextEventArgs e)
      {
         // The file provider asks GetFileNameToSave for the target, with a filter chosen by
         // configuration type.
         ExecuteAsync
         (
            Resources.Msg_SavingProgress,
            Resources.Msg_SavingProgress_Title,
            () => SaveConfiguration(new FileConfigurationSourceProvider(this))
         );
      }

      /// <summary>
      ///     Triggered when the save as server is clicked
      /// </summary>
      private void OnSaveAsServerExecuted(object sender, CommandContextEventArgs e)
      {
         // Called directly on the invoking thread, without ExecuteAsync and its progress window.
         SaveConfiguration(new ServerConfigurationSourceProvider(this));
      }

      /// <summary>
      ///     Triggered when the activate button is clicked.
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="e">event params</param>
      private void OnActivateExecuted(object sender, CommandContextEventArgs e)
      {
         // Asks for confirmation on the UI thread. The answer is stored by the marshalled lambda
         // and read afterwards, so this depends on InvokeIfRequired waiting for the lambda to
         // finish. Any answer other than Yes ends the operation silently.
         ExecuteAsync
         (
            Resources.Msg_ActivationProgress,
            Resources.Msg_ActivationProgress_Title,
            () =>
            {
               try
               {
                  System.Windows.Forms.DialogResult result = DialogResult.No;

                  ControlExtension.InvokeIfRequired
                  (
                     this,
                     () => result = LantariaMessageBox.ShowWarningYesNo
                     (
                        this,
                        Resources.ApplyChangesToActiveConfiguration_Title,
                        Resources.ApplyChangesToActiveConfiguration
                     )
                  );

                  if (result == DialogResult.Yes)
                  {
                     // Without activable elements, only a warning is shown and nothing is
                     // activated.
                     if (_core.HasActivableElements)
                     {
                        bool? activated = _core.ActivateConfiguration();
                        if (activated is true)
                        {
                           ControlExtension.InvokeIfRequired
                           (
                              this,
                              () =>
                              {
                                 LantariaMessageBox.ShowInformation
                                 (
                                    this,
                                    Resources.Application_Title,
                                    Resources.Msg_Activated
                                 );
                              }
                           );
                        }

                        // Refreshes the revision labels whatever ActivateConfiguration returned,
                        // including false or null.
                        SetConfigurationInfos();
                     }
                     else
                     {
                        ControlExtension.InvokeIfRequired
                        (
                           this,
                           () =>
                           {
                              LantariaMessageBox.ShowWarning
                              (
                                 this,
                                 Resources.Application_Title,
                                 Resources.Msg_NoActivableElements
                              );
                           }
                        );
                     }
                  }
               }
               catch (LantariaAccessRightsException)
               {
                  // Rights and validation failures get their own error boxes. Any other exception
                  // is left to the AsyncOperationExecutor.
                  ControlExtension.InvokeIfRequired
                  (
                     this,
                     () =>
                     {
                        LantariaMessageBox.ShowError
                        (
                           this,
                           Resources.ErrorActivateTitle,
                           Resources.ErrorActivateAuthLevelMessage
                        );
                     }
                  );
               }
               catch (ConfigurationValidationException)
               {
                  ControlExtension.InvokeIfRequired
                  (
                     this,
                     () =>
                     {
                        LantariaMessageBox.ShowError
                        (
                           this,
                           Text,
                           Resources.Msg_ConsistencyCheckErrorsOnActivate
                        );
                     }
                  );
               }
            }
         );
      }

      /// <summary>
      ///     Triggered when the revert command is clicked.
      /// </summary>
      /// <param name="sender">sender</param>
      /// <param name="e">event parameters</param>
      private void OnRevertExecuted(object sender, CommandContextEventArgs e)
      {
         // Sources without configuration history, or no source at all, get the same error box as
         // the core's reverting event, shown directly.
         if (_core.Source == null || !_core.Source.ProvidesConfigurationHistory)
         {
            OnCoreConfigurationRevertingNotProvidingConfigurationHistory(_core, EventArgs.Empty);
            return;
         }

         ExecuteAsync
         (
            Resources.Msg_RevertingProgress,
            Resources.Msg_RevertingProgress_Title,
            () =>
            {
               try
               {
                  // The confirmation names the active revision and its modification time. Only Yes
                  // reverts, and the status labels are refreshed afterwards.
                  LantariaConfigurationVersionInfo versionInfo = _core.Source.GetVersionInfo
                     (ConfigurationStatus.Active);
                  System.Windows.Forms.DialogResult result = DialogResult.No;

                  ControlExtension.InvokeIfRequired
                  (
                     this,
                     () => result = LantariaMessageBox.ShowWarningYesNo
                     (
                        this,
                        Resources.RevertToActiveConfiguration_Title,
                        string.Format
                        (
                           Resources.RevertToActiveConfiguration,
                           versionInfo.Revision,
                           versionInfo.LastModification
                        )
                     )
                  );

                  if (result == DialogResult.Yes)
                  {
                     _core.RevertCurrentConfiguration();
                     SetConfigurationInfos();
                  }
               }
               catch (LantariaAccessRightsException)
               {
                  ControlExtension.InvokeIfRequired
                  (
                     this,
                     () =>
                     {
                        LantariaMessageBox.ShowError
                        (
                           this,
                           Resources.ErrorRevertingTitle,
                           Resources.ErrorRevertingAuthLevelMessage
                        );
                     }
                  );
               }
            }
         );
      }

      /// <summary>
      ///     Triggered when the close button is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnCloseExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // The result is ignored, and unlike OnClosing the dock layout is not saved.
               _core.CloseConfiguration(true, false);
            }
         );
      }

      /// <summary>
      ///     Triggered when the exit button is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnExitExecuted(object sender, CommandContextEventArgs e)
      {
         // Calling Close goes through OnClosing, so unsaved changes are handled there.
         Execute(Close);
      }

      /// <summary>
      ///     Triggered when the copy command is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnCopyExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(CopyActiveObjectToClipboard);
      }

      /// <summary>
      ///     Triggered when the paste command is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnPasteExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(PasteObjectFromClipboard);
      }

      /// <summary>
      ///     Triggered when the delete command is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnDeleteExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(DeleteSelectedObject);
      }

      /// <summary>
      ///     Triggered when consistency check has to be run.
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="e">the event arguments</param>
      private void OnRunConsistencyCheck(object sender, EventArgs e)
      {
         // The core's validation raises ConfigurationValidating and ConfigurationValidated, which
         // flush the UI edits and fill the consistency view.
         Execute(() => { _core.ValidateConfiguration(); });
      }

      /// <summary>
      ///     Triggered when the hierarchical mode is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnHierarchicalModeExecuted(object sender, CommandContextEventArgs e)
      {
         // ChangeMode saves the current layout and rebuilds the views only when the mode actually
         // changes.
         Execute(() => ChangeMode(ConfiguratorMode.Hierarchical));
      }

      /// <summary>
      ///     Triggered when the multi-edit mode is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnMultiEditModeExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(() => ChangeMode(ConfiguratorMode.MultiEditGrid));
      }

      /// <summary>
      ///     Triggered when the hardware view is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnHardwareViewExecuted(object sender, CommandContextEventArgs e)
      {
         // The event arguments carry the context whose check mark ShowHideToolWindow flips.
         Execute(() => ShowHideToolWindow(m_pnlHardwareView, e));
      }

      /// <summary>
      ///     Triggered when the machinery view is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnMachineryViewExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(() => ShowHideToolWindow(m_pnlMachineryView, e));
      }

      /// <summary>
      ///     Triggered when the storage view is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnStorageViewExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(() => ShowHideToolWindow(m_pnlStorageView, e));
      }
      
      private void OnPropertiesViewExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(() => ShowHideToolWindow(m_propertyGridPanel, e));
      }

      /// <summary>
      ///     Triggered when the consistency check view is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnConsistencyCheckViewExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(() => ShowHideToolWindow(m_pnlConsistencyView, e));
      }

      /// <summary>
      ///     Triggered when the navigate back command is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnNavigateBackExecuted(object sender, CommandContextEventArgs e)
      {
         // Back and forward history live in NavigationManager, which uses the contexts given to it
         // in OnLoad.
         Execute(NavigationManager.NavigateBack);
      }

      /// <summary>
      ///     Triggered when the navigate next command is clicked
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnNavigateNextExecuted(object sender, CommandContextEventArgs e)
      {
         Execute(NavigationManager.NavigateForward);
      }

      private void OnStickyExecuted(object sender, CommandContextEventArgs e)
      {
         // There is no command that clears stickiness here. OnStickyChanged disables the command
         // once it is set.
         Execute(() => { DocumentManager.IsActiveNodeSticky = true; });
      }

      /// <summary>
      ///     Triggered when the options is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnOptionDialogExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // The modal dialog is disposed as soon as it closes.
               using (SettingsDialog optionMenu = new SettingsDialog())
               {
                  optionMenu.ShowDialog(this);
               }
            }
         );
      }

      /// <summary>
      ///     Triggered when the unit preferences is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnUnitPreferencesDialogExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               using (UnitPreferencesDialog unitList = new UnitPreferencesDialog(true))
               {
                  unitList.ShowDialog(this);
               }
            }
         );
      }

      /// <summary>
      ///     Triggered when F1 is pressed for contextual help
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnContentHelpExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // The help file path comes from LantariaEnvironment's special-file lookup.
               Utility.LantariaHelp.HandleOnHelpActionAsked
               (
                  new HelpAction
                  {
                     FilePath = LantariaEnvironment.Instance.GetFilePath(LantariaEnvironment.SpecialFile.HelpFile)
                  }
               );
            }
         );
      }

      /// <summary>
      ///     Triggered when the save debug info option is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnSaveDebugInfoExecuted(object sender, CommandContextEventArgs e)
      {
         // Called directly, so exceptions from it do not pass through Helper.Execute.
         SaveDebugInfo.Save(this);
      }

      /// <summary>
      ///     Triggered when the about dialog is selected
      /// </summary>
      /// <param name="sender">sender of the event</param>
      /// <param name="e">event arguments</param>
      private void OnAboutDialogExecuted(object sender, CommandContextEventArgs e)
      {
         Execute
         (
            () =>
            {
               // The about box is shown modally without an explicit owner.
               using (Old.AboutBox aboutApp = new Old.AboutBox(true))
               {
                  aboutApp.Update(Resources.AboutBox_ApplicationName);
                  aboutApp.ShowDialog();
               }
            }
         );
      }
      
      #endregion ConfiguratorMainMenuButtons Callback
      #region ConfiguratorCore Events Management

      /// <summary>
      ///     Triggered when the shown configuration changes
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">the event arguments</param>
      private void OnConfigurationChanging(ConfiguratorCore sender, EventArgs args)
      {
         // Removes everything tied to the old configuration before the core replaces it:
         // navigation, documents, consistency results, factory caches, the property grid, the
         // three views and bindings. The title and the change flag are reset too.
         ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               using (new WaitCursor(this))
               {
                  NavigationManager.Clear();
                  DocumentManager.Clear();
                  m_consistencyView?.SetResults(new ValidationResultCollection());

                  ConfiguratorTreeFactory.Clear();
                  ConfiguratorGraphFactory.Clear();
                  m_propertiesView?.Clear();
                  if (m_hardwareView != null)
                  {
                     // The hardware subscriptions are removed while the tree is still reachable
                     // through View. Clearing View first would leave no path to those nodes.
                     if (m_hardwareView.View?.Tree != null && m_hardwareView.View.Tree.Length == 1)
                     {
                        UnsubscribeIConfiguratorTreeNodeAddedRemoved(m_hardwareView.View.Tree[0]);
                     }
                     m_hardwareView.View = null;
                  }
                  if (m_machineryView != null)
                  {
                     m_machineryView.View = null;
                  }
                  if (m_storageView != null)
                  {
                     m_storageView.View = null;
                  }
                  Lantaria.Controls.Binding.Binder.Clear();

                  UpdateFormText();
                  Helper.HasChanges = false;
                  Refresh();
               }
            }
         );
      }

      /// <summary>
      ///     Triggered when the shown configuration changed
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">the event arguments</param>
      private void OnConfigurationChanged(ConfiguratorCore sender, EventArgs args)
      {
         // With a new configuration, builds the three views in the current Mode. If the
         // configuration became null, the views stay null from OnConfigurationChanging, and only
         // the labels, title and commands are refreshed.
         ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               using (new WaitCursor(this))
               {
                  if (_core.Configuration != null)
                  {
                     // Activation-state notifications are switched off while the trees are built
                     // and switched back on once all three views exist.
                     ConfiguratorTreeNode.MustNotifyActivationStateChanged = false;
                     m_hardwareView.View = new ConfiguratorView
                     (
                        ConfigurationView.Hardware,
                        _core.Configuration,
                        Mode
                     );

                     var tree = m_hardwareView.View.Tree;
                     if (tree != null && tree.Length == 1)
                     {
                        SubscribeIConfiguratorTreeNodeAddedRemoved(m_hardwareView.View.Tree[0]);
                     }
                     m_machineryView.View = new ConfiguratorView(
                        ConfigurationView.Machinery,
                        _core.Configuration,
                        Mode);
                     m_storageView.View = new ConfiguratorView(
                        ConfigurationView.DataStorage,
                        _core.Configuration,
                        Mode);
                     ConfiguratorTreeNode.MustNotifyActivationStateChanged = true;
                     DisplayUserLevel();
                  }
                  SetConfigurationInfos();
                  UpdateFormText();
                  Helper.HasChanges = false;
                  UpdateCommandStates();
               }
            }
         );
      }
      
      /// <summary>
      ///     Triggered when a child node is added to a configurator tree node.
      /// </summary>
      /// <param name="sender">object that sent the event, could be anything</param>
      /// <param name="e">event arguments</param>
      private void OnTreeNodeChildAdded(object sender, EventArgs<IConfiguratorTreeNode> e)
      {
         // Hooks the whole new subtree so later additions under it are also seen, then
         // re-evaluates Activate.
         SubscribeIConfiguratorTreeNodeAddedRemoved(e.Data);
         UpdateActivateCommandState();
      }

      private void OnTreeNodeChildRemoved(object sender, EventArgs<IConfiguratorTreeNode> e)
      {
         UnsubscribeIConfiguratorTreeNodeAddedRemoved(e.Data);
         UpdateActivateCommandState();
      }


      /// <summary>
      ///     Subscribes to the events IConfiguratorTreeNode.ChildAdded and ChildRemoved for a node and all of its children recursively.
      /// </summary>
      /// <param name="treeNode">node and children for which we subscribe.</param>
      private void SubscribeIConfiguratorTreeNodeAddedRemoved(IConfiguratorTreeNode treeNode)
      {
         // Recurses over the whole subtree and ignores null. For example, a root with two children
         // of three nodes each subscribes nine nodes.
         if (treeNode != null)
         {
            treeNode.ChildAdded += OnTreeNodeChildAdded;
            treeNode.ChildRemoved += OnTreeNodeChildRemoved;
            _logger.Trace($"Subscribed to child added/removed events for node {treeNode.Name}");
            foreach (IConfiguratorTreeNode childNode in treeNode.Children)
            {
               SubscribeIConfiguratorTreeNodeAddedRemoved(childNode);
            }
         }
      }

      /// <summary>
      ///     Unsubscribes from the events IConfiguratorTreeNode.ChildAdded and ChildRemoved for a node and all of its children recursively.
      /// </summary>
      /// <param name="treeNode">node and children for which we unsubscribe.</param>
      private void UnsubscribeIConfiguratorTreeNodeAddedRemoved(IConfiguratorTreeNode treeNode)
      {
         // Mirrors the subscription walk, so a removed subtree stops reporting to this form.
         if (treeNode != null)
         {
            treeNode.ChildAdded -= OnTreeNodeChildAdded;
            treeNode.ChildRemoved -= OnTreeNodeChildRemoved;
            _logger.Trace($"Unsubscribed to child added/removed events for node {treeNode.Name}");
            foreach (IConfiguratorTreeNode childNode in treeNode.Children)
            {
               UnsubscribeIConfiguratorTreeNodeAddedRemoved(childNode);
            }
         }
      }

      /// <summary>
      ///     Triggered when the configuration is in validation process
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">the event arguments</param>
      private void OnConfigurationValidating(ConfiguratorCore sender, EventArgs args)
      {
         // Before the core validates, each container control's active control is validated, so
         // values still being edited are checked first.
         ControlExtension.InvokeIfRequired(this, () => { ValidateChildren(this); });
      }

      private static void ValidateChildren(Control parent)
      {
         // Recurses into every control, not only containers, so nested containers anywhere in the
         // form are reached.
         foreach (Control child in parent.Controls)
         {
            (child as ContainerControl)?.Validate(false);
            ValidateChildren(child);
         }
      }

      /// <summary>
      ///     Triggered when the configuration is validated.
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">validation arguments</param>
      private void OnConfigurationValidated(ConfiguratorCore sender, ValidationEventArgs args)
      {
         ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               // Results are always replaced. The panel is shown only when levels are forced, and
               // each forced level's filter is switched on. An unknown level throws
               // NotSupportedException after the earlier levels were applied.
               m_consistencyView.SetResults(args.Results);
               if (args.ForcedShownLevels.Length != 0)
               {
                  m_pnlConsistencyView.Display();
                  foreach (ValidationResultLevel level in args.ForcedShownLevels)
                  {
                     switch (level)
                     {
                        case ValidationResultLevel.SavingError:
                           m_consistencyView.ShowSavingErrors = true;
                           break;
                        case ValidationResultLevel.ActivationError:
                           m_consistencyView.ShowActivationErrors = true;
                           break;
                        case ValidationResultLevel.Warning:
                           m_consistencyView.ShowWarnings = true;
                           break;
                        default:
                           throw new NotSupportedException();
                     }
                  }
               }
            }
         );
      }

      /// <summary>
      ///     Triggered when the configuration source is changed
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">the event arguments</param>
      private void OnConfigurationSourceChanged(ConfiguratorCore sender, EventArgs args)
      {
         // A source change only affects the title. Revision labels are refreshed on configuration
         // change instead.
         UpdateFormText();
      }

      /// <summary>
      ///     Trigged when the configuration save error occurs during close
      /// </summary>
      /// <param name="sender">sender of the event.</param>
      /// <param name="args">arguments of the event.</param>
      private void OnConfigurationSaveError(ConfiguratorCore sender, EventArgs args)
      {
         // The box's owner is this form's Owner, not the form itself.
         ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               LantariaMessageBox.ShowError
               (
                  Owner,
                  Resources.Msg_ConfigurationSaveError_Title,
                  Resources.Msg_ConfigurationSaveError_Text
               );
            }
         );
      }

      /// <summary>
      ///     Trigged when the configuration activation error occurs if user has chosen cancel
      ///     on a restarting solution message box asking.
      /// </summary>
      /// <param name="sender">sender of the event.</param>
      /// <param name="args">arguments of the event.</param>
      private void OnConfigurationActivationError(ConfiguratorCore sender, EventArgs args)
      {
         ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               LantariaMessageBox.ShowError
               (
                  Owner,
                  Resources.Msg_ConfigurationActivationError_Title,
                  Resources.Msg_ConfigurationActivationError_Text
               );
            }
         );
      }

      /// <summary>
      /// At most one connection-lost dialog exists at a time. The field is null whenever none is
      /// showing.
      /// </summary>
      private SingleOperationMarqueeProgressDialog _connectionLostProcessDialog;

      private void OnConnectionLostProcessDialogClosing(object sender, FormClosingEventArgs e)
      {
         // When the user closes the dialog, the configuration is closed, with a file provider
         // passed to the core. The dialog stays open unless that close returns true. With no
         // configuration, it closes freely.
         if (_core.Configuration != null)
         {
            bool? result = _core.CloseConfiguration(true, true, new FileConfigurationSourceProvider(this));
            e.Cancel = !(result.HasValue && result.Value);
         }
      }

      private void OnConnectionLostProcessDialogClosed(object sender, FormClosedEventArgs e)
      {
         // Clearing the field lets the next connection loss show a new dialog.
         _connectionLostProcessDialog = null;
      }

      /// <summary>
      /// A Read-level user, or a call with Data false, gets the read-mode prompt. There Yes maps to
      /// No and any other answer to Cancel. For example, a Read user answering Yes returns No, so
      /// the core is told not to save. Other users get the save prompt, and a Yes is turned into
      /// Cancel when validation finds errors that block saving.
      /// </summary>
      private void OnHasToSaveConfiguration(ConfiguratorCore sender, YesNoCancelEventArgs<bool> args)
      {
         args.Response = ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               string userLevel = AccessRightsUtility.GetUserLevel(GetPrefix(_core.Source));

               if (args.Data)
               {
                  if (userLevel != LantariaAccessRightsDefinitions.LantariaDefaultUser.Read.ToString())
                  {
                     YesNoCancel askSaveChangesResult = LantariaMessageBox.ShowWarningYesNoCancel
                        (this, Resources.Msg_SaveChanges).ToYesNoCancel();
                     if (askSaveChangesResult == YesNoCancel.Yes)
                     {
                        if (_core.Configuration.Validate().ContainsBlockingErrorForSaving())
                        {
                           LantariaMessageBox.ShowWarning(this, Resources.Msg_NotPossibleToSaveConfiguration);
                           return YesNoCancel.Cancel;
                        }
                     }

                     return askSaveChangesResult;
                  }
               }

               YesNoCancel readModeResult = LantariaMessageBox.ShowWarningYesNoCancel
                  (this, Resources.Msg_ReadModeSaveChanges).ToYesNoCancel();
               if (readModeResult != YesNoCancel.Yes)
               {
                  return YesNoCancel.Cancel;
               }

               return YesNoCancel.No;
            }
         );
      }

      /// <summary>
      ///     Triggered when the configuration could be activated, but has some warnings.
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">the event arguments</param>
      private void OnHasToActivateEvenWithWarnings(ConfiguratorCore sender, YesNoCancelEventArgs args)
      {
         // The Yes/No answer is converted to YesNoCancel for the core.
         args.Response =
            ControlExtension.InvokeIfRequired
            (
               this,
               () => LantariaMessageBox.ShowWarningYesNo
                     (this, this.Text, Resources.Msg_ConsistencyCheckWarningsOnActivate).ToYesNoCancel()
            );
      }

      /// <summary>
      ///     Occurs when we are trying to activate a source that is not by nature.
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">the event arguments</param>
      private void OnHasToActivateNotActivatableSource(ConfiguratorCore sender, YesNoCancelEventArgs args)
      {
         // Lets the user confirm activating a source of a kind that cannot be activated.
         args.Response =
            ControlExtension.InvokeIfRequired
            (
               this,
               () => LantariaMessageBox.ShowQuestionYesNo
                        (
                           this,
                           Resources.Title_ConfirmActivateNotActivatableSource,
                           Resources.Msg_ConfirmActivateNotActivatableSource
                        )
                     .ToYesNoCancel()
            );
      }

      private void OnCoreConfigurationRevertingNotProvidingConfigurationHistory(ConfiguratorCore sender,
         EventArgs args)
      {
         // Also called directly by OnRevertExecuted when the source has no history.
         ControlExtension.InvokeIfRequired
         (
            this,
            () => LantariaMessageBox.ShowError
            (
               this,
               Resources.Title_CannotRevertOnSource,
               Resources.Msg_CannotRevertOnSource
            )
         );
      }
      #endregion ConfiguratorCore Events Management
      #region ConfigurationSource Events Management

      /// <summary>
      ///     Triggered when the connection to the configuration source has been lost
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">the event arguments</param>
      private void OnConfigurationSourceConnectionLost(ConfiguratorCore sender, EventArgs args)
      {
         // Only Server and Device sources react, and only when no dialog is already open, so
         // repeated losses are ignored. The user level drops to default and the modal dialog is
         // shown through BeginInvokeInMainThread.
         bool showProgressDialog = _connectionLostProcessDialog == null &&
                                   _core.Source is
                                   { SourceType: SourceType.Server or SourceType.Device };
         if (showProgressDialog)
         {
            // show progress dialog
            _connectionLostProcessDialog = new SingleOperationMarqueeProgressDialog(TimeSpan.Zero)
            {
               Text = Resources.ConnectionLostDialog_Title,
               OperationText = Resources.ConnectionLostDialog_Message,
               CanClose = true
            };

            // These handlers are removed again in OnConfigurationSourceConnectionRecovered before
            // the dialog is closed.
            _connectionLostProcessDialog.FormClosing += OnConnectionLostProcessDialogClosing;
            _connectionLostProcessDialog.FormClosed += OnConnectionLostProcessDialogClosed;

            ControlExtension.BeginInvokeInMainThread(
               this,
               () =>
               {
                  SwitchToDefaultUserLevel();
                  DisplayUserLevel();
                  _connectionLostProcessDialog.ShowDialog(this);
               });
         }
      }

      /// <summary>
      ///     Triggered when the connection to the configuration source has been re-established.
      /// </summary>
      /// <param name="sender">sender object</param>
      /// <param name="args">event arguments</param>
      private void OnConfigurationSourceConnectionRecovered(ConfiguratorCore sender, EventArgs args)
      {
         // The closing handlers are removed before Close, so a recovery closes the dialog without
         // triggering CloseConfiguration. The field is cleared here because FormClosed is no
         // longer subscribed.
         if (_connectionLostProcessDialog != null)
         {
            _connectionLostProcessDialog.FormClosing -= OnConnectionLostProcessDialogClosing;
            _connectionLostProcessDialog.FormClosed -= OnConnectionLostProcessDialogClosed;

            ControlExtension.InvokeIfRequired(this, () => { _connectionLostProcessDialog.Close(); });
            _connectionLostProcessDialog = null;
         }
      }

      /// <summary>
      ///     Triggered when the configuration has been changed somehow.
      /// </summary>
      /// <param name="sender">the sender</param>
      /// <param name="args">the event arguments</param>
      private void OnShowConfigurationChanged(ConfiguratorCore sender, EventArgs args)
      {
         // Informs the user that the core detected a change to the configuration.
         ControlExtension.InvokeIfRequired
         (
            this,
            () => LantariaMessageBox.ShowInformation(this, Text, Resources.Msg_ConfigurationChanged)
         );
      }

      #endregion ConfigurationSource Events Management
      #region IFileConfigurationSourceUI Implementation

      /// <summary>
      ///     Gets the file name of the configuration source to open.
      /// </summary>
      /// <returns>
      ///     the configuration source to open, or null if the action was cancelled.
      /// </returns>
      string IFileConfigurationSourceUI.GetFileNameToOpen()
      {
         // The first filter lists "*.vscfg" plus every alternative extension. For example, one
         // type with extension "abc" gives "*.vscfg;*.abc", and with no types the list ends in
         // "*.vscfg;". Then come the server filter, each type's own filter and All files. The
         // HashSet drops duplicate filter strings.
         string allExtensions = "*.vscfg;" + string.Join(";", AlternativeConfigurationTypeProvider.Types
                                     .Select(t => "*." + t.FileDialogDefaultExt).ToArray());
         string lantariaConfigurationFileFilter = $"{Resources.Filter_ConfigurationFiles}  ({allExtensions})|{allExtensions}";
         var filters = new HashSet<string>{lantariaConfigurationFileFilter, _lantariaServerConfigurationFileFilter};
         AlternativeConfigurationTypeProvider.Types.ForEach
         (
            t => filters.Add(t.FileDialogFilter)
         );
         filters.Add(Resources.Filter_AllFiles + " (*.*)|*.*");
         OpenFileDialog dialog = new OpenFileDialog
         {
            DefaultExt = lantariaConfigurationFileFilter,
            Filter = string.Join("|", filters.ToArray())
         };
         // The dialog is shown on the UI thread. Cancel returns null.
         return ControlExtension.InvokeIfRequired
         (
            this,
            () => dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null
         );
      }

      /// <summary>
      ///     Asks the user if he has to back the corrupted file before save.
      /// </summary>
      /// <returns>the user's response</returns>
      YesNoCancel IFileConfigurationSourceUI.HasToBackupCorruptedFile()
      {
         return ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               // The default cursor is shown during the prompt, and the previous cursor is
               // restored in finally even if the box throws.
               Cursor currentCursor = Cursor.Current;
               Cursor.Current = Cursors.Default;
               try
               {
                  return LantariaMessageBox.ShowQuestionYesNoCancel
                           (
                              this,
                              "Errors correction",
                              Resources.Backup_AskIfBackupCurrentFileThatContainsErrors
                           )
                        .ToYesNoCancel();
               }
               finally
               {
                  Cursor.Current = currentCursor;
               }
            }
         );
      }

      /// <summary>
      ///     Asks the user if he has to back the old version file before save as the current version.
      /// </summary>
      /// <returns>the user's response</returns>
      YesNoCancel IFileConfigurationSourceUI.HasToBackupOldVersionFile()
      {
         return ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               Cursor currentCursor = Cursor.Current;
               Cursor.Current = Cursors.Default;
               try
               {
                  return LantariaMessageBox.ShowQuestionYesNoCancel
                           (
                              this,
                              "Version upgrade",
                              Resources.Backup_AskIfBackupCurrentFileThatIsAnOldVersion
                           )
                        .ToYesNoCancel();
               }
               finally
               {
                  Cursor.Current = currentCursor;
               }
            }
         );
      }

      /// <summary>
      ///     Informs the user that the configuration file has been created with a more recent version of the configurator.
      /// </summary>
      /// <returns>
      ///     Always cancel, because the configuration file is too recent to be opened.
      /// </returns>
      YesNoCancel IFileConfigurationSourceUI.HasToCloseTooRecentFile()
      {
         // The file is always refused: the error is shown, then Cancel is returned.
         return ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               Cursor currentCursor = Cursor.Current;
               Cursor.Current = Cursors.Default;
               try
               {
                  LantariaMessageBox.ShowError
                  (
                     this,
                     ConfiguratorLocalization.ConfigurationFileTooRecentTitle,
                     ConfiguratorLocalization.ConfigurationFileTooRecentCannotBeOpen
                  );

                  return YesNoCancel.Cancel;
               }
               finally
               {
                  Cursor.Current = currentCursor;
               }
            }
         );
      }

      /// <summary>
      ///     Asks for the backup file name when opening a file
      /// </summary>
      /// <param name="originalFile">file to backup</param>
      /// <returns>the chosen backup file name, or null if cancelled</returns>
      string IFileConfigurationSourceUI.GetBackUpFileName(string originalFile)
      {
         // Loops until the user picks a different file or cancels, which returns null. Paths are
         // compared ordinally ignoring case, so choosing "c:\a.vscfg" for "C:\A.vscfg" shows the
         // error and reopens the dialog.
         SaveFileDialog dialog = new SaveFileDialog
         {
            DefaultExt = LANTARIA_CONFIGURATION_FILE_EXTENSION,
            Filter = _lantariaServerConfigurationFileFilter
         };
         return ControlExtension.InvokeIfRequired
         (
            this,
            () =>
            {
               while (true)
               {
                  if (dialog.ShowDialog(this) != DialogResult.OK)
                     break;
                  if (string.Compare
                      (
                         dialog.FileName,
                         originalFile,
                         StringComparison.OrdinalIgnoreCase
                      ) == 0)
                  {
                     string text = Resources.Backup_TheSelectedFileIsTheSameAsTheFileToBeSaved + " " +
                                   Resources.Backup_ItIsNotPossibleToOverwriteTheSameFile;
                     LantariaMessageBox.ShowError(this, Resources.Backup_BackupFile, text);
                  }
                  else
                     return dialog.FileName;
               }

               return null;
            }
         );
      }

      /// <summary>
      ///     Gets the file name of the configuration source to save.
      /// </summary>
      /// <param name="configuration">the configuration description</param>
      /// <returns>the configuration source to save, or null if the file name cannot be retrieved</returns>
      string IFileConfigurationSourceUI.GetFileNameToSave(IConfigurationRootNode configuration)
      {
         // A LantariaConfiguration gets the vscfg filter. Other configurations use their matching
         // alternative type's filter. With no match, the dialog has no filter.
         SaveFileDialog dialog = new SaveFileDialog();
         // LantariaConfiguration gets the vscfg filter. Other configurations use their alternative
         // type's filter. With no matching type, the dialog has no filter.
         if (configuration is LantariaConfiguration)
         {
            dialog.DefaultExt = LANTARIA_CONFIGURATION_FILE_EXTENSION;
            dialog.Filter = _lantariaServerConfigurationFileFilter;
         }
         else if (_core.Configuration != null)
         {
            IAlternativeConfigurationType alternativeType =
               AlternativeConfigurationTypeProvider.GetMatchingType(_core.Configuration.GetType());
            if (alternativeType != null)
            {
               dialog.DefaultExt = alternativeType.FileDialogDefaultExt;
               dialog.Filter = alternativeType.FileDialogFilter;
            }
         }
         // An empty file name is treated like a cancel and returns null.
         return ControlExtension.InvokeIfRequired
         (
            this,
            () =>
               dialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(dialog.FileName)
                  ? dialog.FileName
                  : null
         );
      }

      #endregion IFileConfigurationSourceUI Implementation

      #region IServerConfigurationSourceUI Implementation

      /// <summary>
      ///     Gets the server configuration source to open.
      /// </summary>
      /// <returns>the server configuration source to open, or null if the user canceled the operation or no server can be open
      ///     </returns>
      ServerDataInterface IServerConfigurationSourceUI.GetServerToOpen()
      {
         // The wizard is limited to the server data-interface type. OK with no server interface
         // returns null. More than one makes SingleOrDefault throw InvalidOperationException.
         using (GuiDataInterfaceCreatorWizard wizard =
                new GuiDataInterfaceCreatorWizard(f => Equals(f.Type, ServerIdentifier.DataInterfaceType), false))
         {
            return wizard.ShowDialog(this) == DialogResult.OK
               ? wizard.CreatedDataInterfaces.OfType<ServerDataInterface>().SingleOrDefault()
               : null;
         }
      }

      #endregion IServerConfigurationSourceUI Implementation

      #region IHdaFileConfigurationSourceUI Implementation

      /// <summary>
      ///     Gets the HDA file to open.
      /// </summary>
      /// <returns>the HDA name of the file to open or null if the user cancel the operation.</returns>
      string IHdaFileConfigurationSourceUI.GetFileNameToOpen()
      {
         // The first entry, the HDA filter, also serves as DefaultExt.
         var filters = new HashSet<string>
         {
            Resources.Filter_HdaFiles + "(*.vshda)|*.vshda",
            Resources.Filter_AllFiles + " (*.*)|*.*"
         };

         OpenFileDialog ofd = new OpenFileDialog
         {
            DefaultExt = filters.First(),
            Filter = string.Join("|", filters.ToArray())
         };

         return ControlExtension.InvokeIfRequired
         (
            this,
            () => ofd.ShowDialog(this) != DialogResult.OK ? null : ofd.FileName
         );
      }

      /// <summary>
      ///     Handles HDA file update process.
      /// </summary>
      /// <param name="args">update parameters</param>
      void IHdaFileConfigurationSourceUI.HandleHdaUpdate(DataInterfaceUpdateEventArgs args)
      {
         // The single interface is wrapped in update arguments with an empty second list. The
         // helper's cancel decision is copied back to the caller's arguments.
         DataInterfacesUpdateEventArgs updateArgs =
            new DataInterfacesUpdateEventArgs(new[] {args.DataInterface}, Enumerable.Empty<IDataInterface>());
         DataInterfaceUpdateHelper.PerformDataInterfacesUpdate(this, GetDataInterfacesUpdater, updateArgs);
         args.Cancel = updateArgs.Cancel;
      }

      #endregion IHdaFileConfigurationSourceUI Implementation

      /// <summary>
      /// Each worker removes its completion handler and disposes itself when it finishes.
      /// </summary>
      private static IBackgroundWorker GetDataInterfacesUpdater(IEnumerable<IDataInterface> dataInterfacesToUpdate)
      {
         DataInterfacesUpdateBackgroundWorker worker =
            new DataInterfacesUpdateBackgroundWorker(dataInterfacesToUpdate);
         worker.RunWorkerCompleted += OnDataInterfacesUpdateWorkerRunWorkerCompleted;
         return worker;
      }

      private static void OnDataInterfacesUpdateWorkerRunWorkerCompleted(object sender,
         CompletionProgressChangedEventArgs runWorkerCompletedEventArgs)
      {
         if (sender is IBackgroundWorker worker)
         {
            worker.RunWorkerCompleted -= OnDataInterfacesUpdateWorkerRunWorkerCompleted;
            worker.Dispose();
         }
      }

      #region Window Layout

      /// <summary>
      /// These keys name the dock panels in layout files and double as right names in
      /// AdaptApplicationFunctionality. Renaming one changes both uses.
      /// </summary>
      private const string HARDWARE_VIEW_PANEL_LAYOUT_KEY = "HardwareView";
      private const string MACHINERY_VIEW_PANEL_LAYOUT_KEY = "MachineryView";
      private const string STORAGE_VIEW_PANEL_LAYOUT_KEY = "StorageView";
      private const string PROPERTY_GRID_PANEL_LAYOUT_KEY = "PropertyGrid";
      private const string CONSISTENCY_PANEL_LAYOUT_KEY = "ConsistencyCheck";
      /// <summary>
      /// Per-mode layout file names, also combined with DEFAULT_LAYOUT_FILE_PATTERN to name the
      /// embedded default layouts.
      /// </summary>
      private const string HIERARCHICAL_LAYOUT_FILE_NAME = "HierarchicalConfigurator.xmslayout";
      private const string MULTIEDIT_LAYOUT_FILE_NAME = "MultiEditConfigurator.xmslayout";
      private const string DEFAULT_LAYOUT_FILE_PATTERN = "ch.AlraBex.Lantaria.Client.Configurator.Default{0}";

      /// <summary>
      ///     Cleans the layout files inside the local application data folder.
      /// </summary>
      private void CleanLayoutFiles()
      {
         // Deletes both modes' saved layouts. A failed delete is logged and does not stop the
         // other.
         foreach (ConfiguratorMode mode in new[] {ConfiguratorMode.Hierarchical, ConfiguratorMode.MultiEditGrid})
         {
            FileInfo fileInfo = GetLayoutFileInfo(mode);
            if (fileInfo.Exists)
            {
               try
               {
                  fileInfo.Delete();
               }
               catch (Exception ex)
               {
                  _logger.Error("Unable to delete the layout file : " + ex);
               }
            }
         }
      }

      /// <summary>
      ///     Loads the tool windows layout from the local application data folder or from the default embedded layout.
      /// </summary>
      private void LoadToolWindowsLayout()
      {
         // Keys are set before loading so stored panel entries can find their panels. A saved file
         // is tried first. An ArgumentException falls back to the embedded default, and other
         // exceptions propagate. Documents and styles are not persisted.
         SetToolWindowKeys();
         FileInfo layoutFile = GetLayoutFileInfo(Mode);
         using (NDockingFrameworkState state = new NDockingFrameworkState(m_dockManager)
                {
                   Format = Nevron.Serialization.PersistencyFormat.XML, PersistDocuments = false,
                   PersistStyles = false
                })
         {
            bool success = false;
            if (layoutFile.Exists)
            {
               try
               {
                  state.Load(layoutFile.FullName);
                  // The document view style is reset only after a saved file loads successfully.
                  m_dockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.None;
                  success = true;
               }
               catch (ArgumentException)
               {
               }
            }

            if (!success)
            {
               using (Stream defaultLayout = GetDefaultLayout(Mode))
               {
                  state.Load(defaultLayout);
               }
            }
         }

         // Panel titles are reapplied after loading, and the hardware panel's title is then chosen
         // by Mode.
         m_pnlMachineryView.Text = ConfigurationView.Machinery.Name;
         m_pnlHardwareView.Text = ConfigurationView.Hardware.Name;
         m_pnlStorageView.Text = ConfigurationView.DataStorage.Name;
         m_pnlConsistencyView.Text = Resources.Panel_ConsistencyView_Name;
         m_propertyGridPanel.Text = Resources.Panel_Properties_Name;
         if (Mode == ConfiguratorMode.Hierarchical)
         {
            m_pnlHardwareView.Text = ConfigurationView.Hardware.Name;
         }
         else if (Mode == ConfiguratorMode.MultiEditGrid)
         {
            m_pnlHardwareView.Text = Resources.Panel_MultiEditGroups_Name;
         }
      }

      /// <summary>
      ///     Saves the tool windows layout in the layout file in the local application data folder.
      /// </summary>
      private void SaveToolWinodwsLayout()
      {
         // Saves under the current Mode's file, so callers must save before changing Mode, as
         // ChangeMode does.
         SetToolWindowKeys();
         FileInfo layoutFile = GetLayoutFileInfo(Mode);
         using (NDockingFrameworkState state = new NDockingFrameworkState(m_dockManager)
                {
                   Format = Nevron.Serialization.PersistencyFormat.XML, PersistDocuments = false,
                   PersistStyles = false
                })
         {
            state.Save(layoutFile.FullName);
         }
      }

      private void SetToolWindowKeys()
      {
         m_pnlHardwareView.Key = HARDWARE_VIEW_PANEL_LAYOUT_KEY;
         m_pnlMachineryView.Key = MACHINERY_VIEW_PANEL_LAYOUT_KEY;
         m_pnlStorageView.Key = STORAGE_VIEW_PANEL_LAYOUT_KEY;
         m_propertyGridPanel.Key = PROPERTY_GRID_PANEL_LAYOUT_KEY;
         m_pnlConsistencyView.Key = CONSISTENCY_PANEL_LAYOUT_KEY;
      }


      /// <summary>
      /// The file sits in the local user application-data folder. A mode other than the two known
      /// ones throws NotSupportedException.
      /// </summary>
      private static FileInfo GetLayoutFileInfo(ConfiguratorMode mode)
      {
         string fileName;
         switch (mode)
         {
            case ConfiguratorMode.Hierarchical:
               fileName = HIERARCHICAL_LAYOUT_FILE_NAME;
               break;
            case ConfiguratorMode.MultiEditGrid:
               fileName = MULTIEDIT_LAYOUT_FILE_NAME;
               break;
            default:
               throw new NotSupportedException();
         }

         return new FileInfo(Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.LocalUserApplicationData), fileName));
      }

      /// <summary>
      /// Same mode mapping as GetLayoutFileInfo, but read from assembly resources.
      /// </summary>
      private static Stream GetDefaultLayout(ConfiguratorMode mode)
      {
         string resourceName;
         switch (mode)
         {
            case ConfiguratorMode.Hierarchical:
               resourceName = HIERARCHICAL_LAYOUT_FILE_NAME;
               break;
            case ConfiguratorMode.MultiEditGrid:
               resourceName = MULTIEDIT_LAYOUT_FILE_NAME;
               break;
            default:
               throw new NotSupportedException();
         }

         // Example: Hierarchical mode reads the resource
         // "ch.AlraBex.Lantaria.Client.Configurator.DefaultHierarchicalConfigurator.xmslayout".
         resourceName = string.Format(DEFAULT_LAYOUT_FILE_PATTERN, resourceName);
         return Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
      }

      #endregion

      /// <summary>
      ///     Opens a configuration with all errors handling.
      /// </summary>
      /// <param name="fileName">the file name</param>
      private void OpenConfigurationWithErrorHandling(string fileName)
      {
         // The open runs as a task. ArgumentException and FormatException show the generic
         // invalid-file message, and anything else shows the exception's own message. Each error
         // is logged and shown on the UI thread.
         ControlExtension.ExecuteTask(this, () =>
         {
            try
            {
               OpenConfiguration(fileName);
            }
            catch (ArgumentException ex)
            {
               ControlExtension.InvokeIfRequired(this, () =>
               {
                  _logger.Error(ex, null);
                  LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidConfigurationFile);
               });
            }
            catch (FormatException ex)
            {
               ControlExtension.InvokeIfRequired(this, () =>
               {
                  _logger.Error(ex, null);
                  LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidConfigurationFile);
               });
            }
            catch (Exception ex)
            {
               ControlExtension.InvokeIfRequired(this, () =>
               {
                  _logger.Error(ex, null);
                  LantariaMessageBox.ShowError(this, ex.Message);
               });
            }
         }, _logger, "Client.Configurator.MainForm - OpenConfigurationWithErrorHandling");
      }
   }
}
