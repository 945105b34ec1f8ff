using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraSplashScreen;
using ch.AlraBex.Lantaria.Client.Scope.Properties;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    using Resources = ch.AlraBex.Lantaria.Client.Scope.Properties.Resources;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "MainForm")]
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                m_coreManager.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while disposing the core manager.");
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "MainForm")]
        private void InitializeComponent()
        {
            components = new Container();
            SplashScreenManager splashScreenManager1 = new SplashScreenManager(this, typeof(ScopeSplashScreen), true, true);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            SuperToolTip superToolTip = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem = new ToolTipTitleItem();
            m_barManager = new BarManager(components);
            m_menuBar = new Bar();
            m_menuItemFile = new BarSubItem();
            m_menuSubItemNew = new BarButtonItem();
            m_menuSubItemOpen = new BarButtonItem();
            m_menuSubItemSaveAs = new BarButtonItem();
            m_menuSubItemClose = new BarButtonItem();
            m_menuSubItemExit = new BarButtonItem();
            m_menuItemView = new BarSubItem();
            m_menuSubItemDataInterfaceExplorer = new BarCheckItem();
            m_menuItemTools = new BarSubItem();
            m_menuSubItemLogin = new BarButtonItem();
            m_menuSubItemOptions = new BarButtonItem();
            m_menuSubItemUnitPreferences = new BarButtonItem();
            m_menuItemHelp = new BarSubItem();
            m_menuSubItemContents = new BarButtonItem();
            m_menuSubItemSaveDebugInfo = new BarButtonItem();
            m_menuSubItemAbout = new BarButtonItem();
            m_statusBar = new Bar();
            m_barStaticItemUserLevel = new BarStaticItem();
            m_barItemLastDataUpdate = new BarStaticItem();
            m_barStandard = new Bar();
            m_barButtonLogin = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            m_dockManager = new DockManager(components);
            m_dockPnlDataInterfaceExplorer = new DockPanel();
            m_ctrlCtnDataInterfaceExplorer = new ControlContainer();
            m_configurationView = new ConfigurationViewControl();
            m_imageList = new System.Windows.Forms.ImageList(components);
            m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            ((ISupportInitialize)m_barManager).BeginInit();
            ((ISupportInitialize)m_dockManager).BeginInit();
            m_dockPnlDataInterfaceExplorer.SuspendLayout();
            m_ctrlCtnDataInterfaceExplorer.SuspendLayout();
            SuspendLayout();
            //
            // splashScreenManager1
            //
            splashScreenManager1.ClosingDelay = 2000;
            // 
            // m_barManager
            // 
            m_barManager.AllowCustomization = false;
            m_barManager.AllowQuickCustomization = false;
            m_barManager.AllowShowToolbarsPopup = false;
            m_barManager.Bars.AddRange(new Bar[] { m_menuBar, m_statusBar, m_barStandard });
            m_barManager.DockControls.Add(barDockControlTop);
            m_barManager.DockControls.Add(barDockControlBottom);
            m_barManager.DockControls.Add(barDockControlLeft);
            m_barManager.DockControls.Add(barDockControlRight);
            m_barManager.DockManager = m_dockManager;
            m_barManager.Form = this;
            m_barManager.Images = m_imageList;
            m_barManager.Items.AddRange(new BarItem[] { m_menuItemFile,
            m_menuSubItemOpen,
            m_menuSubItemClose,
            m_menuSubItemNew,
            m_menuSubItemSaveAs,
            m_menuSubItemExit,
            m_menuItemHelp,
            m_menuSubItemContents,
            m_menuSubItemAbout,
            m_menuItemView,
            m_menuSubItemDataInterfaceExplorer,
            m_menuItemTools,
            m_menuSubItemOptions,
            m_menuSubItemUnitPreferences,
            m_barItemLastDataUpdate,
            m_menuSubItemSaveDebugInfo,
            m_barStaticItemUserLevel,
            m_menuSubItemLogin,
            m_barButtonLogin });
            m_barManager.MainMenu = m_menuBar;
            m_barManager.MaxItemId = 26;
            m_barManager.StatusBar = m_statusBar;
            // 
            // m_menuBar
            // 
            m_menuBar.BarName = "Menu";
            m_menuBar.DockCol = 0;
            m_menuBar.DockRow = 0;
            m_menuBar.DockStyle = BarDockStyle.Top;
            m_menuBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(m_menuItemFile),
            new LinkPersistInfo(m_menuItemView),
            new LinkPersistInfo(m_menuItemTools),
            new LinkPersistInfo(m_menuItemHelp) });
            m_menuBar.OptionsBar.AllowQuickCustomization = false;
            m_menuBar.OptionsBar.DrawDragBorder = false;
            m_menuBar.OptionsBar.MultiLine = true;
            m_menuBar.OptionsBar.UseWholeRow = true;
            m_menuBar.Text = "Menu Bar";
            // 
            // m_menuItemFile
            // 
            m_menuItemFile.Caption = "&File";
            m_menuItemFile.Id = 0;
            m_menuItemFile.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(m_menuSubItemNew),
            new LinkPersistInfo(m_menuSubItemOpen),
            new LinkPersistInfo(m_menuSubItemSaveAs),
            new LinkPersistInfo(m_menuSubItemClose),
            new LinkPersistInfo(m_menuSubItemExit, true) });
            m_menuItemFile.Name = "m_menuItemFile";
            // 
            // m_menuSubItemNew
            // 
            m_menuSubItemNew.Caption = "&New Project...";
            m_menuSubItemNew.Glyph = global::ch.AlraBex.Lantaria.Client.Scope.Properties.Resources.FileNew;
            m_menuSubItemNew.Id = 6;
            m_menuSubItemNew.ItemShortcut = new BarShortcut(Keys.Control | Keys.N);
            m_menuSubItemNew.Name = "m_menuSubItemNew";
            m_menuSubItemNew.ItemClick += OnNewClick;
            // 
            // m_menuSubItemOpen
            // 
            m_menuSubItemOpen.Caption = "&Open Project...";
            m_menuSubItemOpen.Glyph = ((System.Drawing.Image)(resources.GetObject("m_menuSubItemOpen.Glyph")));
            m_menuSubItemOpen.Id = 4;
            m_menuSubItemOpen.ItemShortcut = new BarShortcut(Keys.Control | Keys.O);
            m_menuSubItemOpen.Name = "m_menuSubItemOpen";
            m_menuSubItemOpen.ItemClick += OnOpenClick;
            // 
            // m_menuSubItemSaveAs
            // 
            m_menuSubItemSaveAs.Caption = "Save Project &As...";
            m_menuSubItemSaveAs.Glyph = global::ch.AlraBex.Lantaria.Client.Scope.Properties.Resources.FileSaveAs;
            m_menuSubItemSaveAs.Id = 8;
            m_menuSubItemSaveAs.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.S);
            m_menuSubItemSaveAs.Name = "m_menuSubItemSaveAs";
            m_menuSubItemSaveAs.ItemClick += OnSaveAsClick;
            // 
            // m_menuSubItemClose
            // 
            m_menuSubItemClose.Caption = "&Close Project";
            m_menuSubItemClose.Id = 5;
            m_menuSubItemClose.Name = "m_menuSubItemClose";
            m_menuSubItemClose.ItemClick += OnCloseClick;
            // 
            // m_menuSubItemExit
            // 
            m_menuSubItemExit.Caption = "E&xit";
            m_menuSubItemExit.Id = 9;
            m_menuSubItemExit.Name = "m_menuSubItemExit";
            m_menuSubItemExit.ItemClick += OnExitClick;
            // 
            // m_menuItemView
            // 
            m_menuItemView.Caption = "&View";
            m_menuItemView.Id = 13;
            m_menuItemView.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(m_menuSubItemDataInterfaceExplorer) });
            m_menuItemView.Name = "m_menuItemView";
            // 
            // m_menuSubItemDataInterfaceExplorer
            // 
            m_menuSubItemDataInterfaceExplorer.BindableChecked = true;
            m_menuSubItemDataInterfaceExplorer.Caption = "System View";
            m_menuSubItemDataInterfaceExplorer.Checked = true;
            m_menuSubItemDataInterfaceExplorer.Id = 14;
            m_menuSubItemDataInterfaceExplorer.Name = "m_menuSubItemDataInterfaceExplorer";
            m_menuSubItemDataInterfaceExplorer.CheckedChanged += OnDataInterfaceExplorerCheckedChanged;
            // 
            // m_menuItemTools
            // 
            m_menuItemTools.Caption = "&Tools";
            m_menuItemTools.Id = 17;
            m_menuItemTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(m_menuSubItemLogin),
            new LinkPersistInfo(m_menuSubItemOptions, true),
            new LinkPersistInfo(m_menuSubItemUnitPreferences) });
            m_menuItemTools.Name = "m_menuItemTools";
            // 
            // m_menuSubItemLogin
            // 
            m_menuSubItemLogin.Caption = "Login...";
            m_menuSubItemLogin.Id = 24;
            m_menuSubItemLogin.Name = "m_menuSubItemLogin";
            m_menuSubItemLogin.ItemClick += OnLoginClick;
            // 
            // m_menuSubItemOptions
            // 
            m_menuSubItemOptions.Caption = "&Options...";
            m_menuSubItemOptions.Id = 18;
            m_menuSubItemOptions.Name = "m_menuSubItemOptions";
            m_menuSubItemOptions.ItemClick += OnOptionsClick;
            // 
            // m_menuSubItemUnitPreferences
            // 
            m_menuSubItemUnitPreferences.Caption = "&Unit Preferences && Conventions...";
            m_menuSubItemUnitPreferences.Id = 19;
            m_menuSubItemUnitPreferences.Name = "m_menuSubItemUnitPreferences";
            m_menuSubItemUnitPreferences.ItemClick += OnUnitPreferencesClick;
            // 
            // m_menuItemHelp
            // 
            m_menuItemHelp.Caption = "&Help";
            m_menuItemHelp.Id = 10;
            m_menuItemHelp.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(m_menuSubItemContents),
            new LinkPersistInfo(m_menuSubItemSaveDebugInfo, true),
            new LinkPersistInfo(m_menuSubItemAbout, true) });
            m_menuItemHelp.Name = "m_menuItemHelp";
            // 
            // m_menuSubItemContents
            // 
            m_menuSubItemContents.Caption = "&Contents";
            m_menuSubItemContents.Id = 11;
            m_menuSubItemContents.ImageIndex = 0;
            m_menuSubItemContents.ItemShortcut = new BarShortcut(Keys.F1);
            m_menuSubItemContents.Name = "m_menuSubItemContents";
            m_menuSubItemContents.ItemClick += OnContentsClick;
            // 
            // m_menuSubItemSaveDebugInfo
            // 
            m_menuSubItemSaveDebugInfo.Caption = "&Save Diagnostic Information...";
            m_menuSubItemSaveDebugInfo.Id = 22;
            m_menuSubItemSaveDebugInfo.Name = "m_menuSubItemSaveDebugInfo";
            m_menuSubItemSaveDebugInfo.ItemClick += OnSaveDebugInfoClick;
            // 
            // m_menuSubItemAbout
            // 
            m_menuSubItemAbout.Caption = "&About CymeDor Scope";
            m_menuSubItemAbout.Id = 12;
            m_menuSubItemAbout.Name = "m_menuSubItemAbout";
            m_menuSubItemAbout.ItemClick += OnAboutClick;
            // 
            // m_statusBar
            // 
            m_statusBar.BarName = "Status";
            m_statusBar.CanDockStyle = BarCanDockStyle.Bottom;
            m_statusBar.DockCol = 0;
            m_statusBar.DockRow = 0;
            m_statusBar.DockStyle = BarDockStyle.Bottom;
            m_statusBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(m_barStaticItemUserLevel, true),
            new LinkPersistInfo(m_barItemLastDataUpdate) });
            m_statusBar.OptionsBar.AllowQuickCustomization = false;
            m_statusBar.OptionsBar.DrawDragBorder = false;
            m_statusBar.OptionsBar.UseWholeRow = true;
            m_statusBar.Text = "Status Bar";
            // 
            // m_barStaticItemUserLevel
            // 
            m_barStaticItemUserLevel.Caption = "User level: ";
            m_barStaticItemUserLevel.Id = 23;
            m_barStaticItemUserLevel.Name = "m_barStaticItemUserLevel";
            m_barStaticItemUserLevel.TextAlignment = StringAlignment.Near;
            // 
            // m_barItemLastDataUpdate
            // 
            m_barItemLastDataUpdate.Alignment = BarItemLinkAlignment.Right;
            m_barItemLastDataUpdate.Caption = "Update time";
            m_barItemLastDataUpdate.Id = 21;
            m_barItemLastDataUpdate.Name = "m_barItemLastDataUpdate";
            m_barItemLastDataUpdate.TextAlignment = StringAlignment.Near;
            // 
            // m_barStandard
            // 
            m_barStandard.BarName = "Standard";
            m_barStandard.DockCol = 0;
            m_barStandard.DockRow = 1;
            m_barStandard.DockStyle = BarDockStyle.Top;
            m_barStandard.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(m_barButtonLogin) });
            m_barStandard.OptionsBar.AllowQuickCustomization = false;
            m_barStandard.Text = "Standard";
            // 
            // m_barButtonLogin
            // 
            m_barButtonLogin.Caption = "Login";
            m_barButtonLogin.Glyph = global::ch.AlraBex.Lantaria.Client.Scope.Properties.Resources.Lock;
            m_barButtonLogin.Id = 25;
            m_barButtonLogin.Name = "m_barButtonLogin";
            toolTipTitleItem.Text = "Login";
            superToolTip.Items.Add(toolTipTitleItem);
            m_barButtonLogin.SuperTip = superToolTip;
            m_barButtonLogin.ItemClick += OnLoginClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(950, 53);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 525);
            barDockControlBottom.Size = new System.Drawing.Size(950, 25);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 53);
            barDockControlLeft.Size = new System.Drawing.Size(0, 472);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(950, 53);
            barDockControlRight.Size = new System.Drawing.Size(0, 472);
            // 
            // m_dockManager
            // 
            m_dockManager.Form = this;
            m_dockManager.MenuManager = m_barManager;
            m_dockManager.RootPanels.AddRange(new DockPanel[] { m_dockPnlDataInterfaceExplorer });
            m_dockManager.TopZIndexControls.AddRange(new string[] { "DevExpress.XtraBars.BarDockControl", "DevExpress.XtraBars.StandaloneBarDockControl", "System.Windows.Forms.StatusBar", "DevExpress.XtraBars.Ribbon.RibbonStatusBar", "DevExpress.XtraBars.Ribbon.RibbonControl" });
            // 
            // m_dockPnlDataInterfaceExplorer
            // 
            m_dockPnlDataInterfaceExplorer.Controls.Add(m_ctrlCtnDataInterfaceExplorer);
            m_dockPnlDataInterfaceExplorer.Dock = DockingStyle.Left;
            m_dockPnlDataInterfaceExplorer.ID = new Guid("68a4a7ad-05e7-497c-8634-b47e070389f1");
            m_dockPnlDataInterfaceExplorer.Location = new System.Drawing.Point(0, 53);
            m_dockPnlDataInterfaceExplorer.Name = "m_dockPnlDataInterfaceExplorer";
            m_dockPnlDataInterfaceExplorer.OriginalSize = new System.Drawing.Size(200, 200);
            m_dockPnlDataInterfaceExplorer.Size = new System.Drawing.Size(200, 472);
            m_dockPnlDataInterfaceExplorer.Text = "System View";
            m_dockPnlDataInterfaceExplorer.VisibilityChanged += OnDataInterfaceExplorerPanelVisibilityChanged;
            // 
            // m_ctrlCtnDataInterfaceExplorer
            // 
            m_ctrlCtnDataInterfaceExplorer.Controls.Add(m_configurationView);
            m_ctrlCtnDataInterfaceExplorer.Location = new System.Drawing.Point(4, 23);
            m_ctrlCtnDataInterfaceExplorer.Name = "m_ctrlCtnDataInterfaceExplorer";
            m_ctrlCtnDataInterfaceExplorer.Size = new System.Drawing.Size(192, 445);
            m_ctrlCtnDataInterfaceExplorer.TabIndex = 0;
            // 
            // m_configurationView
            // 
            m_configurationView.Dock = DockStyle.Fill;
            m_configurationView.Location = new System.Drawing.Point(0, 0);
            m_configurationView.Name = "m_configurationView";
            m_configurationView.Size = new System.Drawing.Size(192, 445);
            m_configurationView.TabIndex = 0;
            // 
            // m_imageList
            // 
            m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            m_imageList.Images.SetKeyName(0, "help.png");
            // 
            // m_tlpMainLayout
            // 
            m_tlpMainLayout.ColumnCount = 1;
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMainLayout.Location = new System.Drawing.Point(200, 53);
            m_tlpMainLayout.Name = "m_tlpMainLayout";
            m_tlpMainLayout.RowCount = 1;
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 470F));
            m_tlpMainLayout.Size = new System.Drawing.Size(750, 472);
            m_tlpMainLayout.TabIndex = 5;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(950, 550);
            Controls.Add(m_tlpMainLayout);
            Controls.Add(m_dockPnlDataInterfaceExplorer);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MinimumSize = new System.Drawing.Size(650, 500);
            Name = "MainForm";
            Text = "CymeDor Scope";
            ((ISupportInitialize)m_barManager).EndInit();
            ((ISupportInitialize)m_dockManager).EndInit();
            m_dockPnlDataInterfaceExplorer.ResumeLayout(false);
            m_ctrlCtnDataInterfaceExplorer.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #region Event handling

        private void OnNewClick(object sender, ItemClickEventArgs e)
        {
            Execute(CreateNewProject);
        }

        private void OnOpenClick(object sender, ItemClickEventArgs e)
        {
            Execute(OpenProject);
        }

        private void OnSaveAsClick(object sender, ItemClickEventArgs e)
        {
            Execute(SaveProjectAs);
        }

        private void OnCloseClick(object sender, ItemClickEventArgs e)
        {
            Execute(CloseProject);
        }

        private void OnExitClick(object sender, ItemClickEventArgs e)
        {
            Execute(Close);
        }

        private void OnDataInterfaceExplorerCheckedChanged(object sender, ItemClickEventArgs e)
        {
            Execute(() =>
            {
                if (m_menuSubItemDataInterfaceExplorer.Checked)
                {
                    m_dockPnlDataInterfaceExplorer.Show();
                }
                else
                {
                    m_dockPnlDataInterfaceExplorer.Hide();
                }
            });
        }

        private void OnOptionsClick(object sender, ItemClickEventArgs e)
        {
            Execute(() =>
                    {
                        using (Forms.Options.SettingsDialog dialog = new Forms.Options.SettingsDialog())
                        {
                            dialog.SetFirstPaneActive();
                            dialog.ShowDialog(this);
                        }
                    });
        }

        private void OnUnitPreferencesClick(object sender, ItemClickEventArgs e)
        {
            Execute(() =>
                    {
                        using (Forms.Options.UnitPreferencesDialog dialog = new Forms.Options.UnitPreferencesDialog())
                        {
                            dialog.ShowDialog(this);
                        }
                    });
        }

        private void OnLoginClick(object sender, ItemClickEventArgs e)
        {
            Execute(HandleLoginCommand);
        }

        private void OnContentsClick(object sender, ItemClickEventArgs e)
        {
            Execute(() => Lantaria.Utility.LantariaHelp.HandleOnHelpActionAsked(new Lantaria.Actions.HelpAction { FilePath = LantariaEnvironment.Instance.GetFilePath(LantariaEnvironment.SpecialFile.HelpFile) }));
        }

        private void OnSaveDebugInfoClick(object sender, ItemClickEventArgs e)
        {
            Lantaria.Utility.SaveDebugInfo.Save(this);
        }

        private void OnAboutClick(object sender, ItemClickEventArgs e)
        {
            Execute(() => Lantaria.Forms.LantariaMessageBox.ShowDialogCentered(new Lantaria.Forms.AboutBox(Resources.AboutBox_ApplicationName, true)));
        }

        private void OnDataInterfaceExplorerPanelVisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            Execute(() => { m_menuSubItemDataInterfaceExplorer.Checked = (e.Visibility == DockVisibility.Visible); });
        }

        private void OnConfigurationViewSelectedNodeChanged(ConfigurationViewControl sender, Lantaria.EventArgs<ConfigurationTreeNode> args)
        {
            Execute(() => { SetSelectedConfigurationTreeNode(args.Data); });
        }

        private void OnPrincipalChanged(object sender, EventArgs args)
        {
            UpdateStatusBarToolBarsAndMenus();
        }

        private void OnLoginValidating(object sender, Lantaria.Controls.LoginEventArgs e)
        {
            HandleLoginValidating(e);
        }

        private void Execute(ThreadStart handler)
        {
            Helper.Execute(this, handler, _logger);
        }

        #endregion

        #region Fields

        private BarManager m_barManager;

        private Bar m_menuBar;
        private BarSubItem m_menuItemFile;
        private BarButtonItem m_menuSubItemOpen;
        private BarButtonItem m_menuSubItemClose;
        private BarButtonItem m_menuSubItemNew;
        private BarButtonItem m_menuSubItemSaveAs;
        private BarButtonItem m_menuSubItemExit;
        private BarSubItem m_menuItemHelp;
        private BarButtonItem m_menuSubItemContents;
        private BarButtonItem m_menuSubItemAbout;

        private DockManager m_dockManager;
        private DockPanel m_dockPnlDataInterfaceExplorer;
        private ControlContainer m_ctrlCtnDataInterfaceExplorer;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        private Bar m_statusBar;
        private ConfigurationViewControl m_configurationView;
        private TableLayoutPanel m_tlpMainLayout;
        private BarSubItem m_menuItemView;
        private BarCheckItem m_menuSubItemDataInterfaceExplorer;
        private BarSubItem m_menuItemTools;
        private BarButtonItem m_menuSubItemOptions;
        private BarButtonItem m_menuSubItemUnitPreferences;
        private BarStaticItem m_barItemLastDataUpdate;
        private BarButtonItem m_menuSubItemSaveDebugInfo;
        private BarStaticItem m_barStaticItemUserLevel;
        private BarButtonItem m_menuSubItemLogin;
        private Bar m_barStandard;
        private BarButtonItem m_barButtonLogin;
        private System.Windows.Forms.ImageList m_imageList;

        #endregion
    }
}
