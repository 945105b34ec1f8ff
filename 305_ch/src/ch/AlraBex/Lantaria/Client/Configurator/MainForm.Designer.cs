namespace ch.AlraBex.Lantaria.Client.Configurator
{
   using System.Windows.Forms;
   using Lantaria.AccessRights;
   using Lantaria.Client.Configurator.Common.ToolWindows;
   using Lantaria.Client.Configurator.Common.Utils;

   partial class MainForm
   {
      /// <summary>
      ///     Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      ///     Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         this.m_consistencyView.RunCommandClicked -= this.OnRunConsistencyCheck;
         this.m_pnlConsistencyView.Closed -= this.OnToolWindowClosed;
         this.m_pnlMachineryView.Closed -= this.OnToolWindowClosed;
         this.m_pnlHardwareView.Closed -= this.OnToolWindowClosed;
         this.m_pnlStorageView.Closed -= this.OnToolWindowClosed;
         this.m_propertyGridPanel.Closed -= this.OnToolWindowClosed;

         foreach (Control control in Controls) Helper.UnregisterEnterFocus(control);

         if (disposing)
         {
            LantariaPrincipal.CurrentChanged -= this.OnPrincipalChanged;
            AutoLogout.Instance.InActivityLogout -= this.PerformInactivityLogout;
         }

         if (disposing && (this.components != null)) this.components.Dispose();

         if (_core.Source != null)
         {
            try
            {
               _core.Source.Close();
            }
            catch
            {
            }
         }

         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      ///     Required method for Designer support - do not modify
      ///     the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_splashScreenManager =
            new DevExpress.XtraSplashScreen.SplashScreenManager(
               this,
               typeof(ConfiguratorSplashScreen),
               true,
               true);
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
         Nevron.UI.WinForm.Docking.NDockZone zone1 = new Nevron.UI.WinForm.Docking.NDockZone();
         Nevron.UI.WinForm.Docking.NDockZone zone3 = new Nevron.UI.WinForm.Docking.NDockZone();
         Nevron.UI.WinForm.Docking.NDockingPanelHost tabbedPanelHost2 = new Nevron.UI.WinForm.Docking.NDockingPanelHost();
         Nevron.UI.WinForm.Docking.NDockZone zone5 = new Nevron.UI.WinForm.Docking.NDockZone();
         Nevron.UI.WinForm.Docking.NDockingPanelHost tabbedPanelHost4 = new Nevron.UI.WinForm.Docking.NDockingPanelHost();
         Nevron.UI.WinForm.Docking.NDockingPanelHost tabbedPanelHost5 = new Nevron.UI.WinForm.Docking.NDockingPanelHost();
         this.m_imageList = new System.Windows.Forms.ImageList();
         this.m_statusStrip = new System.Windows.Forms.StatusStrip();
         this.m_statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
         this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripStatusLabel();
         this.m_lblLocalHostUserLevel = new System.Windows.Forms.ToolStripStatusLabel();
         this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
         this.m_lblConfigurationSourceUserLevel = new System.Windows.Forms.ToolStripStatusLabel();
         this.m_lblSplitterBetweenUserLevelAndConfigurationRevision = new System.Windows.Forms.ToolStripStatusLabel();
         this.m_lblConfigurationRevisionInformation = new LantariaToolStripStatusLabel();
         this.m_lblSplitterBetweenConfigurationRevisionAndPendingChanges = new System.Windows.Forms.ToolStripStatusLabel();
         this.m_lblPendingChange = new LantariaToolStripStatusLabel();
         this.m_dockManager = new Nevron.UI.WinForm.Docking.NDockManager();
         this.m_commandBarsManager = new Nevron.UI.WinForm.Controls.NCommandBarsManager();
         this.m_menuBar = new Nevron.UI.WinForm.Controls.NMenuBar();
         this.m_cmdFile = new Nevron.UI.WinForm.Controls.NCommand();
         this.m_cmdEdit = new Nevron.UI.WinForm.Controls.NCommand();
         this.m_cmdView = new Nevron.UI.WinForm.Controls.NCommand();
         this.m_cmdTools = new Nevron.UI.WinForm.Controls.NCommand();
         this.m_cmdHelp = new Nevron.UI.WinForm.Controls.NCommand();
         this.m_toolBarStandard = new Nevron.UI.WinForm.Controls.NDockingToolbar();
         this.m_toolBarNavigation = new Nevron.UI.WinForm.Controls.NDockingToolbar();
         this.m_toolBarTools = new Nevron.UI.WinForm.Controls.NDockingToolbar();
         this.m_pnlMachineryView = new Nevron.UI.WinForm.Docking.NDockingPanel();
         this.m_machineryView = new ViewPanel();
         this.m_pnlStorageView = new Nevron.UI.WinForm.Docking.NDockingPanel();
         this.m_storageView = new ViewPanel();
         this.m_pnlConsistencyView = new Nevron.UI.WinForm.Docking.NDockingPanel();
         this.m_consistencyView = new ConsistencyCheckListView();
         this.m_pnlHardwareView = new Nevron.UI.WinForm.Docking.NDockingPanel();
         this.m_hardwareView = new ViewPanel();
         this.nDockingPanel3 = new Nevron.UI.WinForm.Docking.NDockingPanel();
         this.m_propertyGridPanel = new Nevron.UI.WinForm.Docking.NDockingPanel();
         this.m_propertiesView = new PropertyGridToolWindow();
         this.m_defaultToolTipController = new DevExpress.Utils.DefaultToolTipController();
         this.m_statusStrip.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_commandBarsManager)).BeginInit();
         this.m_pnlMachineryView.SuspendLayout();
         this.m_pnlStorageView.SuspendLayout();
         this.m_pnlConsistencyView.SuspendLayout();
         this.m_pnlHardwareView.SuspendLayout();
         this.m_propertyGridPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_imageList
         // 
         this.m_imageList.ImageStream =
            ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
         this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
         this.m_imageList.Images.SetKeyName(0, "");
         this.m_imageList.Images.SetKeyName(1, "");
         this.m_imageList.Images.SetKeyName(2, "");
         this.m_imageList.Images.SetKeyName(3, "");
         this.m_imageList.Images.SetKeyName(4, "");
         this.m_imageList.Images.SetKeyName(5, "");
         this.m_imageList.Images.SetKeyName(6, "");
         this.m_imageList.Images.SetKeyName(7, "");
         this.m_imageList.Images.SetKeyName(8, "");
         this.m_imageList.Images.SetKeyName(9, "");
         this.m_imageList.Images.SetKeyName(10, "");
         this.m_imageList.Images.SetKeyName(11, "");
         this.m_imageList.Images.SetKeyName(12, "");
         this.m_imageList.Images.SetKeyName(13, "");
         this.m_imageList.Images.SetKeyName(14, "DeleteHS.png");
         this.m_imageList.Images.SetKeyName(15, "");
         this.m_imageList.Images.SetKeyName(16, "help.png");
         this.m_imageList.Images.SetKeyName(17, "feedback.png");
         // 
         // m_statusStrip
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_statusStrip,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_statusStrip.AllowHtmlText"))));
         this.m_statusStrip.Items.AddRange(
            new System.Windows.Forms.ToolStripItem[]
            {
               this.m_statusLabel,
               this.toolStripSplitButton1,
               this.m_lblLocalHostUserLevel,
               this.toolStripStatusLabel1,
               this.m_lblConfigurationSourceUserLevel,
               this.m_lblSplitterBetweenUserLevelAndConfigurationRevision,
               this.m_lblConfigurationRevisionInformation,
               this.m_lblSplitterBetweenConfigurationRevisionAndPendingChanges,
               this.m_lblPendingChange
            });
         resources.ApplyResources(this.m_statusStrip, "m_statusStrip");
         this.m_statusStrip.Name = "m_statusStrip";
         this.m_statusStrip.ShowItemToolTips = true;
         // 
         // m_statusLabel
         // 
         this.m_statusLabel.Name = "m_statusLabel";
         resources.ApplyResources(this.m_statusLabel, "m_statusLabel");
         // 
         // toolStripSplitButton1
         // 
         this.toolStripSplitButton1.BorderSides =
            ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left
                                                                     | System.Windows.Forms.ToolStripStatusLabelBorderSides
                                                                        .Right)));
         this.toolStripSplitButton1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
         this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
         this.toolStripSplitButton1.Name = "toolStripSplitButton1";
         resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
         // 
         // m_lblLocalHostUserLevel
         // 
         this.m_lblLocalHostUserLevel.Name = "m_lblLocalHostUserLevel";
         resources.ApplyResources(this.m_lblLocalHostUserLevel, "m_lblLocalHostUserLevel");
         // 
         // toolStripStatusLabel1
         // 
         this.toolStripStatusLabel1.BorderSides =
            ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left
                                                                     | System.Windows.Forms.ToolStripStatusLabelBorderSides
                                                                        .Right)));
         this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
         this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
         this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
         resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
         // 
         // m_lblConfigurationSourceUserLevel
         // 
         this.m_lblConfigurationSourceUserLevel.Name = "m_lblConfigurationSourceUserLevel";
         resources.ApplyResources(this.m_lblConfigurationSourceUserLevel, "m_lblConfigurationSourceUserLevel");
         // 
         // m_lblSplitterBetweenUserLevelAndConfigurationRevision
         // 
         this.m_lblSplitterBetweenUserLevelAndConfigurationRevision.BorderSides =
            ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left
                                                                     | System.Windows.Forms.ToolStripStatusLabelBorderSides
                                                                        .Right)));
         this.m_lblSplitterBetweenUserLevelAndConfigurationRevision.BorderStyle =
            System.Windows.Forms.Border3DStyle.Etched;
         this.m_lblSplitterBetweenUserLevelAndConfigurationRevision.DisplayStyle =
            System.Windows.Forms.ToolStripItemDisplayStyle.None;
         this.m_lblSplitterBetweenUserLevelAndConfigurationRevision.Name =
            "m_lblSplitterBetweenUserLevelAndConfigurationRevision";
         resources.ApplyResources(
            this.m_lblSplitterBetweenUserLevelAndConfigurationRevision,
            "m_lblSplitterBetweenUserLevelAndConfigurationRevision");
         // 
         // m_lblConfigurationRevisionInformation
         // 
         this.m_lblConfigurationRevisionInformation.Name = "m_lblConfigurationRevisionInformation";
         resources.ApplyResources(this.m_lblConfigurationRevisionInformation, "m_lblConfigurationRevisionInformation");
         // 
         // m_lblSplitterBetweenConfigurationRevisionAndPendingChanges
         // 
         this.m_lblSplitterBetweenConfigurationRevisionAndPendingChanges.BorderSides =
            ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left
                                                                     | System.Windows.Forms.ToolStripStatusLabelBorderSides
                                                                        .Right)));
         this.m_lblSplitterBetweenConfigurationRevisionAndPendingChanges.BorderStyle =
            System.Windows.Forms.Border3DStyle.Etched;
         this.m_lblSplitterBetweenConfigurationRevisionAndPendingChanges.DisplayStyle =
            System.Windows.Forms.ToolStripItemDisplayStyle.None;
         this.m_lblSplitterBetweenConfigurationRevisionAndPendingChanges.Name =
            "m_lblSplitterBetweenConfigurationRevisionAndPendingChanges";
         resources.ApplyResources(
            this.m_lblSplitterBetweenConfigurationRevisionAndPendingChanges,
            "m_lblSplitterBetweenConfigurationRevisionAndPendingChanges");
         // 
         // m_lblPendingChange
         // 
         this.m_lblPendingChange.Name = "m_lblPendingChange";
         resources.ApplyResources(this.m_lblPendingChange, "m_lblPendingChange");
         // 
         // m_dockManager
         // 
         this.m_dockManager.DocumentStyle.ImageList = this.m_imageList;
         this.m_dockManager.Form = this;
         this.m_dockManager.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office12;
         this.m_dockManager.PaletteInheritance = Nevron.UI.WinForm.Controls.PaletteInheritance.None;
         this.m_dockManager.RootContainerZIndex = 0;
         this.m_dockManager.SplitterStyle.HasGrippers = false;
         this.m_dockManager.TabStyle.AutomaticTabStyle = false;
         this.m_dockManager.TabStyle.TabStyle = Nevron.UI.WinForm.Controls.TabStyle.Flat;
         this.m_dockManager.UndockToleranceSize = 2;
         this.m_dockManager.RootContainer.RootZone.AddChild(zone1);
         this.m_dockManager.RootContainer.RootZone.Orientation = System.Windows.Forms.Orientation.Horizontal;
         // 
         // zone1
         // 
         zone1.AddChild(zone3);
         zone1.AddChild(tabbedPanelHost5);
         zone1.Name = "nDockZone1";
         zone1.Orientation = System.Windows.Forms.Orientation.Vertical;
         zone1.Index = 0;
         // 
         // zone3
         // 
         zone3.AddChild(tabbedPanelHost2);
         zone3.AddChild(zone5);
         zone3.Name = "nDockZone2";
         zone3.Orientation = System.Windows.Forms.Orientation.Horizontal;
         zone3.Index = 0;
         zone3.SizeInfo.PrefferedSize = new System.Drawing.Size(200, 340);
         // 
         // tabbedPanelHost2
         // 
         tabbedPanelHost2.AddChild(this.m_pnlMachineryView);
         tabbedPanelHost2.AddChild(this.m_pnlStorageView);
         tabbedPanelHost2.Name = "nDockZone3";
         tabbedPanelHost2.Orientation = System.Windows.Forms.Orientation.Horizontal;
         tabbedPanelHost2.Index = 0;
         tabbedPanelHost2.SizeInfo.PrefferedSize = new System.Drawing.Size(280, 200);
         // 
         // zone5
         // 
         zone5.AddChild(this.m_dockManager.DocumentManager.DocumentViewHost);
         zone5.AddChild(tabbedPanelHost4);
         zone5.Name = "nDockZone4";
         zone5.Orientation = System.Windows.Forms.Orientation.Horizontal;
         zone5.Index = 1;
         // 
         // tabbedPanelHost4
         // 
         tabbedPanelHost4.AddChild(this.m_pnlHardwareView);
         tabbedPanelHost4.AddChild(this.m_propertyGridPanel);
         tabbedPanelHost4.Name = "nDockZone5";
         tabbedPanelHost4.Orientation = System.Windows.Forms.Orientation.Horizontal;
         tabbedPanelHost4.Index = 1;
         tabbedPanelHost4.SizeInfo.PrefferedSize = new System.Drawing.Size(280, 200);
         // 
         // tabbedPanelHost5
         // 
         tabbedPanelHost5.AddChild(this.m_pnlConsistencyView);
         tabbedPanelHost5.Name = "nDockZone6";
         tabbedPanelHost5.Orientation = System.Windows.Forms.Orientation.Horizontal;
         tabbedPanelHost5.Index = 1;
         tabbedPanelHost5.SizeInfo.PrefferedSize = new System.Drawing.Size(200, 202);
         // 
         // m_commandBarsManager
         // 
         this.m_commandBarsManager.ImageList = this.m_imageList;
         this.m_commandBarsManager.Palette.BlendStyle = Nevron.UI.BlendStyle.Office12;
         this.m_commandBarsManager.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office;
         this.m_commandBarsManager.ParentControl = this;
         this.m_commandBarsManager.Toolbars.Add(this.m_menuBar);
         this.m_commandBarsManager.Toolbars.Add(this.m_toolBarStandard);
         this.m_commandBarsManager.Toolbars.Add(this.m_toolBarNavigation);
         this.m_commandBarsManager.Toolbars.Add(this.m_toolBarTools);
         // 
         // m_menuBar
         // 
         this.m_menuBar.AllowDelete = false;
         this.m_menuBar.AllowHide = false;
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_menuBar,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_menuBar.AllowHtmlText"))));
         this.m_menuBar.AllowRename = false;
         this.m_menuBar.AutoDropDownDelay = false;
         this.m_menuBar.BackgroundType = Nevron.UI.WinForm.Controls.BackgroundType.VisualStyles;
         this.m_menuBar.CanDock = false;
         this.m_menuBar.CanDockBottom = false;
         this.m_menuBar.CanDockLeft = false;
         this.m_menuBar.CanDockRight = false;
         this.m_menuBar.CanDockTop = false;
         this.m_menuBar.CanFloat = false;
         this.m_menuBar.Commands.AddRange(
            new Nevron.UI.WinForm.Controls.NCommand[]
            {
               this.m_cmdFile,
               this.m_cmdEdit,
               this.m_cmdView,
               this.m_cmdTools,
               this.m_cmdHelp
            });
         this.m_menuBar.DefaultCommandStyle = Nevron.UI.WinForm.Controls.CommandStyle.StandardTextBelow;
         this.m_menuBar.DefaultLocation = new System.Drawing.Point(0, 0);
         this.m_menuBar.HasGripper = false;
         this.m_menuBar.HasPendantCommand = false;
         this.m_menuBar.Moveable = false;
         this.m_menuBar.Name = "m_menuBar";
         this.m_menuBar.Palette.BlendStyle = Nevron.UI.BlendStyle.Office12;
         this.m_menuBar.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office;
         this.m_menuBar.PrefferedRowIndex = 0;
         this.m_menuBar.RowIndex = 0;
         this.m_menuBar.ShowTooltips = false;
         resources.ApplyResources(this.m_menuBar, "m_menuBar");
         // 
         // m_cmdFile
         // 
         this.m_cmdFile.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
         this.m_cmdFile.Properties.Text = resources.GetString("resource.Text");
         // 
         // m_cmdEdit
         // 
         this.m_cmdEdit.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
         this.m_cmdEdit.Properties.Text = resources.GetString("resource.Text1");
         // 
         // m_cmdView
         // 
         this.m_cmdView.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
         this.m_cmdView.Properties.Text = resources.GetString("resource.Text2");
         // 
         // m_cmdTools
         // 
         this.m_cmdTools.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
         this.m_cmdTools.Properties.Text = resources.GetString("resource.Text3");
         // 
         // m_cmdHelp
         // 
         this.m_cmdHelp.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
         this.m_cmdHelp.Properties.Text = resources.GetString("resource.Text4");
         // 
         // m_toolBarStandard
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_toolBarStandard,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_toolBarStandard.AllowHtmlText"))));
         this.m_toolBarStandard.DefaultLocation = new System.Drawing.Point(0, 26);
         this.m_toolBarStandard.DefaultRangeID = 33;
         this.m_toolBarStandard.Name = "m_toolBarStandard";
         this.m_toolBarStandard.Palette.BlendStyle = Nevron.UI.BlendStyle.Office12;
         this.m_toolBarStandard.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office;
         this.m_toolBarStandard.PrefferedRowIndex = 1;
         this.m_toolBarStandard.RowIndex = 1;
         resources.ApplyResources(this.m_toolBarStandard, "m_toolBarStandard");
         // 
         // m_toolBarNavigation
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_toolBarNavigation,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_toolBarNavigation.AllowHtmlText"))));
         this.m_toolBarNavigation.DefaultLocation = new System.Drawing.Point(36, 51);
         this.m_toolBarNavigation.DefaultRangeID = 22;
         this.m_toolBarNavigation.Name = "m_toolBarNavigation";
         this.m_toolBarNavigation.Palette.BlendStyle = Nevron.UI.BlendStyle.Office12;
         this.m_toolBarNavigation.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office;
         this.m_toolBarNavigation.PrefferedRowIndex = 2;
         this.m_toolBarNavigation.RowIndex = 2;
         resources.ApplyResources(this.m_toolBarNavigation, "m_toolBarNavigation");
         // 
         // m_toolBarTools
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_toolBarTools,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_toolBarTools.AllowHtmlText"))));
         this.m_toolBarTools.DefaultLocation = new System.Drawing.Point(72, 76);
         this.m_toolBarTools.DefaultRangeID = 11;
         this.m_toolBarTools.Name = "m_toolBarTools";
         this.m_toolBarTools.Palette.BlendStyle = Nevron.UI.BlendStyle.Office12;
         this.m_toolBarTools.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Office;
         this.m_toolBarTools.PrefferedRowIndex = 3;
         this.m_toolBarTools.RowIndex = 3;
         resources.ApplyResources(this.m_toolBarTools, "m_toolBarTools");
         // 
         // m_pnlMachineryView
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_pnlMachineryView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_pnlMachineryView.AllowHtmlText"))));
         this.m_pnlMachineryView.Controls.Add(this.m_machineryView);
         resources.ApplyResources(this.m_pnlMachineryView, "m_pnlMachineryView");
         this.m_pnlMachineryView.Name = "m_pnlMachineryView";
         this.m_pnlMachineryView.SizeInfo.PreferredSize = new System.Drawing.Size(280, 200);
         this.m_pnlMachineryView.SizeInfo.PrefferedSize = new System.Drawing.Size(280, 200);
         this.m_pnlMachineryView.VisibleChanged += new System.EventHandler(this.OnToolTabbedPanelVisibleChanged);
         // 
         // m_machineryView
         // 
         this.m_machineryView.AllowDrag = false;
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_machineryView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_machineryView.AllowHtmlText"))));
         this.m_machineryView.CopyCommand = null;
         this.m_machineryView.CutCommand = null;
         this.m_machineryView.DeleteCommand = null;
         resources.ApplyResources(this.m_machineryView, "m_machineryView");
         this.m_machineryView.Name = "m_machineryView";
         this.m_machineryView.PasteCommand = null;
         this.m_machineryView.SelectedNode = null;
         this.m_machineryView.View = null;
         // 
         // m_pnlStorageView
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_pnlStorageView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_pnlStorageView.AllowHtmlText"))));
         this.m_pnlStorageView.Controls.Add(this.m_storageView);
         resources.ApplyResources(this.m_pnlStorageView, "m_pnlStorageView");
         this.m_pnlStorageView.Name = "m_pnlStorageView";
         this.m_pnlStorageView.VisibleChanged += new System.EventHandler(this.OnToolTabbedPanelVisibleChanged);
         // 
         // m_storageView
         // 
         this.m_storageView.AllowDrag = false;
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_storageView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_storageView.AllowHtmlText"))));
         this.m_storageView.CopyCommand = null;
         this.m_storageView.CutCommand = null;
         this.m_storageView.DeleteCommand = null;
         resources.ApplyResources(this.m_storageView, "m_storageView");
         this.m_storageView.Name = "m_storageView";
         this.m_storageView.PasteCommand = null;
         this.m_storageView.SelectedNode = null;
         this.m_storageView.View = null;
         // 
         // m_pnlConsistencyView
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_pnlConsistencyView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_pnlConsistencyView.AllowHtmlText"))));
         this.m_pnlConsistencyView.Controls.Add(this.m_consistencyView);
         resources.ApplyResources(this.m_pnlConsistencyView, "m_pnlConsistencyView");
         this.m_pnlConsistencyView.Name = "m_pnlConsistencyView";
         this.m_pnlConsistencyView.SizeInfo.PreferredSize = new System.Drawing.Size(200, 202);
         this.m_pnlConsistencyView.SizeInfo.PrefferedSize = new System.Drawing.Size(200, 202);
         this.m_pnlConsistencyView.VisibleChanged += new System.EventHandler(this.OnToolTabbedPanelVisibleChanged);
         // 
         // m_consistencyView
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_consistencyView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_consistencyView.AllowHtmlText"))));
         resources.ApplyResources(this.m_consistencyView, "m_consistencyView");
         this.m_consistencyView.Name = "m_consistencyView";
         this.m_consistencyView.ShowActivationErrors = true;
         this.m_consistencyView.ShowSavingErrors = true;
         this.m_consistencyView.ShowWarnings = true;
         // 
         // m_pnlHardwareView
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_pnlHardwareView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_pnlHardwareView.AllowHtmlText"))));
         this.m_pnlHardwareView.Controls.Add(this.m_hardwareView);
         resources.ApplyResources(this.m_pnlHardwareView, "m_pnlHardwareView");
         this.m_pnlHardwareView.Name = "m_pnlHardwareView";
         this.m_pnlHardwareView.SizeInfo.PreferredSize = new System.Drawing.Size(280, 200);
         this.m_pnlHardwareView.SizeInfo.PrefferedSize = new System.Drawing.Size(280, 200);
         this.m_pnlHardwareView.VisibleChanged += new System.EventHandler(this.OnToolTabbedPanelVisibleChanged);
         // 
         // m_hardwareView
         // 
         this.m_hardwareView.AllowDrag = false;
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_hardwareView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_hardwareView.AllowHtmlText"))));
         this.m_hardwareView.CopyCommand = null;
         this.m_hardwareView.CutCommand = null;
         this.m_hardwareView.DeleteCommand = null;
         resources.ApplyResources(this.m_hardwareView, "m_hardwareView");
         this.m_hardwareView.Name = "m_hardwareView";
         this.m_hardwareView.PasteCommand = null;
         this.m_hardwareView.SelectedNode = null;
         this.m_hardwareView.View = null;
         // 
         // nDockingPanel3
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.nDockingPanel3,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("nDockingPanel3.AllowHtmlText"))));
         resources.ApplyResources(this.nDockingPanel3, "nDockingPanel3");
         this.nDockingPanel3.Name = "nDockingPanel3";
         this.nDockingPanel3.SizeInfo.PreferredSize = new System.Drawing.Size(200, 200);
         // 
         // m_propertyGridPanel
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_propertyGridPanel,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_propertyGridPanel.AllowHtmlText"))));
         this.m_propertyGridPanel.Controls.Add(this.m_propertiesView);
         resources.ApplyResources(this.m_propertyGridPanel, "m_propertyGridPanel");
         this.m_propertyGridPanel.Name = "m_propertyGridPanel";
         this.m_propertyGridPanel.VisibleChanged += new System.EventHandler(this.OnToolTabbedPanelVisibleChanged);
         // 
         // m_propertiesView
         // 
         this.m_defaultToolTipController.SetAllowHtmlText(
            this.m_propertiesView,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("m_propertiesView.AllowHtmlText"))));
         resources.ApplyResources(this.m_propertiesView, "m_propertiesView");
         this.m_propertiesView.Name = "m_propertiesView";
         this.m_propertiesView.SelectedObjects = new ch.AlraBex.Lantaria.Client.Configurator.Common.Utils.MultiEditConfigurationNodeWrapper[0];
         // 
         // m_defaultToolTipController
         // 
         this.m_defaultToolTipController.DefaultController.AutoPopDelay = 32767;
         this.m_defaultToolTipController.DefaultController.KeepWhileHovered = true;
         this.m_defaultToolTipController.SetAllowHtmlText(
            this,
            ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
         // 
         // MainForm
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_statusStrip);
         this.Name = "MainForm";
         this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
         this.Load += new System.EventHandler(this.OnMainFormLoad);
         this.m_statusStrip.ResumeLayout(false);
         this.m_statusStrip.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_commandBarsManager)).EndInit();
         this.m_pnlMachineryView.ResumeLayout(false);
         this.m_pnlStorageView.ResumeLayout(false);
         this.m_pnlConsistencyView.ResumeLayout(false);
         this.m_pnlHardwareView.ResumeLayout(false);
         this.m_propertyGridPanel.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private Nevron.UI.WinForm.Docking.NDockManager m_dockManager;
      private Nevron.UI.WinForm.Docking.NDockingPanel m_pnlMachineryView;
      private ViewPanel m_machineryView;
      private Nevron.UI.WinForm.Docking.NDockingPanel m_pnlConsistencyView;
      private ConsistencyCheckListView m_consistencyView;
      private Nevron.UI.WinForm.Docking.NDockingPanel m_pnlHardwareView;
      private ViewPanel m_hardwareView;
      private System.Windows.Forms.ImageList m_imageList;
      private Nevron.UI.WinForm.Docking.NDockingPanel m_pnlStorageView;
      private ViewPanel m_storageView;
      private Nevron.UI.WinForm.Controls.NCommandBarsManager m_commandBarsManager;
      private Nevron.UI.WinForm.Controls.NMenuBar m_menuBar;
      private Nevron.UI.WinForm.Controls.NCommand m_cmdFile;
      private Nevron.UI.WinForm.Controls.NCommand m_cmdEdit;
      private Nevron.UI.WinForm.Controls.NCommand m_cmdView;
      private Nevron.UI.WinForm.Controls.NCommand m_cmdTools;
      private Nevron.UI.WinForm.Controls.NCommand m_cmdHelp;
      private Nevron.UI.WinForm.Controls.NDockingToolbar m_toolBarStandard;
      private Nevron.UI.WinForm.Controls.NDockingToolbar m_toolBarNavigation;
      private Nevron.UI.WinForm.Controls.NDockingToolbar m_toolBarTools;
      private Nevron.UI.WinForm.Docking.NDockingPanel nDockingPanel3;
      private Nevron.UI.WinForm.Docking.NDockingPanel m_propertyGridPanel;
      private PropertyGridToolWindow m_propertiesView;
      private DevExpress.XtraSplashScreen.SplashScreenManager m_splashScreenManager;
      private System.Windows.Forms.StatusStrip m_statusStrip;
      private System.Windows.Forms.ToolStripStatusLabel m_statusLabel;
      private System.Windows.Forms.ToolStripStatusLabel toolStripSplitButton1;
      private System.Windows.Forms.ToolStripStatusLabel m_lblLocalHostUserLevel;
      private System.Windows.Forms.ToolStripStatusLabel m_lblConfigurationSourceUserLevel;
      private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
      private System.Windows.Forms.ToolStripStatusLabel m_lblSplitterBetweenUserLevelAndConfigurationRevision;
      private LantariaToolStripStatusLabel m_lblPendingChange;
      private System.Windows.Forms.ToolStripStatusLabel m_lblSplitterBetweenConfigurationRevisionAndPendingChanges;
      private LantariaToolStripStatusLabel m_lblConfigurationRevisionInformation;
      private DevExpress.Utils.DefaultToolTipController m_defaultToolTipController;
   }
}
