using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Settings;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;
using DevExpress.XtraEditors.Popup;
using Point = System.Drawing.Point;
using System.ComponentModel.Design.Serialization;

#pragma warning disable CS8632, IDE0055, IDE0070

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    /// <summary>
    /// The main form of the application.
    /// </summary>
    public partial class MainForm : ch.AlraBex.Lantaria.Forms.LantariaMainForm, IUiControlSelector
    {
        #region Construction and destruction
        /// <summary>
        /// Builds the form's bars, dock panels and tabbed documents between paired
        /// BeginInit/EndInit and Suspend/ResumeLayout calls. Each bar item Id must stay unique and
        /// below MaxItemId 51; the highest used is 50. ImageIndex values point into m_imageList's
        /// key order, so reordering those images changes button icons.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new global::DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::ch.AlraBex.Lantaria.Client.Mimic.MimicSplashScreen), true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_barManager = new global::DevExpress.XtraBars.BarManager(this.components);
            this.m_barProjectTools = new global::DevExpress.XtraBars.Bar();
            this.m_btnNewProject = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnOpenProject = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnSaveProject = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnCut = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnCopy = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnPaste = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnNewMimic = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnFullScreen = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_barMainMenu = new global::DevExpress.XtraBars.Bar();
            this.m_mnuFile = new global::DevExpress.XtraBars.BarSubItem();
            this.m_btnSaveProjectAs = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemDataSourceManager = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnCloseProject = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemImport = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_barSubItemRecentProjects = new global::DevExpress.XtraBars.BarSubItem();
            this.m_btnExit = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_mnuEdit = new global::DevExpress.XtraBars.BarSubItem();
            this.barSubItem1 = new global::DevExpress.XtraBars.BarSubItem();
            this.m_btnHardwareView = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnMachineryView = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnToolBox = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnProperties = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_mnuTools = new global::DevExpress.XtraBars.BarSubItem();
            this.m_btnOptions = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnUnitPreferences = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_mnuWindow = new global::DevExpress.XtraBars.BarSubItem();
            this.m_mnuHelp = new global::DevExpress.XtraBars.BarSubItem();
            this.m_btnSaveDebugInfo = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnAbout = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_barStatus = new global::DevExpress.XtraBars.Bar();
            this.m_barItemDataSourceConnectionStatus = new ch.AlraBex.Lantaria.Client.Winform.DataSourceConnectionStatusBarItem();
            this.m_popupMenuDataInterface = new global::DevExpress.XtraBars.PopupMenu(this.components);
            this.m_barMimicTools = new global::DevExpress.XtraBars.Bar();
            this.m_barStaticItemMimicName = new global::DevExpress.XtraBars.BarStaticItem();
            this.m_btnStartStopMimic = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnAutoRun = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnEditMode = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnBringToFront = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnSendToBack = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnFillColor = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_btnBorderColor = new global::DevExpress.XtraBars.BarButtonItem();
            this.m_barAndDockingController = new global::DevExpress.XtraBars.BarAndDockingController(this.components);
            this.m_barDockControlTop = new global::DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlBottom = new global::DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlLeft = new global::DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlRight = new global::DevExpress.XtraBars.BarDockControl();
            this.m_dockManager = new global::DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer1 = new global::DevExpress.XtraBars.Docking.DockPanel();
            this.m_dpToolbox = new global::DevExpress.XtraBars.Docking.DockPanel();
            this.m_pnlToolbox = new global::DevExpress.XtraBars.Docking.ControlContainer();
            this.m_toolbox = new ch.AlraBex.Lantaria.Client.Mimic.ToolboxControl();
            this.m_dpPropertiesView = new global::DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer5 = new global::DevExpress.XtraBars.Docking.ControlContainer();
            this.m_propertiesControl = new ch.AlraBex.Lantaria.Client.Mimic.PropertiesControl();
            this.panelContainer3 = new global::DevExpress.XtraBars.Docking.DockPanel();
            this.m_dpMachineryView = new global::DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer4 = new global::DevExpress.XtraBars.Docking.ControlContainer();
            this.m_treeMachineryView = new ch.AlraBex.Lantaria.Controls.ConfigurationTreeControl(null);
            this.m_dpHardwareView = new global::DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new global::DevExpress.XtraBars.Docking.ControlContainer();
            this.m_treeHardwareView = new ch.AlraBex.Lantaria.Controls.ConfigurationTreeControl(null);
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.controlContainer3 = new global::DevExpress.XtraBars.Docking.ControlContainer();
            this.m_documentManager = new global::DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.m_tabbedView = new global::DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.m_alertControl = new global::DevExpress.XtraBars.Alerter.AlertControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuDataInterface)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.m_dpToolbox.SuspendLayout();
            this.m_pnlToolbox.SuspendLayout();
            this.m_dpPropertiesView.SuspendLayout();
            this.controlContainer5.SuspendLayout();
            this.panelContainer3.SuspendLayout();
            this.m_dpMachineryView.SuspendLayout();
            this.controlContainer4.SuspendLayout();
            this.m_dpHardwareView.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabbedView)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 2000;
            // 
            // m_barManager
            // 
            this.m_barManager.AllowCustomization = false;
            this.m_barManager.AllowQuickCustomization = false;
            this.m_barManager.AllowShowToolbarsPopup = false;
            this.m_barManager.Bars.AddRange(new global::DevExpress.XtraBars.Bar[] {
            this.m_barProjectTools,
            this.m_barMainMenu,
            this.m_barStatus,
            this.m_barMimicTools});
            this.m_barManager.Controller = this.m_barAndDockingController;
            this.m_barManager.DockControls.Add(this.m_barDockControlTop);
            this.m_barManager.DockControls.Add(this.m_barDockControlBottom);
            this.m_barManager.DockControls.Add(this.m_barDockControlLeft);
            this.m_barManager.DockControls.Add(this.m_barDockControlRight);
            this.m_barManager.DockManager = this.m_dockManager;
            this.m_barManager.Form = this;
            this.m_barManager.Images = this.m_imageList;
            this.m_barManager.Items.AddRange(new global::DevExpress.XtraBars.BarItem[] {
            this.m_mnuFile,
            this.m_mnuHelp,
            this.m_btnNewProject,
            this.m_btnOpenProject,
            this.m_btnSaveProject,
            this.m_btnNewMimic,
            this.m_btnExit,
            this.m_btnSaveProjectAs,
            this.m_btnAbout,
            this.m_btnCloseProject,
            this.m_btnStartStopMimic,
            this.m_btnAutoRun,
            this.m_btnEditMode,
            this.m_btnBringToFront,
            this.m_btnSendToBack,
            this.m_btnFillColor,
            this.m_btnBorderColor,
            this.m_mnuTools,
            this.m_btnOptions,
            this.m_barItemDataSourceConnectionStatus,
            this.m_barStaticItemMimicName,
            this.m_barSubItemRecentProjects,
            this.m_btnCopy,
            this.m_btnPaste,
            this.m_btnCut,
            this.m_mnuEdit,
            this.m_btnFullScreen,
            this.barSubItem1,
            this.m_btnHardwareView,
            this.m_btnMachineryView,
            this.m_btnToolBox,
            this.m_btnProperties,
            this.m_btnUnitPreferences,
            this.m_mnuWindow,
            this.m_btnSaveDebugInfo,
            this.m_barButtonItemImport,
            this.m_barButtonItemDataSourceManager});
            this.m_barManager.MainMenu = this.m_barMainMenu;
            this.m_barManager.MaxItemId = 51;
            this.m_barManager.StatusBar = this.m_barStatus;
            this.m_barManager.HighlightedLinkChanged += new global::DevExpress.XtraBars.HighlightedLinkChangedEventHandler(this.OnBarManagerHighlightedLinkChanged);
            // 
            // m_barProjectTools
            // 
            this.m_barProjectTools.BarName = "Projektwerkzeuge";
            this.m_barProjectTools.DockCol = 0;
            this.m_barProjectTools.DockRow = 1;
            this.m_barProjectTools.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
            this.m_barProjectTools.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnNewProject),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnOpenProject),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnSaveProject),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnCut, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnCopy),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnPaste),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnNewMimic, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnFullScreen, true)});
            this.m_barProjectTools.OptionsBar.AllowQuickCustomization = false;
            this.m_barProjectTools.OptionsBar.DisableClose = true;
            this.m_barProjectTools.Text = "Projektwerkzeuge";
            // 
            // m_btnNewProject
            // 
            this.m_btnNewProject.Caption = "Neu";
            this.m_btnNewProject.Id = 2;
            this.m_btnNewProject.ImageIndex = 0;
            this.m_btnNewProject.ItemShortcut = new global::DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N))));
            this.m_btnNewProject.Name = "m_btnNewProject";
            this.m_btnNewProject.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnNewProjectClick);
            // 
            // m_btnOpenProject
            // 
            this.m_btnOpenProject.Caption = "Ö&ffnen...";
            this.m_btnOpenProject.Id = 3;
            this.m_btnOpenProject.ImageIndex = 1;
            this.m_btnOpenProject.ItemShortcut = new global::DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O))));
            this.m_btnOpenProject.Name = "m_btnOpenProject";
            this.m_btnOpenProject.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenProjectClick);
            // 
            // m_btnSaveProject
            // 
            this.m_btnSaveProject.Caption = "Sp&eichern";
            this.m_btnSaveProject.Id = 4;
            this.m_btnSaveProject.ImageIndex = 2;
            this.m_btnSaveProject.ItemShortcut = new global::DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S))));
            this.m_btnSaveProject.Name = "m_btnSaveProject";
            this.m_btnSaveProject.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveProjectClick);
            // 
            // m_btnCut
            // 
            this.m_btnCut.Caption = "Ausschneiden";
            this.m_btnCut.Enabled = false;
            this.m_btnCut.Id = 33;
            this.m_btnCut.ImageIndex = 9;
            this.m_btnCut.ItemShortcut = new global::DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X))));
            this.m_btnCut.Name = "m_btnCut";
            this.m_btnCut.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnCutItemClick);
            // 
            // m_btnCopy
            // 
            this.m_btnCopy.Caption = "&Kopieren";
            this.m_btnCopy.Enabled = false;
            this.m_btnCopy.Id = 30;
            this.m_btnCopy.ImageIndex = 8;
            this.m_btnCopy.ItemShortcut = new global::DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C))));
            this.m_btnCopy.Name = "m_btnCopy";
            this.m_btnCopy.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyItemClick);
            // 
            // m_btnPaste
            // 
            this.m_btnPaste.Caption = "&Einfügen";
            this.m_btnPaste.Enabled = false;
            this.m_btnPaste.Id = 31;
            this.m_btnPaste.ImageIndex = 10;
            this.m_btnPaste.ItemShortcut = new global::DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V))));
            this.m_btnPaste.Name = "m_btnPaste";
            this.m_btnPaste.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnPasteItemClick);
            // 
            // m_btnNewMimic
            // 
            this.m_btnNewMimic.Caption = "Mimic hinzufügen";
            this.m_btnNewMimic.Enabled = false;
            this.m_btnNewMimic.Id = 7;
            this.m_btnNewMimic.Name = "m_btnNewMimic";
            this.m_btnNewMimic.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnNewMimicClick);
            // 
            // m_btnFullScreen
            // 
            this.m_btnFullScreen.Caption = "Vollbild";
            this.m_btnFullScreen.Id = 37;
            this.m_btnFullScreen.ImageIndex = 11;
            this.m_btnFullScreen.ItemShortcut = new global::DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F11);
            this.m_btnFullScreen.Name = "m_btnFullScreen";
            this.m_btnFullScreen.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(OnFullScreenClick);
            // 
            // m_barMainMenu
            // 
            this.m_barMainMenu.BarName = "Hauptmenü";
            this.m_barMainMenu.DockCol = 0;
            this.m_barMainMenu.DockRow = 0;
            this.m_barMainMenu.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
            this.m_barMainMenu.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFile),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEdit),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_mnuTools),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_mnuWindow),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_mnuHelp)});
            this.m_barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.m_barMainMenu.OptionsBar.DisableClose = true;
            this.m_barMainMenu.OptionsBar.DrawDragBorder = false;
            this.m_barMainMenu.OptionsBar.MultiLine = true;
            this.m_barMainMenu.OptionsBar.UseWholeRow = true;
            this.m_barMainMenu.Text = "Hauptmenü";
            // 
            // m_mnuFile
            // 
            this.m_mnuFile.Caption = "&Datei";
            this.m_mnuFile.Id = 0;
            this.m_mnuFile.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnNewProject),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnOpenProject),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnSaveProject),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnSaveProjectAs),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDataSourceManager),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnCloseProject),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnNewMimic, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemImport),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_barSubItemRecentProjects, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnExit, true)});
            this.m_mnuFile.Name = "m_mnuFile";
            // 
            // m_btnSaveProjectAs
            // 
            this.m_btnSaveProjectAs.Caption = "Projekt speichern unter...";
            this.m_btnSaveProjectAs.Id = 9;
            this.m_btnSaveProjectAs.ItemShortcut = new global::DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S))));
            this.m_btnSaveProjectAs.Name = "m_btnSaveProjectAs";
            this.m_btnSaveProjectAs.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveProjectAsClick);
            // 
            // m_barButtonItemDataSourceManager
            // 
            this.m_barButtonItemDataSourceManager.Caption = "Datenquellen verwalten ...";
            this.m_barButtonItemDataSourceManager.Id = 50;
            this.m_barButtonItemDataSourceManager.Name = "m_barButtonItemDataSourceManager";
            this.m_barButtonItemDataSourceManager.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnDataSourceManagerClick);
            // 
            // m_btnCloseProject
            // 
            this.m_btnCloseProject.Caption = "Projekt schließen";
            this.m_btnCloseProject.Id = 11;
            this.m_btnCloseProject.Name = "m_btnCloseProject";
            this.m_btnCloseProject.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseProjectClick);
            // 
            // m_barButtonItemImport
            // 
            this.m_barButtonItemImport.Caption = "Importieren von VM500 ...";
            this.m_barButtonItemImport.Enabled = false;
            this.m_barButtonItemImport.Id = 49;
            this.m_barButtonItemImport.Name = "m_barButtonItemImport";
            this.m_barButtonItemImport.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemImportItemClick);
            // 
            // m_barSubItemRecentProjects
            // 
            this.m_barSubItemRecentProjects.Caption = "Vor&herige Projekte laden";
            this.m_barSubItemRecentProjects.Id = 28;
            this.m_barSubItemRecentProjects.Name = "m_barSubItemRecentProjects";
            // 
            // m_btnExit
            // 
            this.m_btnExit.Caption = "&Beenden";
            this.m_btnExit.Id = 8;
            this.m_btnExit.Name = "m_btnExit";
            this.m_btnExit.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnExitClick);
            // 
            // m_mnuEdit
            // 
            this.m_mnuEdit.Caption = "Bearbeiten";
            this.m_mnuEdit.Id = 34;
            this.m_mnuEdit.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnCut),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnCopy),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnPaste)});
            this.m_mnuEdit.Name = "m_mnuEdit";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Ansicht";
            this.barSubItem1.Id = 38;
            this.barSubItem1.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnHardwareView),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnMachineryView),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnToolBox),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnProperties),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnFullScreen, true)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // m_btnHardwareView
            // 
            this.m_btnHardwareView.Caption = "Hardware View";
            this.m_btnHardwareView.Id = 39;
            this.m_btnHardwareView.Name = "m_btnHardwareView";
            this.m_btnHardwareView.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnHardwareViewClick);
            // 
            // m_btnMachineryView
            // 
            this.m_btnMachineryView.Caption = "Machinery View";
            this.m_btnMachineryView.Id = 40;
            this.m_btnMachineryView.Name = "m_btnMachineryView";
            this.m_btnMachineryView.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnMachineryViewClick);
            // 
            // m_btnToolBox
            // 
            this.m_btnToolBox.Caption = "Toolbox";
            this.m_btnToolBox.Id = 41;
            this.m_btnToolBox.Name = "m_btnToolBox";
            this.m_btnToolBox.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnToolBoxClick);
            // 
            // m_btnProperties
            // 
            this.m_btnProperties.Caption = "Eigenschaften";
            this.m_btnProperties.Id = 42;
            this.m_btnProperties.Name = "m_btnProperties";
            this.m_btnProperties.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnPropertiesClick);
            // 
            // m_mnuTools
            // 
            this.m_mnuTools.Caption = "Extras";
            this.m_mnuTools.Id = 21;
            this.m_mnuTools.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnOptions),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnUnitPreferences)});
            this.m_mnuTools.Name = "m_mnuTools";
            // 
            // m_btnOptions
            // 
            this.m_btnOptions.Caption = "Optionen...";
            this.m_btnOptions.Id = 22;
            this.m_btnOptions.Name = "m_btnOptions";
            this.m_btnOptions.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnOptionsClick);
            // 
            // m_btnUnitPreferences
            // 
            this.m_btnUnitPreferences.Caption = "Anzeigeeinheiten";
            this.m_btnUnitPreferences.Id = 43;
            this.m_btnUnitPreferences.Name = "m_btnUnitPreferences";
            this.m_btnUnitPreferences.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnUnitPreferencesClick);
            // 
            // m_mnuWindow
            // 
            this.m_mnuWindow.Caption = "Fenster";
            this.m_mnuWindow.Id = 46;
            this.m_mnuWindow.Name = "m_mnuWindow";
            // 
            // m_mnuHelp
            // 
            this.m_mnuHelp.Caption = "Hilfe";
            this.m_mnuHelp.Id = 1;
            this.m_mnuHelp.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnSaveDebugInfo, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnAbout, true)});
            this.m_mnuHelp.Name = "m_mnuHelp";
            // 
            // m_btnSaveDebugInfo
            // 
            this.m_btnSaveDebugInfo.Caption = "Debuginformation speichern";
            this.m_btnSaveDebugInfo.Id = 47;
            this.m_btnSaveDebugInfo.Name = "m_btnSaveDebugInfo";
            this.m_btnSaveDebugInfo.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveDebugInfoItemClick);
            // 
            // m_btnAbout
            // 
            this.m_btnAbout.Caption = "Über lantaRiaMimic...";
            this.m_btnAbout.Id = 10;
            this.m_btnAbout.Name = "m_btnAbout";
            this.m_btnAbout.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnAboutClick);
            // 
            // m_barStatus
            // 
            this.m_barStatus.BarName = "Statusleiste";
            this.m_barStatus.CanDockStyle = global::DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.m_barStatus.DockCol = 0;
            this.m_barStatus.DockRow = 0;
            this.m_barStatus.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Bottom;
            this.m_barStatus.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_barItemDataSourceConnectionStatus)});
            this.m_barStatus.OptionsBar.AllowQuickCustomization = false;
            this.m_barStatus.OptionsBar.DisableClose = true;
            this.m_barStatus.OptionsBar.DrawDragBorder = false;
            this.m_barStatus.OptionsBar.UseWholeRow = true;
            this.m_barStatus.Text = "Statusleiste";
            // 
            // m_barItemDataSourceConnectionStatus
            // 
            this.m_barItemDataSourceConnectionStatus.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.m_barItemDataSourceConnectionStatus.ButtonStyle = global::DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.m_barItemDataSourceConnectionStatus.Caption = "Datencache Verbindungsstatus";
            this.m_barItemDataSourceConnectionStatus.DataProvider = null;
            this.m_barItemDataSourceConnectionStatus.DropDownControl = this.m_popupMenuDataInterface;
            this.m_barItemDataSourceConnectionStatus.Glyph = ((System.Drawing.Image)(resources.GetObject("resource.Glyph")));
            this.m_barItemDataSourceConnectionStatus.Id = 23;
            this.m_barItemDataSourceConnectionStatus.Name = "m_barItemDataSourceConnectionStatus";
            this.m_barItemDataSourceConnectionStatus.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // m_popupMenuDataInterface
            // 
            this.m_popupMenuDataInterface.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDataSourceManager)});
            this.m_popupMenuDataInterface.Manager = this.m_barManager;
            this.m_popupMenuDataInterface.Name = "m_popupMenuDataInterface";
            // 
            // m_barMimicTools
            // 
            this.m_barMimicTools.BarName = "Mimic";
            this.m_barMimicTools.DockCol = 1;
            this.m_barMimicTools.DockRow = 1;
            this.m_barMimicTools.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
            this.m_barMimicTools.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_barStaticItemMimicName),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnStartStopMimic),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnAutoRun, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnEditMode, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnBringToFront, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnSendToBack),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnFillColor, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.m_btnBorderColor)});
            this.m_barMimicTools.Offset = 255;
            this.m_barMimicTools.OptionsBar.AllowQuickCustomization = false;
            this.m_barMimicTools.OptionsBar.DisableClose = true;
            this.m_barMimicTools.Text = "Mimic";
            // 
            // m_barStaticItemMimicName
            // 
            this.m_barStaticItemMimicName.Id = 24;
            this.m_barStaticItemMimicName.Name = "m_barStaticItemMimicName";
            this.m_barStaticItemMimicName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // m_btnStartStopMimic
            // 
            this.m_btnStartStopMimic.Caption = "Start des Mimics";
            this.m_btnStartStopMimic.Glyph = global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.PlayHS;
            this.m_btnStartStopMimic.Id = 12;
            this.m_btnStartStopMimic.Name = "m_btnStartStopMimic";
            this.m_btnStartStopMimic.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.m_btnStartStopMimic.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnStartStopMimicClick);
            // 
            // m_btnAutoRun
            // 
            this.m_btnAutoRun.ButtonStyle = global::DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_btnAutoRun.Caption = "Automatische Aktivierung";
            this.m_btnAutoRun.Id = 14;
            this.m_btnAutoRun.Name = "m_btnAutoRun";
            this.m_btnAutoRun.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnAutoRunClick);
            // 
            // m_btnEditMode
            // 
            this.m_btnEditMode.ButtonStyle = global::DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_btnEditMode.Caption = "Editier-Modus";
            this.m_btnEditMode.Glyph = global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.edit_mimic;
            this.m_btnEditMode.Id = 15;
            this.m_btnEditMode.Name = "m_btnEditMode";
            this.m_btnEditMode.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.m_btnEditMode.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnEditModeClick);
            // 
            // m_btnBringToFront
            // 
            this.m_btnBringToFront.Caption = "Vor alle anderen Mimic Elemente bewegen";
            this.m_btnBringToFront.Glyph = global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.bring_to_front;
            this.m_btnBringToFront.Id = 16;
            this.m_btnBringToFront.Name = "m_btnBringToFront";
            this.m_btnBringToFront.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnBringMimicComponentToFrontClick);
            // 
            // m_btnSendToBack
            // 
            this.m_btnSendToBack.Caption = "Hinter alle anderen Mimic Elemente bewegen";
            this.m_btnSendToBack.Glyph = global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.move_to_back;
            this.m_btnSendToBack.Id = 17;
            this.m_btnSendToBack.Name = "m_btnSendToBack";
            this.m_btnSendToBack.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnSendMimicComponentToBackClick);
            // 
            // m_btnFillColor
            // 
            this.m_btnFillColor.Caption = "Füllfarbe";
            this.m_btnFillColor.Glyph = global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.color_fill;
            this.m_btnFillColor.Id = 18;
            this.m_btnFillColor.Name = "m_btnFillColor";
            this.m_btnFillColor.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnMimicComponentFillColorClick);
            // 
            // m_btnBorderColor
            // 
            this.m_btnBorderColor.Caption = "Randfarbe";
            this.m_btnBorderColor.Glyph = global::ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.palette;
            this.m_btnBorderColor.Id = 19;
            this.m_btnBorderColor.Name = "m_btnBorderColor";
            this.m_btnBorderColor.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnMimicComponentFillBorderColorClick);
            // 
            // m_barAndDockingController
            // 
            this.m_barAndDockingController.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.m_barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // m_barDockControlTop
            // 
            this.m_barDockControlTop.CausesValidation = false;
            this.m_barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.m_barDockControlTop.Size = new System.Drawing.Size(995, 53);
            // 
            // m_barDockControlBottom
            // 
            this.m_barDockControlBottom.CausesValidation = false;
            this.m_barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_barDockControlBottom.Location = new System.Drawing.Point(0, 716);
            this.m_barDockControlBottom.Size = new System.Drawing.Size(995, 27);
            // 
            // m_barDockControlLeft
            // 
            this.m_barDockControlLeft.CausesValidation = false;
            this.m_barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_barDockControlLeft.Location = new System.Drawing.Point(0, 53);
            this.m_barDockControlLeft.Size = new System.Drawing.Size(0, 663);
            // 
            // m_barDockControlRight
            // 
            this.m_barDockControlRight.CausesValidation = false;
            this.m_barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_barDockControlRight.Location = new System.Drawing.Point(995, 53);
            this.m_barDockControlRight.Size = new System.Drawing.Size(0, 663);
            // 
            // m_dockManager
            // 
            this.m_dockManager.Controller = this.m_barAndDockingController;
            this.m_dockManager.Form = this;
            this.m_dockManager.MenuManager = this.m_barManager;
            this.m_dockManager.RootPanels.AddRange(new global::DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1,
            this.panelContainer3});
            this.m_dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.m_dockManager.PopupMenuShowing += new global::DevExpress.XtraBars.Docking.PopupMenuShowingEventHandler(this.OnDockManagerPopupMenuShowing);
            // 
            // panelContainer1
            // 
            this.panelContainer1.Controls.Add(this.m_dpToolbox);
            this.panelContainer1.Controls.Add(this.m_dpPropertiesView);
            this.panelContainer1.Dock = global::DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.panelContainer1.ID = new System.Guid("ecaa4e29-dad4-48c9-8ba3-30ac3ba942cf");
            this.panelContainer1.Location = new System.Drawing.Point(762, 53);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(233, 200);
            this.panelContainer1.Size = new System.Drawing.Size(233, 663);
            this.panelContainer1.Text = "panelContainer1";
            // 
            // m_dpToolbox
            // 
            this.m_dpToolbox.Controls.Add(this.m_pnlToolbox);
            this.m_dpToolbox.Dock = global::DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.m_dpToolbox.ID = new System.Guid("4ec53771-4dd8-459f-9efd-3205a37afc21");
            this.m_dpToolbox.Location = new System.Drawing.Point(0, 0);
            this.m_dpToolbox.Name = "m_dpToolbox";
            this.m_dpToolbox.Options.AllowDockAsTabbedDocument = false;
            this.m_dpToolbox.OriginalSize = new System.Drawing.Size(233, 357);
            this.m_dpToolbox.Size = new System.Drawing.Size(233, 357);
            this.m_dpToolbox.Text = "Toolbox";
            // 
            // m_pnlToolbox
            // 
            this.m_pnlToolbox.Controls.Add(this.m_toolbox);
            this.m_pnlToolbox.Location = new System.Drawing.Point(4, 23);
            this.m_pnlToolbox.Name = "m_pnlToolbox";
            this.m_pnlToolbox.Size = new System.Drawing.Size(225, 330);
            this.m_pnlToolbox.TabIndex = 0;
            // 
            // m_toolbox
            // 
            this.m_toolbox.Designer = null;
            this.m_toolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolbox.Location = new System.Drawing.Point(0, 0);
            this.m_toolbox.Name = "m_toolbox";
            this.m_toolbox.Size = new System.Drawing.Size(225, 330);
            this.m_toolbox.TabIndex = 0;
            this.m_toolbox.UiControlSelector = null;
            // 
            // m_dpPropertiesView
            // 
            this.m_dpPropertiesView.Controls.Add(this.controlContainer5);
            this.m_dpPropertiesView.Dock = global::DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.m_dpPropertiesView.FloatVertical = true;
            this.m_dpPropertiesView.ID = new System.Guid("7e051a75-f77d-430d-844a-c2ff86526082");
            this.m_dpPropertiesView.Location = new System.Drawing.Point(0, 357);
            this.m_dpPropertiesView.Name = "m_dpPropertiesView";
            this.m_dpPropertiesView.Options.AllowDockAsTabbedDocument = false;
            this.m_dpPropertiesView.OriginalSize = new System.Drawing.Size(233, 306);
            this.m_dpPropertiesView.Size = new System.Drawing.Size(233, 306);
            this.m_dpPropertiesView.Text = "Eigenschaften";
            // 
            // controlContainer5
            // 
            this.controlContainer5.Controls.Add(this.m_propertiesControl);
            this.controlContainer5.Location = new System.Drawing.Point(4, 23);
            this.controlContainer5.Name = "controlContainer5";
            this.controlContainer5.Size = new System.Drawing.Size(225, 279);
            this.controlContainer5.TabIndex = 0;
            // 
            // m_propertiesControl
            // 
            this.m_propertiesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertiesControl.Location = new System.Drawing.Point(0, 0);
            this.m_propertiesControl.Name = "m_propertiesControl";
            this.m_propertiesControl.SelectedObject = null;
            this.m_propertiesControl.SelectedObjects = new object[0];
            this.m_propertiesControl.Size = new System.Drawing.Size(225, 279);
            this.m_propertiesControl.TabIndex = 1;
            // 
            // panelContainer3
            // 
            this.panelContainer3.ActiveChild = this.m_dpMachineryView;
            this.panelContainer3.Controls.Add(this.m_dpHardwareView);
            this.panelContainer3.Controls.Add(this.m_dpMachineryView);
            this.panelContainer3.Dock = global::DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelContainer3.FloatVertical = true;
            this.panelContainer3.ID = new System.Guid("497d63b1-548e-4af1-bf70-8c562ddc8530");
            this.panelContainer3.Location = new System.Drawing.Point(0, 53);
            this.panelContainer3.Name = "panelContainer3";
            this.panelContainer3.OriginalSize = new System.Drawing.Size(283, 200);
            this.panelContainer3.Size = new System.Drawing.Size(283, 663);
            this.panelContainer3.Tabbed = true;
            this.panelContainer3.Text = "panelContainer3";
            // 
            // m_dpMachineryView
            // 
            this.m_dpMachineryView.Controls.Add(this.controlContainer4);
            this.m_dpMachineryView.Dock = global::DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.m_dpMachineryView.ID = new System.Guid("1d437801-19a2-41c2-bd6a-a3145719e748");
            this.m_dpMachineryView.Location = new System.Drawing.Point(4, 23);
            this.m_dpMachineryView.Name = "m_dpMachineryView";
            this.m_dpMachineryView.Options.AllowDockAsTabbedDocument = false;
            this.m_dpMachineryView.OriginalSize = new System.Drawing.Size(275, 609);
            this.m_dpMachineryView.Size = new System.Drawing.Size(275, 609);
            this.m_dpMachineryView.Text = "Machinery View";
            // 
            // controlContainer4
            // 
            this.controlContainer4.Controls.Add(this.m_treeMachineryView);
            this.controlContainer4.Location = new System.Drawing.Point(0, 0);
            this.controlContainer4.Name = "controlContainer4";
            this.controlContainer4.Size = new System.Drawing.Size(275, 609);
            this.controlContainer4.TabIndex = 0;
            // 
            // m_treeMachineryView
            // 
            this.m_treeMachineryView.AllowDataEntitiesGridMultiSelect = true;
            this.m_treeMachineryView.AllowTreeMultiSelect = true;
            this.m_treeMachineryView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeMachineryView.Location = new System.Drawing.Point(0, 0);
            this.m_treeMachineryView.MinimumSize = new System.Drawing.Size(200, 200);
            this.m_treeMachineryView.Name = "m_treeMachineryView";
            this.m_treeMachineryView.ShowSystemData = false;
            this.m_treeMachineryView.Size = new System.Drawing.Size(275, 609);
            this.m_treeMachineryView.TabIndex = 0;
            // 
            // m_dpHardwareView
            // 
            this.m_dpHardwareView.Controls.Add(this.controlContainer1);
            this.m_dpHardwareView.Dock = global::DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.m_dpHardwareView.FloatVertical = true;
            this.m_dpHardwareView.ID = new System.Guid("11a06a57-1007-4e5a-9476-5fde4f645dc8");
            this.m_dpHardwareView.Location = new System.Drawing.Point(4, 23);
            this.m_dpHardwareView.Name = "m_dpHardwareView";
            this.m_dpHardwareView.Options.AllowDockAsTabbedDocument = false;
            this.m_dpHardwareView.OriginalSize = new System.Drawing.Size(275, 609);
            this.m_dpHardwareView.Size = new System.Drawing.Size(275, 609);
            this.m_dpHardwareView.Text = "Hardware View";
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.m_treeHardwareView);
            this.controlContainer1.Location = new System.Drawing.Point(0, 0);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(275, 609);
            this.controlContainer1.TabIndex = 0;
            // 
            // m_treeHardwareView
            // 
            this.m_treeHardwareView.AllowDataEntitiesGridMultiSelect = true;
            this.m_treeHardwareView.AllowTreeMultiSelect = true;
            this.m_treeHardwareView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeHardwareView.Location = new System.Drawing.Point(0, 0);
            this.m_treeHardwareView.MinimumSize = new System.Drawing.Size(200, 200);
            this.m_treeHardwareView.Name = "m_treeHardwareView";
            this.m_treeHardwareView.ShowSystemData = false;
            this.m_treeHardwareView.Size = new System.Drawing.Size(275, 609);
            this.m_treeHardwareView.TabIndex = 0;
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "document_short.ico");
            this.m_imageList.Images.SetKeyName(1, "folder_opened.png");
            this.m_imageList.Images.SetKeyName(2, "save_HS.png");
            this.m_imageList.Images.SetKeyName(3, "SaveAs_HS.png");
            this.m_imageList.Images.SetKeyName(4, "Delete_HS.png");
            this.m_imageList.Images.SetKeyName(5, "NewDocument_HS.png");
            this.m_imageList.Images.SetKeyName(6, "Stop_HS.png");
            this.m_imageList.Images.SetKeyName(7, "Play.png");
            this.m_imageList.Images.SetKeyName(8, "copy.ico");
            this.m_imageList.Images.SetKeyName(9, "cut.ico");
            this.m_imageList.Images.SetKeyName(10, "paste.ico");
            this.m_imageList.Images.SetKeyName(11, "fullscreen.ico");
            // 
            // controlContainer3
            // 
            this.controlContainer3.Location = new System.Drawing.Point(0, 0);
            this.controlContainer3.Name = "controlContainer3";
            this.controlContainer3.Size = new System.Drawing.Size(225, 252);
            this.controlContainer3.TabIndex = 0;
            // 
            // m_documentManager
            // 
            this.m_documentManager.BarAndDockingController = this.m_barAndDockingController;
            this.m_documentManager.MdiParent = this;
            this.m_documentManager.MenuManager = this.m_barManager;
            this.m_documentManager.View = this.m_tabbedView;
            this.m_documentManager.ViewCollection.AddRange(new global::DevExpress.XtraBars.Docking2010.Views.BaseView[] { this.m_tabbedView});
            this.m_tabbedView.DocumentProperties.AllowFloat = false;
            this.m_tabbedView.PopupMenuShowing += new global::DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventHandler(this.OnTabbedViewPopupMenuShowing);
            // 
            // m_alertControl
            // 
            this.m_alertControl.FormLoad += new global::DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.OnAlertControlFormLoad);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(995, 743);
            this.Controls.Add(this.panelContainer3);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.m_barDockControlLeft);
            this.Controls.Add(this.m_barDockControlRight);
            this.Controls.Add(this.m_barDockControlBottom);
            this.Controls.Add(this.m_barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(650, 500);
            this.Name = "MainForm";
            this.Text = "vuMimic";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormClosing);
            this.Load += new System.EventHandler(this.OnMainFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuDataInterface)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.m_dpToolbox.ResumeLayout(false);
            this.m_pnlToolbox.ResumeLayout(false);
            this.m_dpPropertiesView.ResumeLayout(false);
            this.controlContainer5.ResumeLayout(false);
            this.panelContainer3.ResumeLayout(false);
            this.m_dpMachineryView.ResumeLayout(false);
            this.controlContainer4.ResumeLayout(false);
            this.m_dpHardwareView.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabbedView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
