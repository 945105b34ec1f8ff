#nullable disable
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Numerics;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.Configuration;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Documents;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.Controls.HomePage;
using ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Services;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager((System.Windows.Forms.Form)this, typeof(VisionSplashScreen), true, true);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ch.AlraBex.Lantaria.Client.Vision.MainForm));
			this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.m_barStandard = new DevExpress.XtraBars.Bar();
			this.m_barButtonItemNewProject = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemOpenProject = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemSaveProject = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemCut = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemCopy = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemPaste = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemStartStop = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemFullScreenMode = new DevExpress.XtraBars.BarButtonItem();
			this.m_barMainMenu = new DevExpress.XtraBars.Bar();
			this.m_barSubItemFile = new DevExpress.XtraBars.BarSubItem();
			this.m_barButtonItemSaveProjectAs = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemDataSourceManager = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemCloseProject = new DevExpress.XtraBars.BarButtonItem();
			this.m_barSubItemAddNewPlot = new DevExpress.XtraBars.BarSubItem();
			this.m_barButtonItemPrintPreview = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemPrint = new DevExpress.XtraBars.BarButtonItem();
			this.m_barSubItemRecentProject = new DevExpress.XtraBars.BarSubItem();
			this.m_barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
			this.m_barSubItemEdit = new DevExpress.XtraBars.BarSubItem();
			this.m_barSubItemView = new DevExpress.XtraBars.BarSubItem();
			this.m_barButtonItemHardwareView = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemMachineryView = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemTimeRange = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemProjectExplorer = new DevExpress.XtraBars.BarButtonItem();
			this.m_barSubItemPlot = new DevExpress.XtraBars.BarSubItem();
			this.m_barButtonItemNoActivePlot = new DevExpress.XtraBars.BarButtonItem();
			this.m_barSubItemTools = new DevExpress.XtraBars.BarSubItem();
			this.m_barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemReport = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemOptions = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemUnitPreferences = new DevExpress.XtraBars.BarButtonItem();
			this.m_barSubItemWindow = new DevExpress.XtraBars.BarSubItem();
			this.m_barButtonItemFloat = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemDock = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemDockTabbed = new DevExpress.XtraBars.BarButtonItem();
			this.m_barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
			this.m_barButtonItemSaveDebugInfo = new DevExpress.XtraBars.BarButtonItem();
			this.m_barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
			this.m_barStatus = new DevExpress.XtraBars.Bar();
			this.m_barStaticItemStatusBarLeft = new DevExpress.XtraBars.BarStaticItem();
			this.m_barItemsCount = new DevExpress.XtraBars.BarStaticItem();
			this.m_barEditItemLoadingData = new DevExpress.XtraBars.BarEditItem();
			this.m_repositoryItemMarqueeProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
			this.m_barListItemTimestampTimeZone = new ch.AlraBex.Lantaria.Client.Winform.TimestampTimeZoneStatusBarListItem();
			this.m_barItemDataSourceConnectionStatus = new ch.AlraBex.Lantaria.Client.Winform.DataSourceConnectionStatusBarItem();
			this.m_popupMenuDataInterface = new DevExpress.XtraBars.PopupMenu(this.components);
			this.m_barPlotting = new DevExpress.XtraBars.Bar();
			this.m_barPlot = new DevExpress.XtraBars.Bar();
			this.m_barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.m_dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.m_panelContainerHardwareMachineryView = new DevExpress.XtraBars.Docking.DockPanel();
			this.m_dockPanelMachineryView = new DevExpress.XtraBars.Docking.DockPanel();
			this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
			this.m_dockPanelHardwareView = new DevExpress.XtraBars.Docking.DockPanel();
			this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
			this.m_panelContainerTimeRangeProjectExplorer = new DevExpress.XtraBars.Docking.DockPanel();
			this.m_dockPanelTimeRange = new DevExpress.XtraBars.Docking.DockPanel();
			this.m_controlContainerTimeRange = new DevExpress.XtraBars.Docking.ControlContainer();
			this.m_timeRangeUserControl = new ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange.TimeRangeUserControl();
			this.m_dockPanelProjectExplorer = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.m_toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_homePageControl = new ch.AlraBex.Lantaria.Client.Vision.Controls.HomePage.HomePageControl();
			this.m_alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemMarqueeProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_popupMenuDataInterface)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_barAndDockingController)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).BeginInit();
			this.m_panelContainerHardwareMachineryView.SuspendLayout();
			this.m_dockPanelMachineryView.SuspendLayout();
			this.controlContainer2.SuspendLayout();
			this.m_dockPanelHardwareView.SuspendLayout();
			this.controlContainer1.SuspendLayout();
			this.m_panelContainerTimeRangeProjectExplorer.SuspendLayout();
			this.m_dockPanelTimeRange.SuspendLayout();
			this.m_controlContainerTimeRange.SuspendLayout();
			this.m_dockPanelProjectExplorer.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			this.SuspendLayout();
			// 
			// splashScreenManager
			// 
			splashScreenManager.ClosingDelay = ch.AlraBex.Lantaria.Client.Vision.MainForm.SLEEP_DELAY_AFTER_FORCE_PLOTS_DRAWING;
			// 
			// m_barManager
			// 
			this.m_barManager.AllowCustomization = false;
			this.m_barManager.AllowQuickCustomization = false;
			this.m_barManager.AllowShowToolbarsPopup = false;
			this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_barStandard,
            this.m_barMainMenu,
            this.m_barStatus,
            this.m_barPlotting,
            this.m_barPlot});
			this.m_barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category1"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category2"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category3"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category4"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category5"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category6"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category7"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category8"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category9"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("category10")))});
			this.m_barManager.Controller = this.m_barAndDockingController;
			this.m_barManager.DockControls.Add(this.barDockControlTop);
			this.m_barManager.DockControls.Add(this.barDockControlBottom);
			this.m_barManager.DockControls.Add(this.barDockControlLeft);
			this.m_barManager.DockControls.Add(this.barDockControlRight);
			this.m_barManager.DockManager = this.m_dockManager;
			this.m_barManager.Form = this;
			this.m_barManager.Images = this.m_imageList;
			this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barSubItemFile,
            this.m_barSubItemHelp,
            this.m_barButtonItemAbout,
            this.m_barButtonItemNewProject,
            this.m_barButtonItemExit,
            this.m_barButtonItemOpenProject,
            this.m_barButtonItemCloseProject,
            this.m_barButtonItemSaveProject,
            this.m_barButtonItemSaveProjectAs,
            this.m_barSubItemWindow,
            this.m_barButtonItemFloat,
            this.m_barButtonItemDock,
            this.m_barButtonItemDockTabbed,
            this.m_barSubItemView,
            this.m_barButtonItemHardwareView,
            this.m_barButtonItemMachineryView,
            this.m_barSubItemAddNewPlot,
            this.m_barItemsCount,
            this.m_barSubItemTools,
            this.m_barButtonItemOptions,
            this.m_barStaticItemStatusBarLeft,
            this.m_barButtonItemUnitPreferences,
            this.m_barButtonItemStartStop,
            this.m_barSubItemPlot,
            this.m_barItemDataSourceConnectionStatus,
            this.m_barButtonItemTimeRange,
            this.m_barButtonItemProjectExplorer,
            this.m_barSubItemEdit,
            this.m_barButtonItemCut,
            this.m_barButtonItemCopy,
            this.m_barButtonItemPaste,
            this.m_barButtonItemNoActivePlot,
            this.m_barButtonItemPrint,
            this.m_barButtonItemPrintPreview,
            this.m_barButtonItemReport,
            this.m_barSubItemRecentProject,
            this.m_barButtonItemFullScreenMode,
            this.barLinkContainerItem1,
            this.barButtonItem1,
            this.barButtonItem2,
            this.m_barButtonItemExport,
            this.m_barEditItemLoadingData,
            this.m_barListItemTimestampTimeZone,
            this.m_barButtonItemSaveDebugInfo,
            this.m_barButtonItemDataSourceManager});
			this.m_barManager.MainMenu = this.m_barMainMenu;
			this.m_barManager.MaxItemId = 87;
			this.m_barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemMarqueeProgressBar});
			this.m_barManager.StatusBar = this.m_barStatus;
			this.m_barManager.ToolTipController = this.m_toolTipController;
			this.m_barManager.HighlightedLinkChanged += new DevExpress.XtraBars.HighlightedLinkChangedEventHandler(this.OnBarManagerHighlightedLinkChanged);
			// 
			// m_barStandard
			// 
			this.m_barStandard.BarName = "Standard";
			this.m_barStandard.DockCol = 0;
			this.m_barStandard.DockRow = 1;
			this.m_barStandard.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.m_barStandard.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemNewProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemOpenProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSaveProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemStartStop, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemFullScreenMode)});
			this.m_barStandard.OptionsBar.AllowQuickCustomization = false;
			this.m_barStandard.OptionsBar.DisableClose = true;
			resources.ApplyResources(this.m_barStandard, "m_barStandard");
			// 
			// m_barButtonItemNewProject
			// 
			resources.ApplyResources(this.m_barButtonItemNewProject, "m_barButtonItemNewProject");
			this.m_barButtonItemNewProject.CategoryGuid = new System.Guid("96fae71a-3012-4fea-84fc-a5a19fdd9e6c");
			this.m_barButtonItemNewProject.Id = 6;
			this.m_barButtonItemNewProject.ImageIndex = 0;
			this.m_barButtonItemNewProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control));
			this.m_barButtonItemNewProject.Name = "m_barButtonItemNewProject";
			this.m_barButtonItemNewProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewProjectClick);
			// 
			// m_barButtonItemOpenProject
			// 
			resources.ApplyResources(this.m_barButtonItemOpenProject, "m_barButtonItemOpenProject");
			this.m_barButtonItemOpenProject.CategoryGuid = new System.Guid("96fae71a-3012-4fea-84fc-a5a19fdd9e6c");
			this.m_barButtonItemOpenProject.Id = 9;
			this.m_barButtonItemOpenProject.ImageIndex = 1;
			this.m_barButtonItemOpenProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control));
			this.m_barButtonItemOpenProject.Name = "m_barButtonItemOpenProject";
			this.m_barButtonItemOpenProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenProjectClick);
			// 
			// m_barButtonItemSaveProject
			// 
			resources.ApplyResources(this.m_barButtonItemSaveProject, "m_barButtonItemSaveProject");
			this.m_barButtonItemSaveProject.CategoryGuid = new System.Guid("96fae71a-3012-4fea-84fc-a5a19fdd9e6c");
			this.m_barButtonItemSaveProject.Id = 11;
			this.m_barButtonItemSaveProject.ImageIndex = 2;
			this.m_barButtonItemSaveProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
			this.m_barButtonItemSaveProject.Name = "m_barButtonItemSaveProject";
			this.m_barButtonItemSaveProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveProjectClick);
			// 
			// m_barButtonItemCut
			// 
			resources.ApplyResources(this.m_barButtonItemCut, "m_barButtonItemCut");
			this.m_barButtonItemCut.CategoryGuid = new System.Guid("b489e24d-f334-4473-8352-e0008b83daf8");
			this.m_barButtonItemCut.Id = 53;
			this.m_barButtonItemCut.ImageIndex = 22;
			this.m_barButtonItemCut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control));
			this.m_barButtonItemCut.Name = "m_barButtonItemCut";
			this.m_barButtonItemCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemCutItemClick);
			// 
			// m_barButtonItemCopy
			// 
			resources.ApplyResources(this.m_barButtonItemCopy, "m_barButtonItemCopy");
			this.m_barButtonItemCopy.CategoryGuid = new System.Guid("b489e24d-f334-4473-8352-e0008b83daf8");
			this.m_barButtonItemCopy.Id = 54;
			this.m_barButtonItemCopy.ImageIndex = 23;
			this.m_barButtonItemCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control));
			this.m_barButtonItemCopy.Name = "m_barButtonItemCopy";
			this.m_barButtonItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemCopyItemClick);
			// 
			// m_barButtonItemPaste
			// 
			resources.ApplyResources(this.m_barButtonItemPaste, "m_barButtonItemPaste");
			this.m_barButtonItemPaste.CategoryGuid = new System.Guid("b489e24d-f334-4473-8352-e0008b83daf8");
			this.m_barButtonItemPaste.Id = 55;
			this.m_barButtonItemPaste.ImageIndex = 24;
			this.m_barButtonItemPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control));
			this.m_barButtonItemPaste.Name = "m_barButtonItemPaste";
			this.m_barButtonItemPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemPasteItemClick);
			// 
			// m_barButtonItemStartStop
			// 
			resources.ApplyResources(this.m_barButtonItemStartStop, "m_barButtonItemStartStop");
			this.m_barButtonItemStartStop.Id = 40;
			this.m_barButtonItemStartStop.ImageIndex = ch.AlraBex.Lantaria.Client.Vision.MainForm.PLAY_ICON_IMAGE_INDEX;
			this.m_barButtonItemStartStop.Name = "m_barButtonItemStartStop";
			this.m_barButtonItemStartStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemStartStopItemClick);
			// 
			// m_barButtonItemFullScreenMode
			// 
			resources.ApplyResources(this.m_barButtonItemFullScreenMode, "m_barButtonItemFullScreenMode");
			this.m_barButtonItemFullScreenMode.CategoryGuid = new System.Guid("de3aec99-0e87-4e88-bec4-2ceada8113f8");
			this.m_barButtonItemFullScreenMode.Id = 65;
			this.m_barButtonItemFullScreenMode.ImageIndex = 27;
			this.m_barButtonItemFullScreenMode.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F11);
			this.m_barButtonItemFullScreenMode.Name = "m_barButtonItemFullScreenMode";
			this.m_barButtonItemFullScreenMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemFullScreenItemClick);
			// 
			// m_barMainMenu
			// 
			this.m_barMainMenu.BarName = "Menu";
			this.m_barMainMenu.DockCol = 0;
			this.m_barMainMenu.DockRow = 0;
			this.m_barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.m_barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemView),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemPlot),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemHelp)});
			this.m_barMainMenu.OptionsBar.DrawDragBorder = false;
			this.m_barMainMenu.OptionsBar.MultiLine = true;
			this.m_barMainMenu.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.m_barMainMenu, "m_barMainMenu");
			// 
			// m_barSubItemFile
			// 
			resources.ApplyResources(this.m_barSubItemFile, "m_barSubItemFile");
			this.m_barSubItemFile.CategoryGuid = new System.Guid("8f07cb3b-40b2-4c44-89d8-28d94a281486");
			this.m_barSubItemFile.Id = 2;
			this.m_barSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemNewProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemOpenProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSaveProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSaveProjectAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDataSourceManager),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCloseProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemAddNewPlot, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemPrintPreview, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemRecentProject, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExit, true)});
			this.m_barSubItemFile.Name = "m_barSubItemFile";
			// 
			// m_barButtonItemSaveProjectAs
			// 
			resources.ApplyResources(this.m_barButtonItemSaveProjectAs, "m_barButtonItemSaveProjectAs");
			this.m_barButtonItemSaveProjectAs.CategoryGuid = new System.Guid("96fae71a-3012-4fea-84fc-a5a19fdd9e6c");
			this.m_barButtonItemSaveProjectAs.Id = 12;
			this.m_barButtonItemSaveProjectAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift))));
			this.m_barButtonItemSaveProjectAs.Name = "m_barButtonItemSaveProjectAs";
			this.m_barButtonItemSaveProjectAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveProjectAsClick);
			// 
			// m_barButtonItemDataSourceManager
			// 
			resources.ApplyResources(this.m_barButtonItemDataSourceManager, "m_barButtonItemDataSourceManager");
			this.m_barButtonItemDataSourceManager.CategoryGuid = new System.Guid("96fae71a-3012-4fea-84fc-a5a19fdd9e6c");
			this.m_barButtonItemDataSourceManager.Id = 85;
			this.m_barButtonItemDataSourceManager.Name = "m_barButtonItemDataSourceManager";
			this.m_barButtonItemDataSourceManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDataSourceManagerClick);
			// 
			// m_barButtonItemCloseProject
			// 
			resources.ApplyResources(this.m_barButtonItemCloseProject, "m_barButtonItemCloseProject");
			this.m_barButtonItemCloseProject.CategoryGuid = new System.Guid("96fae71a-3012-4fea-84fc-a5a19fdd9e6c");
			this.m_barButtonItemCloseProject.Id = 10;
			this.m_barButtonItemCloseProject.Name = "m_barButtonItemCloseProject";
			this.m_barButtonItemCloseProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseProjectClick);
			// 
			// m_barSubItemAddNewPlot
			// 
			resources.ApplyResources(this.m_barSubItemAddNewPlot, "m_barSubItemAddNewPlot");
			this.m_barSubItemAddNewPlot.CategoryGuid = new System.Guid("96fae71a-3012-4fea-84fc-a5a19fdd9e6c");
			this.m_barSubItemAddNewPlot.Id = 23;
			this.m_barSubItemAddNewPlot.Name = "m_barSubItemAddNewPlot";
			// 
			// m_barButtonItemPrintPreview
			// 
			resources.ApplyResources(this.m_barButtonItemPrintPreview, "m_barButtonItemPrintPreview");
			this.m_barButtonItemPrintPreview.Id = 60;
			this.m_barButtonItemPrintPreview.ImageIndex = 25;
			this.m_barButtonItemPrintPreview.Name = "m_barButtonItemPrintPreview";
			this.m_barButtonItemPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPrintPreviewClick);
			// 
			// m_barButtonItemPrint
			// 
			resources.ApplyResources(this.m_barButtonItemPrint, "m_barButtonItemPrint");
			this.m_barButtonItemPrint.Id = 59;
			this.m_barButtonItemPrint.ImageIndex = 26;
			this.m_barButtonItemPrint.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control));
			this.m_barButtonItemPrint.Name = "m_barButtonItemPrint";
			this.m_barButtonItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPrintClick);
			// 
			// m_barSubItemRecentProject
			// 
			resources.ApplyResources(this.m_barSubItemRecentProject, "m_barSubItemRecentProject");
			this.m_barSubItemRecentProject.Id = 62;
			this.m_barSubItemRecentProject.Name = "m_barSubItemRecentProject";
			// 
			// m_barButtonItemExit
			// 
			resources.ApplyResources(this.m_barButtonItemExit, "m_barButtonItemExit");
			this.m_barButtonItemExit.CategoryGuid = new System.Guid("96fae71a-3012-4fea-84fc-a5a19fdd9e6c");
			this.m_barButtonItemExit.Id = 7;
			this.m_barButtonItemExit.Name = "m_barButtonItemExit";
			this.m_barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExitClick);
			// 
			// m_barSubItemEdit
			// 
			resources.ApplyResources(this.m_barSubItemEdit, "m_barSubItemEdit");
			this.m_barSubItemEdit.CategoryGuid = new System.Guid("8f07cb3b-40b2-4c44-89d8-28d94a281486");
			this.m_barSubItemEdit.Id = 52;
			this.m_barSubItemEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCut),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemPaste)});
			this.m_barSubItemEdit.Name = "m_barSubItemEdit";
			// 
			// m_barSubItemView
			// 
			resources.ApplyResources(this.m_barSubItemView, "m_barSubItemView");
			this.m_barSubItemView.CategoryGuid = new System.Guid("8f07cb3b-40b2-4c44-89d8-28d94a281486");
			this.m_barSubItemView.Id = ch.AlraBex.Lantaria.Client.Vision.MainForm.PAUSE_ICON_IMAGE_INDEX;
			this.m_barSubItemView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemHardwareView),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemMachineryView),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemTimeRange),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemProjectExplorer),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemFullScreenMode, true)});
			this.m_barSubItemView.Name = "m_barSubItemView";
			// 
			// m_barButtonItemHardwareView
			// 
			resources.ApplyResources(this.m_barButtonItemHardwareView, "m_barButtonItemHardwareView");
			this.m_barButtonItemHardwareView.CategoryGuid = new System.Guid("de3aec99-0e87-4e88-bec4-2ceada8113f8");
			this.m_barButtonItemHardwareView.Id = 19;
			this.m_barButtonItemHardwareView.Name = "m_barButtonItemHardwareView";
			this.m_barButtonItemHardwareView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemHardwareViewClick);
			// 
			// m_barButtonItemMachineryView
			// 
			resources.ApplyResources(this.m_barButtonItemMachineryView, "m_barButtonItemMachineryView");
			this.m_barButtonItemMachineryView.CategoryGuid = new System.Guid("de3aec99-0e87-4e88-bec4-2ceada8113f8");
			this.m_barButtonItemMachineryView.Id = 20;
			this.m_barButtonItemMachineryView.Name = "m_barButtonItemMachineryView";
			this.m_barButtonItemMachineryView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemMachineryViewClick);
			// 
			// m_barButtonItemTimeRange
			// 
			resources.ApplyResources(this.m_barButtonItemTimeRange, "m_barButtonItemTimeRange");
			this.m_barButtonItemTimeRange.CategoryGuid = new System.Guid("de3aec99-0e87-4e88-bec4-2ceada8113f8");
			this.m_barButtonItemTimeRange.Id = 49;
			this.m_barButtonItemTimeRange.Name = "m_barButtonItemTimeRange";
			this.m_barButtonItemTimeRange.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemTimeRangeClick);
			// 
			// m_barButtonItemProjectExplorer
			// 
			resources.ApplyResources(this.m_barButtonItemProjectExplorer, "m_barButtonItemProjectExplorer");
			this.m_barButtonItemProjectExplorer.CategoryGuid = new System.Guid("de3aec99-0e87-4e88-bec4-2ceada8113f8");
			this.m_barButtonItemProjectExplorer.Id = 50;
			this.m_barButtonItemProjectExplorer.Name = "m_barButtonItemProjectExplorer";
			this.m_barButtonItemProjectExplorer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemProjectExplorerItemClick);
			// 
			// m_barSubItemPlot
			// 
			resources.ApplyResources(this.m_barSubItemPlot, "m_barSubItemPlot");
			this.m_barSubItemPlot.CategoryGuid = new System.Guid("8f07cb3b-40b2-4c44-89d8-28d94a281486");
			this.m_barSubItemPlot.Id = 42;
			this.m_barSubItemPlot.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemNoActivePlot)});
			this.m_barSubItemPlot.Name = "m_barSubItemPlot";
			this.m_barSubItemPlot.GetItemData += new System.EventHandler(this.OnSubItemPlotGetItemData);
			// 
			// m_barButtonItemNoActivePlot
			// 
			resources.ApplyResources(this.m_barButtonItemNoActivePlot, "m_barButtonItemNoActivePlot");
			this.m_barButtonItemNoActivePlot.Enabled = false;
			this.m_barButtonItemNoActivePlot.Id = 58;
			this.m_barButtonItemNoActivePlot.Name = "m_barButtonItemNoActivePlot";
			// 
			// m_barSubItemTools
			// 
			resources.ApplyResources(this.m_barSubItemTools, "m_barSubItemTools");
			this.m_barSubItemTools.CategoryGuid = new System.Guid("8f07cb3b-40b2-4c44-89d8-28d94a281486");
			this.m_barSubItemTools.Id = 27;
			this.m_barSubItemTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemUnitPreferences)});
			this.m_barSubItemTools.Name = "m_barSubItemTools";
			// 
			// m_barButtonItemExport
			// 
			resources.ApplyResources(this.m_barButtonItemExport, "m_barButtonItemExport");
			this.m_barButtonItemExport.CategoryGuid = new System.Guid("87c9e651-f443-4e34-99d4-b9632c8e35dc");
			this.m_barButtonItemExport.Enabled = false;
			this.m_barButtonItemExport.Id = 70;
			this.m_barButtonItemExport.Name = "m_barButtonItemExport";
			this.m_barButtonItemExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemExportViewClick);
			// 
			// m_barButtonItemReport
			// 
			resources.ApplyResources(this.m_barButtonItemReport, "m_barButtonItemReport");
			this.m_barButtonItemReport.Id = 61;
			this.m_barButtonItemReport.Name = "m_barButtonItemReport";
			this.m_barButtonItemReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemReportClick);
			// 
			// m_barButtonItemOptions
			// 
			resources.ApplyResources(this.m_barButtonItemOptions, "m_barButtonItemOptions");
			this.m_barButtonItemOptions.CategoryGuid = new System.Guid("87c9e651-f443-4e34-99d4-b9632c8e35dc");
			this.m_barButtonItemOptions.Id = 28;
			this.m_barButtonItemOptions.Name = "m_barButtonItemOptions";
			this.m_barButtonItemOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBtnToolsOptionsClick);
			// 
			// m_barButtonItemUnitPreferences
			// 
			resources.ApplyResources(this.m_barButtonItemUnitPreferences, "m_barButtonItemUnitPreferences");
			this.m_barButtonItemUnitPreferences.CategoryGuid = new System.Guid("87c9e651-f443-4e34-99d4-b9632c8e35dc");
			this.m_barButtonItemUnitPreferences.Id = 31;
			this.m_barButtonItemUnitPreferences.Name = "m_barButtonItemUnitPreferences";
			this.m_barButtonItemUnitPreferences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemUnitPreferencesItemClick);
			// 
			// m_barSubItemWindow
			// 
			resources.ApplyResources(this.m_barSubItemWindow, "m_barSubItemWindow");
			this.m_barSubItemWindow.CategoryGuid = new System.Guid("8f07cb3b-40b2-4c44-89d8-28d94a281486");
			this.m_barSubItemWindow.Id = 13;
			this.m_barSubItemWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemFloat),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDock),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDockTabbed)});
			this.m_barSubItemWindow.Name = "m_barSubItemWindow";
			this.m_barSubItemWindow.GetItemData += new System.EventHandler(this.OnMnuWindowGetItemData);
			// 
			// m_barButtonItemFloat
			// 
			resources.ApplyResources(this.m_barButtonItemFloat, "m_barButtonItemFloat");
			this.m_barButtonItemFloat.CategoryGuid = new System.Guid("63d09c69-b0c2-498f-ae46-2c5759f24edf");
			this.m_barButtonItemFloat.Id = 14;
			this.m_barButtonItemFloat.Name = "m_barButtonItemFloat";
			this.m_barButtonItemFloat.Visibility = DevExpress.XtraBars.BarItemVisibility.Independent;
			this.m_barButtonItemFloat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFloatClick);
			// 
			// m_barButtonItemDock
			// 
			resources.ApplyResources(this.m_barButtonItemDock, "m_barButtonItemDock");
			this.m_barButtonItemDock.CategoryGuid = new System.Guid("63d09c69-b0c2-498f-ae46-2c5759f24edf");
			this.m_barButtonItemDock.Id = 15;
			this.m_barButtonItemDock.Name = "m_barButtonItemDock";
			this.m_barButtonItemDock.Visibility = DevExpress.XtraBars.BarItemVisibility.Independent;
			this.m_barButtonItemDock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockClick);
			// 
			// m_barButtonItemDockTabbed
			// 
			resources.ApplyResources(this.m_barButtonItemDockTabbed, "m_barButtonItemDockTabbed");
			this.m_barButtonItemDockTabbed.CategoryGuid = new System.Guid("63d09c69-b0c2-498f-ae46-2c5759f24edf");
			this.m_barButtonItemDockTabbed.Id = 16;
			this.m_barButtonItemDockTabbed.Name = "m_barButtonItemDockTabbed";
			this.m_barButtonItemDockTabbed.Visibility = DevExpress.XtraBars.BarItemVisibility.Independent;
			this.m_barButtonItemDockTabbed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockTabbedClick);
			// 
			// m_barSubItemHelp
			// 
			resources.ApplyResources(this.m_barSubItemHelp, "m_barSubItemHelp");
			this.m_barSubItemHelp.CategoryGuid = new System.Guid("8f07cb3b-40b2-4c44-89d8-28d94a281486");
			this.m_barSubItemHelp.Id = 3;
			this.m_barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSaveDebugInfo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemAbout, true)});
			this.m_barSubItemHelp.Name = "m_barSubItemHelp";
			// 
			// m_barButtonItemSaveDebugInfo
			// 
			resources.ApplyResources(this.m_barButtonItemSaveDebugInfo, "m_barButtonItemSaveDebugInfo");
			this.m_barButtonItemSaveDebugInfo.Id = 84;
			this.m_barButtonItemSaveDebugInfo.Name = "m_barButtonItemSaveDebugInfo";
			this.m_barButtonItemSaveDebugInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemSaveDebugInfoItemClick);
			// 
			// m_barButtonItemAbout
			// 
			resources.ApplyResources(this.m_barButtonItemAbout, "m_barButtonItemAbout");
			this.m_barButtonItemAbout.CategoryGuid = new System.Guid("b05b5549-96a4-46ff-b9d6-ad114ab5c0f9");
			this.m_barButtonItemAbout.Id = 4;
			this.m_barButtonItemAbout.Name = "m_barButtonItemAbout";
			this.m_barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAboutClick);
			// 
			// m_barStatus
			// 
			this.m_barStatus.BarName = "Statusleiste";
			this.m_barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.m_barStatus.DockCol = 0;
			this.m_barStatus.DockRow = 0;
			this.m_barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.m_barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barStaticItemStatusBarLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barItemsCount),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.m_barEditItemLoadingData, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barListItemTimestampTimeZone),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barItemDataSourceConnectionStatus, true)});
			this.m_barStatus.OptionsBar.AllowQuickCustomization = false;
			this.m_barStatus.OptionsBar.DrawDragBorder = false;
			this.m_barStatus.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.m_barStatus, "m_barStatus");
			// 
			// m_barStaticItemStatusBarLeft
			// 
			this.m_barStaticItemStatusBarLeft.CategoryGuid = new System.Guid("a13c849d-d035-4105-891d-a850e4b18cf1");
			this.m_barStaticItemStatusBarLeft.Id = 29;
			this.m_barStaticItemStatusBarLeft.Name = "m_barStaticItemStatusBarLeft";
			this.m_barStaticItemStatusBarLeft.TextAlignment = System.Drawing.StringAlignment.Near;
			this.m_barStaticItemStatusBarLeft.Visibility = DevExpress.XtraBars.BarItemVisibility.Independent;
			// 
			// m_barItemsCount
			// 
			resources.ApplyResources(this.m_barItemsCount, "m_barItemsCount");
			this.m_barItemsCount.CategoryGuid = new System.Guid("a13c849d-d035-4105-891d-a850e4b18cf1");
			this.m_barItemsCount.Id = 25;
			this.m_barItemsCount.Name = "m_barItemsCount";
			this.m_barItemsCount.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// m_barEditItemLoadingData
			// 
			this.m_barEditItemLoadingData.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.m_barEditItemLoadingData.Border = ((DevExpress.XtraEditors.Controls.BorderStyles)((((DevExpress.XtraEditors.Controls.BorderStyles.Default | DevExpress.XtraEditors.Controls.BorderStyles.Simple) 
            | DevExpress.XtraEditors.Controls.BorderStyles.Style3D) 
            | DevExpress.XtraEditors.Controls.BorderStyles.NoBorder)));
			this.m_barEditItemLoadingData.Edit = this.m_repositoryItemMarqueeProgressBar;
			this.m_barEditItemLoadingData.EditHeight = 20;
			this.m_barEditItemLoadingData.EditValue = resources.GetObject("m_barEditItemLoadingData.EditValue");
			resources.ApplyResources(this.m_barEditItemLoadingData, "m_barEditItemLoadingData");
			this.m_barEditItemLoadingData.Id = 72;
			this.m_barEditItemLoadingData.Name = "m_barEditItemLoadingData";
			this.m_barEditItemLoadingData.Visibility = DevExpress.XtraBars.BarItemVisibility.Independent;
			// 
			// m_repositoryItemMarqueeProgressBar
			// 
			this.m_repositoryItemMarqueeProgressBar.Name = "m_repositoryItemMarqueeProgressBar";
			this.m_repositoryItemMarqueeProgressBar.ShowTitle = true;
			// 
			// m_barListItemTimestampTimeZone
			// 
			this.m_barListItemTimestampTimeZone.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.m_barListItemTimestampTimeZone, "m_barListItemTimestampTimeZone");
			this.m_barListItemTimestampTimeZone.Id = 83;
			this.m_barListItemTimestampTimeZone.ItemIndex = 0;
			this.m_barListItemTimestampTimeZone.Name = "m_barListItemTimestampTimeZone";
			this.m_barListItemTimestampTimeZone.ShowChecks = true;
			this.m_barListItemTimestampTimeZone.Strings.AddRange(new object[] {
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings"))),
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings1"))),
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings2"))),
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings3"))),
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings4"))),
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings5"))),
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings6"))),
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings7"))),
            ((object)(resources.GetObject("m_barListItemTimestampTimeZone.Strings8")))});
			this.m_barListItemTimestampTimeZone.Visibility = DevExpress.XtraBars.BarItemVisibility.Independent;
			// 
			// m_barItemDataSourceConnectionStatus
			// 
			this.m_barItemDataSourceConnectionStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.m_barItemDataSourceConnectionStatus.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			resources.ApplyResources(this.m_barItemDataSourceConnectionStatus, "m_barItemDataSourceConnectionStatus");
			this.m_barItemDataSourceConnectionStatus.CategoryGuid = new System.Guid("a13c849d-d035-4105-891d-a850e4b18cf1");
			this.m_barItemDataSourceConnectionStatus.DataProvider = null;
			this.m_barItemDataSourceConnectionStatus.DropDownControl = this.m_popupMenuDataInterface;
			this.m_barItemDataSourceConnectionStatus.Glyph = ((System.Drawing.Image)(resources.GetObject("m_barItemDataSourceConnectionStatus.Glyph")));
			this.m_barItemDataSourceConnectionStatus.Id = 47;
			this.m_barItemDataSourceConnectionStatus.Name = "m_barItemDataSourceConnectionStatus";
			this.m_barItemDataSourceConnectionStatus.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			// 
			// m_popupMenuDataInterface
			// 
			this.m_popupMenuDataInterface.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDataSourceManager)});
			this.m_popupMenuDataInterface.Manager = this.m_barManager;
			this.m_popupMenuDataInterface.Name = "m_popupMenuDataInterface";
			// 
			// m_barPlotting
			// 
			this.m_barPlotting.BarName = "Einzeichnen";
			this.m_barPlotting.DockCol = 1;
			this.m_barPlotting.DockRow = 1;
			this.m_barPlotting.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.m_barPlotting.Offset = 155;
			this.m_barPlotting.OptionsBar.AllowQuickCustomization = false;
			this.m_barPlotting.OptionsBar.AllowRename = true;
			this.m_barPlotting.OptionsBar.DisableClose = true;
			resources.ApplyResources(this.m_barPlotting, "m_barPlotting");
			// 
			// m_barPlot
			// 
			this.m_barPlot.BarName = "Plot";
			this.m_barPlot.DockCol = 2;
			this.m_barPlot.DockRow = 1;
			this.m_barPlot.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.m_barPlot.Offset = 219;
			this.m_barPlot.OptionsBar.AllowQuickCustomization = false;
			this.m_barPlot.OptionsBar.DisableClose = true;
			resources.ApplyResources(this.m_barPlot, "m_barPlot");
			// 
			// m_barAndDockingController
			// 
			this.m_barAndDockingController.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
			this.m_barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// m_dockManager
			// 
			this.m_dockManager.AutoHideSpeed = 999999;
			this.m_dockManager.Controller = this.m_barAndDockingController;
			this.m_dockManager.DockModeVS2005FadeFramesCount = 0;
			this.m_dockManager.Form = this;
			this.m_dockManager.MenuManager = this.m_barManager;
			this.m_dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.m_panelContainerHardwareMachineryView,
            this.m_panelContainerTimeRangeProjectExplorer});
			this.m_dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "System.Windows.Forms.StatusBar"});
			this.m_dockManager.Sizing += new DevExpress.XtraBars.Docking.SizingEventHandler(this.OnDockManagerSizing);
			this.m_dockManager.PopupMenuShowing += new DevExpress.XtraBars.Docking.PopupMenuShowingEventHandler(this.OnDockManagerPopupMenuShowing);
			this.m_dockManager.ActivePanelChanged += new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.OnDockManagerActivePanelChanged);
			// 
			// m_panelContainerHardwareMachineryView
			// 
			this.m_panelContainerHardwareMachineryView.ActiveChild = this.m_dockPanelMachineryView;
			this.m_panelContainerHardwareMachineryView.Controls.Add(this.m_dockPanelHardwareView);
			this.m_panelContainerHardwareMachineryView.Controls.Add(this.m_dockPanelMachineryView);
			this.m_panelContainerHardwareMachineryView.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
			this.m_panelContainerHardwareMachineryView.FloatVertical = true;
			this.m_panelContainerHardwareMachineryView.ID = new System.Guid("b5d2640b-24c7-4cf2-a793-a7cebc935355");
			resources.ApplyResources(this.m_panelContainerHardwareMachineryView, "m_panelContainerHardwareMachineryView");
			this.m_panelContainerHardwareMachineryView.Name = "m_panelContainerHardwareMachineryView";
			this.m_panelContainerHardwareMachineryView.OriginalSize = new System.Drawing.Size(220, 200);
			this.m_panelContainerHardwareMachineryView.Tabbed = true;
			// 
			// m_dockPanelMachineryView
			// 
			this.m_dockPanelMachineryView.Controls.Add(this.controlContainer2);
			this.m_dockPanelMachineryView.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.m_dockPanelMachineryView.FloatVertical = true;
			this.m_dockPanelMachineryView.ID = new System.Guid("e2b77277-dfe2-4fa2-ad61-f3ac9d260b0d");
			resources.ApplyResources(this.m_dockPanelMachineryView, "m_dockPanelMachineryView");
			this.m_dockPanelMachineryView.Name = "m_dockPanelMachineryView";
			this.m_dockPanelMachineryView.OriginalSize = new System.Drawing.Size(212, 434);
			// 
			// controlContainer2
			// 
			this.controlContainer2.Controls.Add(this._treeMachineryView);
			resources.ApplyResources(this.controlContainer2, "controlContainer2");
			this.controlContainer2.Name = "controlContainer2";
			// 
			// _treeMachineryView
			// 
			this._treeMachineryView.AllowDataEntitiesGridMultiSelect = true;
			this._treeMachineryView.AllowTreeMultiSelect = true;
			resources.ApplyResources(this._treeMachineryView, "_treeMachineryView");
			this._treeMachineryView.Name = "_treeMachineryView";
			this._treeMachineryView.ShowGridFilter = false;
			this._treeMachineryView.ShowSystemData = false;
			this._treeMachineryView.MouseLeftConfigurationTreeNode += OnConfigurationTreeMouseLeftConfigurationNode;
			this._treeMachineryView.MouseLeftDataEntitiesGridNode += OnConfigurationTreeMouseLeftDataEntitiesGridNode;
			// 
			// m_dockPanelHardwareView
			// 
			this.m_dockPanelHardwareView.Controls.Add(this.controlContainer1);
			this.m_dockPanelHardwareView.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.m_dockPanelHardwareView.ID = new System.Guid("f164f24b-d7ee-41db-9802-3da53c05167f");
			resources.ApplyResources(this.m_dockPanelHardwareView, "m_dockPanelHardwareView");
			this.m_dockPanelHardwareView.Name = "m_dockPanelHardwareView";
			this.m_dockPanelHardwareView.OriginalSize = new System.Drawing.Size(212, 434);
			// 
			// controlContainer1
			// 
			this.controlContainer1.Controls.Add(this._treeHardwareView);
			resources.ApplyResources(this.controlContainer1, "controlContainer1");
			this.controlContainer1.Name = "controlContainer1";
			// 
			// _treeHardwareView
			// 
			this._treeHardwareView.AllowDataEntitiesGridMultiSelect = true;
			this._treeHardwareView.AllowTreeMultiSelect = true;
			resources.ApplyResources(this._treeHardwareView, "_treeHardwareView");
			this._treeHardwareView.Name = "_treeHardwareView";
			this._treeHardwareView.ShowGridFilter = false;
			this._treeHardwareView.ShowSystemData = false;
			this._treeHardwareView.MouseLeftConfigurationTreeNode += OnConfigurationTreeMouseLeftConfigurationNode;
			this._treeHardwareView.MouseLeftDataEntitiesGridNode += OnConfigurationTreeMouseLeftDataEntitiesGridNode;
			// 
			// m_panelContainerTimeRangeProjectExplorer
			// 
			this.m_panelContainerTimeRangeProjectExplorer.ActiveChild = this.m_dockPanelTimeRange;
			this.m_panelContainerTimeRangeProjectExplorer.Controls.Add(this.m_dockPanelTimeRange);
			this.m_panelContainerTimeRangeProjectExplorer.Controls.Add(this.m_dockPanelProjectExplorer);
			this.m_panelContainerTimeRangeProjectExplorer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.m_panelContainerTimeRangeProjectExplorer.FloatVertical = true;
			this.m_panelContainerTimeRangeProjectExplorer.ID = new System.Guid("6ab71c1d-6d4f-42b2-99cf-b19a8fda4021");
			resources.ApplyResources(this.m_panelContainerTimeRangeProjectExplorer, "m_panelContainerTimeRangeProjectExplorer");
			this.m_panelContainerTimeRangeProjectExplorer.Name = "m_panelContainerTimeRangeProjectExplorer";
			this.m_panelContainerTimeRangeProjectExplorer.OriginalSize = new System.Drawing.Size(265, 200);
			this.m_panelContainerTimeRangeProjectExplorer.Tabbed = true;
			// 
			// m_dockPanelTimeRange
			// 
			this.m_dockPanelTimeRange.Controls.Add(this.m_controlContainerTimeRange);
			this.m_dockPanelTimeRange.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.m_dockPanelTimeRange.FloatSize = new System.Drawing.Size(200, 300);
			this.m_dockPanelTimeRange.FloatVertical = true;
			this.m_dockPanelTimeRange.ID = new System.Guid("3ea3e3e1-0ec2-49cc-b2c9-c1b8543968c1");
			resources.ApplyResources(this.m_dockPanelTimeRange, "m_dockPanelTimeRange");
			this.m_dockPanelTimeRange.Name = "m_dockPanelTimeRange";
			this.m_dockPanelTimeRange.OriginalSize = new System.Drawing.Size(257, 434);
			this.m_dockPanelTimeRange.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.OnDockPanelTimeRangeClosingPanel);
			// 
			// m_controlContainerTimeRange
			// 
			this.m_controlContainerTimeRange.Controls.Add(this.m_timeRangeUserControl);
			resources.ApplyResources(this.m_controlContainerTimeRange, "m_controlContainerTimeRange");
			this.m_controlContainerTimeRange.Name = "m_controlContainerTimeRange";
			// 
			// m_timeRangeUserControl
			// 
			resources.ApplyResources(this.m_timeRangeUserControl, "m_timeRangeUserControl");
			this.m_timeRangeUserControl.Name = "m_timeRangeUserControl";
			// 
			// m_dockPanelProjectExplorer
			// 
			this.m_dockPanelProjectExplorer.Controls.Add(this.dockPanel1_Container);
			this.m_dockPanelProjectExplorer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.m_dockPanelProjectExplorer.FloatSize = new System.Drawing.Size(200, 300);
			this.m_dockPanelProjectExplorer.FloatVertical = true;
			this.m_dockPanelProjectExplorer.ID = new System.Guid("05e193f8-f4c5-4916-92dc-bfbf2fcc444a");
			resources.ApplyResources(this.m_dockPanelProjectExplorer, "m_dockPanelProjectExplorer");
			this.m_dockPanelProjectExplorer.Name = "m_dockPanelProjectExplorer";
			this.m_dockPanelProjectExplorer.OriginalSize = new System.Drawing.Size(257, 434);
			// 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.m_projectExplorerControl);
			resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			// 
			// m_projectExplorerControl
			// 
			this.m_projectExplorerControl.CanCopy = false;
			this.m_projectExplorerControl.CanCut = false;
			this.m_projectExplorerControl.CanPaste = false;
			resources.ApplyResources(this.m_projectExplorerControl, "m_projectExplorerControl");
			this.m_projectExplorerControl.Name = "m_projectExplorerControl";
			// 
			// m_imageList
			// 
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imageList.Images.SetKeyName(0, "document-new.ico");
			this.m_imageList.Images.SetKeyName(1, "folder_open.ico");
			this.m_imageList.Images.SetKeyName(2, "save.ico");
			this.m_imageList.Images.SetKeyName(3, "save_as.ico");
			this.m_imageList.Images.SetKeyName(4, "4Chart's - Copie.ico");
			this.m_imageList.Images.SetKeyName(5, "6SelectInstrumentConfigAlarm2.ico");
			this.m_imageList.Images.SetKeyName(6, "420spectrum x.ico");
			this.m_imageList.Images.SetKeyName(7, "timeplot.bmp");
			this.m_imageList.Images.SetKeyName(8, "orbit_plot.bmp");
			this.m_imageList.Images.SetKeyName(9, "bode_plot.bmp");
			this.m_imageList.Images.SetKeyName(10, "document-new_light.ico");
			this.m_imageList.Images.SetKeyName(11, "folder_open_light.ico");
			this.m_imageList.Images.SetKeyName(12, "save_light.ico");
			this.m_imageList.Images.SetKeyName(13, "save_as_light.ico");
			this.m_imageList.Images.SetKeyName(14, "4Chart's - Copie_light.ico");
			this.m_imageList.Images.SetKeyName(15, "6SelectInstrumentConfigAlarm2_light.ico");
			this.m_imageList.Images.SetKeyName(16, "420spectrum x_light.ico");
			this.m_imageList.Images.SetKeyName(ch.AlraBex.Lantaria.Client.Vision.MainForm.PLAY_ICON_IMAGE_INDEX, "start-8.ico");
			this.m_imageList.Images.SetKeyName(ch.AlraBex.Lantaria.Client.Vision.MainForm.PAUSE_ICON_IMAGE_INDEX, "pause-8.ico");
			this.m_imageList.Images.SetKeyName(19, "new_window.ico");
			this.m_imageList.Images.SetKeyName(20, "window.ico");
			this.m_imageList.Images.SetKeyName(21, "line-chart.ico");
			this.m_imageList.Images.SetKeyName(22, "cut.ico");
			this.m_imageList.Images.SetKeyName(23, "copy.ico");
			this.m_imageList.Images.SetKeyName(24, "paste.ico");
			this.m_imageList.Images.SetKeyName(25, "print_preview.ico");
			this.m_imageList.Images.SetKeyName(26, "print.ico");
			this.m_imageList.Images.SetKeyName(27, "expand.ico");
			this.m_imageList.Images.SetKeyName(28, "zoom-in.ico");
			// 
			// barLinkContainerItem1
			// 
			resources.ApplyResources(this.barLinkContainerItem1, "barLinkContainerItem1");
			this.barLinkContainerItem1.Id = 67;
			this.barLinkContainerItem1.Name = "barLinkContainerItem1";
			// 
			// barButtonItem1
			// 
			resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
			this.barButtonItem1.Id = 68;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// barButtonItem2
			// 
			resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
			this.barButtonItem2.Id = 69;
			this.barButtonItem2.Name = "barButtonItem2";
			// 
			// m_toolTipController
			// 
			this.m_toolTipController.AllowHtmlText = true;
			this.m_toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// treeListColumn2
			// 
			resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
			this.treeListColumn2.FieldName = "caption";
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.OptionsColumn.AllowEdit = false;
			this.treeListColumn2.OptionsColumn.ReadOnly = true;
			// 
			// treeListColumn1
			// 
			resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
			this.treeListColumn1.FieldName = "caption";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.OptionsColumn.AllowEdit = false;
			this.treeListColumn1.OptionsColumn.ReadOnly = true;
			// 
			// m_homePageControl
			// 
			this.m_homePageControl.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			resources.ApplyResources(this.m_homePageControl, "m_homePageControl");
			this.m_homePageControl.Name = "m_homePageControl";
			this.m_homePageControl.ConnectToDataSourceAsked += new System.Action<ch.AlraBex.Lantaria.Client.DataSourceEntry>(this.OnHomePageControlConnectToDataSourceAsked);
			this.m_homePageControl.OpenProjectAsked += new System.Action<ch.AlraBex.Lantaria.Client.FileEntry>(this.OnHomePageControlOpenProjectAsked);
			this.m_homePageControl.OnHelpActionAsked += new System.Action<ch.AlraBex.Lantaria.Actions.HelpAction>(this.OnHomePageControlOnHelpActionAsked);
			// 
			// m_alertControl
			// 
			this.m_alertControl.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.OnAlertControlFormLoad);
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_homePageControl);
			this.Controls.Add(this.m_panelContainerHardwareMachineryView);
			this.Controls.Add(this.m_panelContainerTimeRangeProjectExplorer);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormClosing);
			this.Load += new System.EventHandler(this.OnMainFormLoad);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnMainFormDragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnMainFormDragEnter);
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemMarqueeProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_popupMenuDataInterface)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_barAndDockingController)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).EndInit();
			this.m_panelContainerHardwareMachineryView.ResumeLayout(false);
			this.m_dockPanelMachineryView.ResumeLayout(false);
			this.controlContainer2.ResumeLayout(false);
			this.m_dockPanelHardwareView.ResumeLayout(false);
			this.controlContainer1.ResumeLayout(false);
			this.m_panelContainerTimeRangeProjectExplorer.ResumeLayout(false);
			this.m_dockPanelTimeRange.ResumeLayout(false);
			this.m_controlContainerTimeRange.ResumeLayout(false);
			this.m_controlContainerTimeRange.PerformLayout();
			this.m_dockPanelProjectExplorer.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
