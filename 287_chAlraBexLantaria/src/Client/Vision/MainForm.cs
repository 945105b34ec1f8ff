/*
 * Main window code that turns tool-window visibility requests into DevExpress dock-panel states,
 * answers API calls that create a project or list the active view's document history, and drives
 * the right-click menus of the hardware and machinery trees. The tree menu commands are built once
 * and kept in fields. Before each popup they are enabled or disabled by asking the main view model
 * whether any selected configuration node has data that a target series document accepts. Clicking
 * a command logs the selection as hierarchy strings and hands the selected entities to plotting
 * work run through ExecuteTask. Document managers and layouts are held in dictionaries keyed by
 * Guid, and m_activeDocumentLayout marks the layout in focus.
 */
using System;
using System.Reactive.Linq;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.Controls.HomePage;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel;
using ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Validation;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using Prism.Ioc;
using ObvaFen.Plot.Winform.Documents;
using DocumentManager = DevExpress.XtraBars.Docking2010.DocumentManager;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    /// <summary>
    /// Main form of the CymeDor Vision application.
    /// </summary>
    public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
    {
        #region Fields

        #region Constants

        #region Public Fields

        /// <summary>
        /// Shared validator for plot names, built from the same empty, reserved and duplicate name
        /// alert messages as the project validator.
        /// </summary>
        public static readonly NameValidator PlotNameValidator = new NameValidator(Common.Windows.Properties.Resources.AlertEmptyName, Common.Windows.Properties.Resources.AlertReservedNames, Common.Windows.Properties.Resources.AlertDuplicateNames);

        /// <summary>
        /// Like the plot and project validators, but given a fourth message for an invalid database
        /// id, so view names also get that extra alert.
        /// </summary>
        public static readonly NameValidator ViewNameValidator = new NameValidator(Common.Windows.Properties.Resources.AlertEmptyName, Common.Windows.Properties.Resources.AlertReservedNames, Common.Windows.Properties.Resources.AlertDuplicateNames, Common.Windows.Properties.Resources.AlertInvalidDatabaseId);

        public static readonly NameValidator ProjectNameValidator = new NameValidator(Common.Windows.Properties.Resources.AlertEmptyName, Common.Windows.Properties.Resources.AlertReservedNames, Common.Windows.Properties.Resources.AlertDuplicateNames);

        #endregion

        #region Private Fields

        /// <summary>
        /// System names matched in SetToolWindowVisibleState. A caller's string must equal one of
        /// these four exactly, or the request is ignored.
        /// </summary>
        private const string HARDWARE_VIEW_SYSTEMNAME = "HardwareView";

        private const string MACHINERY_VIEW_SYSTEMNAME = "MachineryView";

        private const string PROJECT_EXPLORER_VIEW_SYSTEMNAME = "ProjectExplorerView";

        private const string TIMERANGE_VIEW_SYSTEMNAME = "TimeRangeView";

        private const int TOOLTIP_MAX_WIDTH = 1000;

        #endregion

        #endregion

        #region Variables

        #region Private Fields

        private DockVisibility _previousVisibility = DockVisibility.Visible;

        #region Controls/Items fields

        #region ContextMenu

        private BarButtonItem _cmdHardwareViewReplaceInPlot;

        private BarButtonItem _cmdHardwareViewAddToPlot;

        private BarButtonItem _cmdHardwareViewAddToNewPlot;

        private BarButtonItem _cmdMachineryViewReplaceInPlot;

        private BarButtonItem _cmdMachineryViewAddToPlot;

        private BarButtonItem _cmdMachineryViewAddToNewPlot;

        #endregion

        #endregion

        #endregion

        #endregion

        #region Readonly & Static Fields

        #region Private Fields

        private const int PLAY_ICON_IMAGE_INDEX = 17;

        private const int PAUSE_ICON_IMAGE_INDEX = 18;

        private const int BAR_PLOTTING_DOCK_COL = 1;

        private const int BAR_PLOT_DOCK_COL = 2;

        private const int NB_PROJECTS_IN_RECENT_PROJECTS_MENU = 6;

        private const int MAX_LISTED_DATA_INTERFACES = 5;

        /// <summary>
        /// Relative path that starts with "..", so it resolves one directory above whatever base it
        /// is combined with.
        /// </summary>
        private const string HELP_VIDEO_RELATIVE_PATH = @"..\Documentation\Videos\CymeDor Vision Quick Start Tutorial.mp4";

        private const int SLEEP_DELAY_AFTER_FORCE_PLOTS_DRAWING = 2000;

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(MainForm));

        private static readonly Guid _treeHardwareViewGuid = new Guid("B666C10D-33C7-4ef1-A136-81A065CBC590");

        private static readonly Guid _treeMachineryViewGuid = new Guid("65E94FDD-CFEC-4e61-BE7F-61042C1F7D48");

        private static readonly Guid _projectExplorerGuid = new Guid("CD297B66-30B4-4b93-AC36-AC6B4602271E");

        private static readonly Guid _dataEntityFilterVisibleGuid = new Guid("9ce8d705-f220-4f2d-9a6a-f9f7ff68237a");

        /// <summary>
        /// Lock object for data entity access. It is readonly, so every lock statement on it shares
        /// one monitor for the form's lifetime.
        /// </summary>
        private readonly object _dataEntitiesLock = new object();

        /// <summary>
        /// Document managers keyed by Guid. _documentManagerContainers uses the same Guid keys for
        /// the user controls that host them.
        /// </summary>
        private readonly Dictionary<Guid, DocumentManager> _documentManagers = new Dictionary<Guid, DocumentManager>();

        private readonly Dictionary<Guid, UserControl> _documentManagerContainers = new Dictionary<Guid, UserControl>();

        #endregion

        #endregion

        #region Document layout fields

        #region Containers

        /// <summary>
        /// Document layouts keyed by Guid. GetActiveViewDocumentsFromActivationHistory looks up the
        /// view model history by the active layout's view model Id, not by these keys.
        /// </summary>
        private readonly Dictionary<Guid, IDocumentLayout> m_documentLayouts = new Dictionary<Guid, IDocumentLayout>();

        #endregion

        #region Controls

        /// <summary>
        /// Null when no layout is active. The history API checks for this and returns an empty
        /// array.
        /// </summary>
        private IDocumentLayout m_activeDocumentLayout;

        #endregion

        #endregion

        #region Private Fields

        private bool _canDragDropFiles = true;

        private MemoryStream _initialDockManagerLayout;

        private DocumentManager _temporaryInitialDocumentManager;

        private List<HelpAction> _helpActions;

        /// <summary>
        /// Created signaled, so the first WaitOne passes at once. Each successful wait resets it
        /// automatically, so later waiters block until Set is called, which admits one holder at a
        /// time.
        /// </summary>
        private readonly AutoResetEvent _addSerieLock = new AutoResetEvent(true);

        private readonly List<SeriesDocument> _seriesDocuments = new List<SeriesDocument>();

        /// <summary>
        /// Starts as an empty sequence rather than null, so code can enumerate it before any node
        /// entities are assigned.
        /// </summary>
        private IEnumerable<ILantariaEntity> _nodeEntities = Enumerable.Empty<ILantariaEntity>();

        private bool _showDataEntityFilter;

        private EntityGroupGridItem _entitiesGridMouseOverGridItem;

        private ISeriesDataIdentifier _tablePlotMouseEnterDataCellSeriesDataIdentifier;

        private bool _isInitialized;

        /// <summary>
        /// Lock object paired with _isInitialized, so the check and the setting of the flag can be
        /// done under one monitor.
        /// </summary>
        private readonly object _initializationLock = new object();

        private DocumentAndDockPanelManager _documentAndDockPanelManager;

        private ViewMenuController _viewMenuController;

        private DocumentMenuController _documentMenuController;

        private ClipboardController _clipboardController;

        private FullScreenModeController _fullScreenModeController;

        private UIProjectManager _uiProjectManager;

        private readonly string _commandLineArgument;

        private readonly string _baseApplicationName;

        private DockPanel _activePanel;

        private IDocument _activeDocument;

        private ImageIndexController<IDocumentType> _documentTypeImageIndexController;

        /// <summary>
        /// Readonly, so it is assigned at construction. The history, series document lookups and
        /// active configuration view used below all come from it.
        /// </summary>
        private readonly MainViewModel _mainViewModel;

        private readonly IContainerExtension _container;

        #endregion

        #region Designer Fields

        private System.ComponentModel.IContainer components;

        private BarManager m_barManager;

        private Bar m_barStandard;

        private Bar m_barMainMenu;

        private Bar m_barStatus;

        private BarDockControl barDockControlTop;

        private BarDockControl barDockControlBottom;

        private BarDockControl barDockControlLeft;

        private BarDockControl barDockControlRight;

        private BarSubItem m_barSubItemFile;

        private BarSubItem m_barSubItemHelp;

        private BarButtonItem m_barButtonItemAbout;

        private BarButtonItem m_barButtonItemNewProject;

        private BarButtonItem m_barButtonItemExit;

        private ImageList m_imageList;

        private BarAndDockingController m_barAndDockingController;

        private DockManager m_dockManager;

        private BarButtonItem m_barButtonItemOpenProject;

        private BarButtonItem m_barButtonItemCloseProject;

        private BarButtonItem m_barButtonItemSaveProject;

        private BarButtonItem m_barButtonItemSaveProjectAs;

        private BarSubItem m_barSubItemWindow;

        private BarButtonItem m_barButtonItemFloat;

        private BarButtonItem m_barButtonItemDock;

        private BarButtonItem m_barButtonItemDockTabbed;

        private DockPanel m_dockPanelHardwareView;

        private ControlContainer controlContainer1;

        private DockPanel m_dockPanelMachineryView;

        private ControlContainer controlContainer2;

        private ConfigurationTreeControl _treeHardwareView;

        private TreeListColumn treeListColumn1;

        private ConfigurationTreeControl _treeMachineryView;

        private TreeListColumn treeListColumn2;

        private BarSubItem m_barSubItemView;

        private BarButtonItem m_barButtonItemHardwareView;

        private BarButtonItem m_barButtonItemMachineryView;

        private BarSubItem m_barSubItemAddNewPlot;

        private Bar m_barPlotting;

        private DockPanel m_panelContainerHardwareMachineryView;

        private BarStaticItem m_barItemsCount;

        private BarSubItem m_barSubItemTools;

        private BarButtonItem m_barButtonItemOptions;

        private BarStaticItem m_barStaticItemStatusBarLeft;

        private BarButtonItem m_barButtonItemUnitPreferences;

        private Bar m_barPlot;

        private BarButtonItem m_barButtonItemStartStop;

        private DockPanel m_dockPanelTimeRange;

        private ControlContainer m_controlContainerTimeRange;

        private TimeRangeUserControl m_timeRangeUserControl;

        private BarSubItem m_barSubItemPlot;

        private DataSourceConnectionStatusBarItem m_barItemDataSourceConnectionStatus;

        private BarButtonItem m_barButtonItemTimeRange;

        private DockPanel m_dockPanelProjectExplorer;

        private ControlContainer dockPanel1_Container;

        private ProjectExplorerControl m_projectExplorerControl;

        private BarButtonItem m_barButtonItemProjectExplorer;

        private BarSubItem m_barSubItemEdit;

        private BarButtonItem m_barButtonItemCut;

        private BarButtonItem m_barButtonItemCopy;

        private BarButtonItem m_barButtonItemPaste;

        private DockPanel m_panelContainerTimeRangeProjectExplorer;

        private BarButtonItem m_barButtonItemNoActivePlot;

        private BarButtonItem m_barButtonItemPrintPreview;

        private BarButtonItem m_barButtonItemPrint;

        private HomePageControl m_homePageControl;

        private BarButtonItem m_barButtonItemReport;

        private BarSubItem m_barSubItemRecentProject;

        private BarButtonItem m_barButtonItemFullScreenMode;

        private BarLinkContainerItem barLinkContainerItem1;

        private BarButtonItem barButtonItem1;

        private BarButtonItem m_barButtonItemExport;

        private BarButtonItem barButtonItem2;

        private BarEditItem m_barEditItemLoadingData;

        private RepositoryItemMarqueeProgressBar m_repositoryItemMarqueeProgressBar;

        private TimestampTimeZoneStatusBarListItem m_barListItemTimestampTimeZone;

        private BarButtonItem m_barButtonItemSaveDebugInfo;

        private AlertControl m_alertControl;

        private BarButtonItem m_barButtonItemDataSourceManager;

        private PopupMenu m_popupMenuDataInterface;

        private ToolTipController m_toolTipController;

        #endregion

        #endregion

        #region Logic

        #region IVisionWinformApi

        /// <summary>
        /// Explicit interface member, so it can only be called through IVisionWinformApi. It
        /// creates a project from the given data interface identifiers and name.
        /// </summary>
        bool IVisionWinformApi.CreateNewProject(IEnumerable<IDataInterfaceIdentifier> dataInterfaceIdentifiers, string projectName)
        {
            // A non-null project manager means a project is already open. In that case creation is
            // refused by throwing instead of replacing that project.
            if (_uiProjectManager != null)
            {
                throw new Exception("Cannot create a new project if there is already one.");
            }

            IEnumerable<IDataInterface> dataInterfaces;
            try
            {
                // Maps each identifier through the data interface provider factory. Malformed
                // input is rethrown as a general exception carrying a fixed message.
                dataInterfaces = dataInterfaceIdentifiers.Select(Client.DataInterfaces.Factory.DataInterfaceProvider.Create);
            }
            catch
            {
                throw new Exception("Malformed data interfaces. Unable to create a new project.");
            }

            // Project creation runs inside Execute with the form's logger, and the bool result of
            // Execute is returned to the API caller.
            return this.Execute(() => CreateNewProject(dataInterfaces, projectName), _logger);
        }

        /// <summary>
        /// Returns the previously viewed document that are being visualized in the active View tab from the Activated Document History.
        /// </summary>
        /// <returns>The previously visualized document that are being visualized in the active View tab.</returns>
        DocumentModel[] IVisionWinformApi.GetActiveViewDocumentsFromActivationHistory()
        {
            // With no active layout there is no view whose history could be read, so the caller
            // gets an empty array rather than null.
            if (m_activeDocumentLayout == null)
            {
                return new DocumentModel[0];
            }

            // The history is keyed by the active layout's view model Id. A view with no recorded
            // activations also yields an empty array.
            if (!_mainViewModel.ActiveSeriesDocumentModelsHistory.TryGetValue(m_activeDocumentLayout.DocumentLayoutViewModel.Id, out var seriesDocumentModels))
            {
                return new DocumentModel[0];
            }

            // Reverses the stored sequence before copying it to an array. For a history stored as
            // A, B, C, the caller gets C, B, A.
            return seriesDocumentModels.Cast<DocumentModel>().Reverse().ToArray();
        }

        #endregion

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Translates the public visibility enum into a DevExpress DockVisibility, then applies it
        /// to the one panel named by toolWindowSystemName.
        /// </summary>
        public void SetToolWindowVisibleState(string toolWindowSystemName, ToolWindowVisibleState visibleState)
        {
            DockVisibility translatedVisibility;
            switch (visibleState)
            {
                case ToolWindowVisibleState.Hidden:
                    translatedVisibility = DockVisibility.Hidden;
                    break;
                // Collapsed maps to AutoHide, so the panel shrinks to its tab on the dock edge
                // instead of disappearing. Hidden removes it from view.
                case ToolWindowVisibleState.Collapsed:
                    translatedVisibility = DockVisibility.AutoHide;
                    break;
                case ToolWindowVisibleState.Visible:
                    translatedVisibility = DockVisibility.Visible;
                    break;
                default:
                    // An unknown enum value throws here, before any panel is touched.
                    throw new NotSupportedException($"Not supported visibility value : {visibleState}.");
            }

            // An unknown system name matches no case and returns quietly, leaving every panel
            // unchanged.
            switch (toolWindowSystemName)
            {
                case HARDWARE_VIEW_SYSTEMNAME:
                    this.SetHardwareViewDockingPanelVisibility(translatedVisibility);
                    break;

                case MACHINERY_VIEW_SYSTEMNAME:
                    this.SetMachineryViewDockingPanelVisibility(translatedVisibility);
                    break;

                case PROJECT_EXPLORER_VIEW_SYSTEMNAME:
                    this.SetProjectManagerDockingPanelVisibility(translatedVisibility);
                    break;

                case TIMERANGE_VIEW_SYSTEMNAME:
                    this.SetTimeRangeDockingPanelVisibility(translatedVisibility);
                    break;
            }
        }

        /// <summary>
        /// Restores the window if it is minimized, then activates it. All of this runs through
        /// Execute with the logger.
        /// </summary>
        public void BringApplicationToFront()
        {
            this.Execute(() =>
            {
                // Insures that the Lantaria.Vision.Winform window is not minimized
                switch (WindowState)
                {
                    // Going to Maximized and back to Normal leaves a normal window in the same
                    // state while forcing a state change.
                    case FormWindowState.Normal:
                        WindowState = FormWindowState.Maximized;
                        WindowState = FormWindowState.Normal;
                        break;
                    // A minimized window passes through Normal and ends Maximized. A window that
                    // is already maximized matches no case and is only activated.
                    case FormWindowState.Minimized:
                        WindowState = FormWindowState.Normal;
                        WindowState = FormWindowState.Maximized;
                        break;
                }

                Activate();
            }, _logger);
        }

        #endregion

        #region Private

        #region Context menu

        /// <summary>
        /// Builds the three hardware tree commands with their captions and click handlers, then
        /// gives them to the tree as its data entity node menu. They are kept in fields so
        /// UpdateTreeHardwareViewContextMenuItemState can enable or disable them before each popup.
        /// </summary>
        private void InitializeHardwareViewContextMenuItems()
        {
            _cmdHardwareViewReplaceInPlot = new BarButtonItem
            {
                Caption = Client.Vision.Properties.Resources.MenuReplaceInPlot
            };
            _cmdHardwareViewReplaceInPlot.ItemClick += OnTreeHardwareViewCmdReplaceInPlotClick;

            _cmdHardwareViewAddToPlot = new BarButtonItem
            {
                Caption = Client.Vision.Properties.Resources.MenuAddToPlot
            };
            _cmdHardwareViewAddToPlot.ItemClick += OnTreeHardwareViewCmdAddToPlotClick;

            _cmdHardwareViewAddToNewPlot = new BarButtonItem
            {
                Caption = Client.Vision.Properties.Resources.MenuAddToNewPlot
            };
            _cmdHardwareViewAddToNewPlot.ItemClick += OnTreeHardwareViewCmdAddToNewPlotClick;

            // Typed as IEnumerable<BarItem> to match DataEntitiesNodesContextMenuItems. The array
            // holds the three commands in the order replace, add, add to new.
            IEnumerable<BarItem> treeControlContextMenuItems
                = new BarButtonItem[]
                {
                    _cmdHardwareViewReplaceInPlot,
                    _cmdHardwareViewAddToPlot,
                    _cmdHardwareViewAddToNewPlot,
                };

            _treeHardwareView.DataEntitiesNodesContextMenuItems = treeControlContextMenuItems;
        }

        /// <summary>
        /// Machinery tree counterpart of InitializeHardwareViewContextMenuItems. It uses the same
        /// captions with handlers of its own, and its fields are kept for
        /// UpdateTreeMachineryViewContextMenuItemState.
        /// </summary>
        private void InitializeMachineryViewContextMenuItems()
        {
            _cmdMachineryViewReplaceInPlot = new BarButtonItem
            {
                Caption = Client.Vision.Properties.Resources.MenuReplaceInPlot
            };
            _cmdMachineryViewReplaceInPlot.ItemClick += OnTreeMachineryViewCmdReplaceInPlotClick;

            _cmdMachineryViewAddToPlot = new BarButtonItem
            {
                Caption = Client.Vision.Properties.Resources.MenuAddToPlot
            };
            _cmdMachineryViewAddToPlot.ItemClick += OnTreeMachineryViewCmdAddToPlotClick;

            _cmdMachineryViewAddToNewPlot = new BarButtonItem
            {
                Caption = Client.Vision.Properties.Resources.MenuAddToNewPlot
            };
            _cmdMachineryViewAddToNewPlot.ItemClick += OnTreeMachineryViewCmdAddToNewPlotClick;

            IEnumerable<BarItem> treeControlContextMenuItems
                = new BarButtonItem[]
                {
                    _cmdMachineryViewReplaceInPlot,
                    _cmdMachineryViewAddToPlot,
                    _cmdMachineryViewAddToNewPlot,
                };

            _treeMachineryView.DataEntitiesNodesContextMenuItems = treeControlContextMenuItems;
        }

        /// <summary>
        /// Despite its name this method changes nothing. It returns true as soon as one selected
        /// configuration node yields an entity that the series document chosen for it can plot. If
        /// the selection is empty or holds no configuration node, the loop never runs and the
        /// result is false.
        /// </summary>
        private bool UpdateTreeContextMenuItemState(ConfigurationTreeControl treeControl)
        {
            var canAddDataIntoAtLeastActiveSerieDocument = false;
            // Selected entities that are not IConfigurationNode are skipped, because only nodes
            // can be expanded into plottable entities below.
            foreach (var lantariaItem in treeControl.SelectedEntities.Where(entity => entity is IConfigurationNode))
            {
                // Asks the view model which series document this node's data would go into. The
                // false argument is passed as is. A null result means there is no target, so the
                // node cannot enable the commands.
                var seriesDocumentModel = _mainViewModel.GetSeriesDocumentModelToUse(lantariaItem, false);
                // Expands the node into its entities within the active configuration view. Any
                // single entity that the document supports is enough.
                if (seriesDocumentModel != null &&
                    PlotDataManager.GetEntities((IConfigurationNode)lantariaItem, _mainViewModel.ActiveConfigurationView).Any(e => PlotDataManager.IsDataSupported(seriesDocumentModel, e))
                )
                {
                    canAddDataIntoAtLeastActiveSerieDocument = true;
                    // One match decides the answer, so the remaining selection is not scanned.
                    break;
                }
            }

            return canAddDataIntoAtLeastActiveSerieDocument;
        }

        /// <summary>
        /// Update the state of the Context Menu items of the Hardware View Tree.
        /// </summary>
        private void UpdateTreeHardwareViewContextMenuItemState()
        {
            // Only replace and add depend on the check. The add to new plot command keeps its
            // enabled state unchanged.
            var canAddData = UpdateTreeContextMenuItemState(_treeHardwareView);

            _cmdHardwareViewReplaceInPlot.Enabled = canAddData;
            _cmdHardwareViewAddToPlot.Enabled = canAddData;
        }

        /// <summary>
        /// Update the state of the Context Menu items of the Machinery View Tree.
        /// </summary>
        private void UpdateTreeMachineryViewContextMenuItemState()
        {
            // Same rule as the hardware tree: only the replace and add commands follow the result
            // of the check.
            var canAddData = UpdateTreeContextMenuItemState(_treeMachineryView);

            _cmdMachineryViewReplaceInPlot.Enabled = canAddData;
            _cmdMachineryViewAddToPlot.Enabled = canAddData;
        }

        /// <summary>
        /// Sets the captions of the tree's related entities submenus from resources. It runs
        /// through InvokeIfRequired so the bar items are changed via the form. A null tree throws
        /// before any marshalling.
        /// </summary>
        private void AddRelatedEntitiesContextMenuItems(ConfigurationTreeControl treeControl)
        {
            if (treeControl == null)
            {
                throw new ArgumentNullException(nameof(treeControl));
            }

            this.InvokeIfRequired(() =>
            {
                // Define context menu names
                treeControl.RelatedEntities.IfPresentApply(relatedItemsContextMenuItems => relatedItemsContextMenuItems.Caption = Client.Vision.Properties.Resources.ContextMenuRelatedEntities);

                // When the related data entities submenu is null, nothing further is done. Its
                // items are only renamed when the submenu is present.
                var relatedDataEntitiesContextMenuItem = treeControl.RelatedDataEntities;

                if (relatedDataEntitiesContextMenuItem != null)
                {
                    relatedDataEntitiesContextMenuItem.Caption = Client.Vision.Properties.Resources.ContextMenuRelatedDataEntities;

                    // Update context menu items content
                    relatedDataEntitiesContextMenuItem.GetItems().ToObservable().Subscribe(delegate (BarItem item)
                    {
                        switch (((BarButtonItem)item).Tag)
                        {
                            case "ReplaceInPlot":
                                item.Caption = Client.Vision.Properties.Resources.MenuReplaceInPlot;
                                break;

                            case "AddToPlot":
                                item.Caption = Client.Vision.Properties.Resources.MenuAddToPlot;
                                break;

                            case "AddToNewPlot":
                                item.Caption = Client.Vision.Properties.Resources.MenuAddToNewPlot;
                                break;
                        }
                    });
                }
            });
        }

        #region Event handling

        /// <summary>
        /// Logs the user action with the selected configuration nodes written as hierarchy strings
        /// in the active view and joined with ", ". It then replaces the active plot's data in a
        /// background task.
        /// </summary>
        private void OnTreeHardwareViewCmdReplaceInPlotClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(
                nameof(OnTreeHardwareViewCmdReplaceInPlotClick),
                "Replace the active plot document with the selected series",
                string.Join(", ", _treeHardwareView.SelectedEntities.OfType<IConfigurationNode>().Select(entity => entity.GetStringHierarchy(_mainViewModel.ActiveConfigurationView, false, false, false, out _, false, null, null)))
            );

            // The true argument makes SetDataToActivePlot replace the plot's existing series. The
            // add handler passes false to append instead.
            this.ExecuteTask(() => SetDataToActivePlot(_treeHardwareView.SelectedEntities, true), _logger, "Updating hardware view tree context menu items...");
        }

        /// <summary>
        /// Same logging as the replace handler, but the task passes false so the selection is added
        /// to the active plot alongside its existing series.
        /// </summary>
        private void OnTreeHardwareViewCmdAddToPlotClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(
                nameof(OnTreeHardwareViewCmdAddToPlotClick),
                "Add the selected series to the active plot document",
                string.Join(", ", _treeHardwareView.SelectedEntities.OfType<IConfigurationNode>().Select(entity => entity.GetStringHierarchy(_mainViewModel.ActiveConfigurationView, false, false, false, out _, false, null, null)))
            );

            this.ExecuteTask(() => SetDataToActivePlot(_treeHardwareView.SelectedEntities, false), _logger, "Updating hardware view tree context menu items...");
        }

        /// <summary>
        /// Logs the selection, then runs CreatePlotForHardwareViewSelectedDataEntities as a task so
        /// a new plot document is built from it.
        /// </summary>
        private void OnTreeHardwareViewCmdAddToNewPlotClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(
                nameof(OnTreeHardwareViewCmdAddToNewPlotClick),
                "Create a new plot document from selected series",
                string.Join(", ", _treeHardwareView.SelectedEntities.OfType<IConfigurationNode>().Select(entity => entity.GetStringHierarchy(_mainViewModel.ActiveConfigurationView, false, false, false, out _, false, null, null)))
            );

            this.ExecuteTask(CreatePlotForHardwareViewSelectedDataEntities, _logger, "Updating hardware view tree context menu items...");
        }

        /// <summary>
        /// Runs before the node menu opens. Captions are set first, then the enabled states of the
        /// tree commands are recomputed in a task, so the menu reflects the current selection and
        /// active document.
        /// </summary>
        private void OnTreeHardwareViewBeforeDataEntitiesNodeContextMenuPopup(IConfigurationTree sender, EventArgs args)
        {
            AddRelatedEntitiesContextMenuItems(_treeHardwareView);
            this.ExecuteTask(UpdateTreeHardwareViewContextMenuItemState, _logger, "Updating hardware view tree context menu items...");
        }

        /// <summary>
        /// Machinery tree counterpart of the hardware replace handler. It logs the machinery tree
        /// selection and replaces the active plot's data with it.
        /// </summary>
        private void OnTreeMachineryViewCmdReplaceInPlotClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(
                nameof(OnTreeMachineryViewCmdReplaceInPlotClick),
                "Replace the active plot document with the selected series",
                string.Join(", ", _treeMachineryView.SelectedEntities.OfType<IConfigurationNode>().Select(entity => entity.GetStringHierarchy(_mainViewModel.ActiveConfigurationView, false, false, false, out _, false, null, null)))
            );

            this.ExecuteTask(() => SetDataToActivePlot(_treeMachineryView.SelectedEntities, true), _logger, "Updating machinery view tree context menu items...");
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
