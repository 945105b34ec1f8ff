namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
    using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using ch.AlraBex.Lantaria.Winform;
    using ch.AlraBex.Lantaria.Winform.Controls;
    using CommonResources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    using ParameterResources = ch.AlraBex.Lantaria.Client.Configurator.Cm.Properties.Resources;

    partial class CmSpectralBandsProcessingPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel m_tlpMain;
        private TableLayoutPanel m_tlpRight;
        private LantariaEnabledDisabledBox m_edbState;
        private LantariaTextBox m_txtName;
        private XtraTabControl m_tabControlMain;
        private XtraTabPage m_tabPageConstraintsCheck;
        private XtraTabPage m_tabPageFrequencyBands;
        private GridControl m_gridBands;
        private GridView m_gridBandsView;
        private GridColumn m_gridBandsCol_Id;
        private TableLayoutPanel m_tlpInputSpectra;
        private SimpleButton m_btnRemoveBand;
        private SimpleButton m_btnAddBand;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private GridColumn m_gridBandsCol_Start;
        private GridColumn m_gridBandsCol_Stop;
        private LantariaRepositoryItemPhysicalValueBox m_pvBandStop;
        private LantariaRepositoryItemPhysicalValueBox m_pvBandStart;
        private ToolTipController m_constraintsToolTipController;
        private GridControl m_gridBandConstraintsCheck;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView m_gridViewBandConstraintsCheck;
        private GridBand m_gridConstranstsInputSpectraBand;
        private GridBand m_gridConstranstsFrequencyBandBand;
        private TableLayoutPanel m_tlpConstrainstsCheck;
        private LabelControl m_labelControlName;
        private LabelControl m_labelControlState;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.advBandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gridBandConstraintsCheck = new DevExpress.XtraGrid.GridControl();
            this.m_gridViewBandConstraintsCheck = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.m_gridConstranstsInputSpectraBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gridConstranstsFrequencyBandBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_constraintsToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_tabControlMain = new DevExpress.XtraTab.XtraTabControl();
            this.m_tabPageFrequencyBands = new DevExpress.XtraTab.XtraTabPage();
            this.m_tlpInputSpectra = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnRemoveBand = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnAddBand = new DevExpress.XtraEditors.SimpleButton();
            this.m_gridBands = new DevExpress.XtraGrid.GridControl();
            this.m_gridBandsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridBandsCol_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.m_gridBandsCol_Start = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_pvBandStart = new ch.AlraBex.Lantaria.Winform.Controls.LantariaRepositoryItemPhysicalValueBox();
            this.m_gridBandsCol_Stop = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_pvBandStop = new ch.AlraBex.Lantaria.Winform.Controls.LantariaRepositoryItemPhysicalValueBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_tabPageConstraintsCheck = new DevExpress.XtraTab.XtraTabPage();
            this.m_tlpConstrainstsCheck = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridBandConstraintsCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewBandConstraintsCheck)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabControlMain)).BeginInit();
            this.m_tabControlMain.SuspendLayout();
            this.m_tabPageFrequencyBands.SuspendLayout();
            this.m_tlpInputSpectra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridBands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridBandsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvBandStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvBandStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.m_tabPageConstraintsCheck.SuspendLayout();
            this.m_tlpConstrainstsCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // advBandedGridView1
            // 
            this.advBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand2});
            this.advBandedGridView1.GridControl = this.m_gridBandConstraintsCheck;
            this.advBandedGridView1.Name = "advBandedGridView1";
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "gridBand1";
            this.gridBand1.Name = "gridBand1";
            // 
            // gridBand2
            // 
            this.gridBand2.Caption = "gridBand2";
            this.gridBand2.Name = "gridBand2";
            // 
            // m_gridBandConstraintsCheck
            // 
            this.m_gridBandConstraintsCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridBandConstraintsCheck.Location = new System.Drawing.Point(3, 3);
            this.m_gridBandConstraintsCheck.MainView = this.m_gridViewBandConstraintsCheck;
            this.m_gridBandConstraintsCheck.Name = "m_gridBandConstraintsCheck";
            this.m_gridBandConstraintsCheck.Size = new System.Drawing.Size(402, 348);
            this.m_gridBandConstraintsCheck.TabIndex = 0;
            this.m_gridBandConstraintsCheck.ToolTipController = this.m_constraintsToolTipController;
            this.m_gridBandConstraintsCheck.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridViewBandConstraintsCheck,
            this.advBandedGridView1});
            // 
            // m_gridViewBandConstraintsCheck
            // 
            this.m_gridViewBandConstraintsCheck.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_gridConstranstsInputSpectraBand,
            this.m_gridConstranstsFrequencyBandBand});
            this.m_gridViewBandConstraintsCheck.GridControl = this.m_gridBandConstraintsCheck;
            this.m_gridViewBandConstraintsCheck.Name = "m_gridViewBandConstraintsCheck";
            this.m_gridViewBandConstraintsCheck.OptionsCustomization.AllowFilter = false;
            this.m_gridViewBandConstraintsCheck.OptionsView.AllowCellMerge = true;
            this.m_gridViewBandConstraintsCheck.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.m_gridViewBandConstraintsCheck.OptionsView.ShowGroupPanel = false;
            // 
            // m_gridConstranstsInputSpectraBand
            // 
            this.m_gridConstranstsInputSpectraBand.MinWidth = 20;
            this.m_gridConstranstsInputSpectraBand.Name = "m_gridConstranstsInputSpectraBand";
            this.m_gridConstranstsInputSpectraBand.OptionsBand.AllowHotTrack = false;
            this.m_gridConstranstsInputSpectraBand.OptionsBand.AllowMove = false;
            this.m_gridConstranstsInputSpectraBand.OptionsBand.AllowPress = false;
            this.m_gridConstranstsInputSpectraBand.OptionsBand.AllowSize = false;
            this.m_gridConstranstsInputSpectraBand.OptionsBand.FixedWidth = true;
            this.m_gridConstranstsInputSpectraBand.Width = 57;
            // 
            // m_gridConstranstsFrequencyBandBand
            // 
            this.m_gridConstranstsFrequencyBandBand.AutoFillDown = false;
            this.m_gridConstranstsFrequencyBandBand.Caption = "Frequency Bands";
            this.m_gridConstranstsFrequencyBandBand.MinWidth = 20;
            this.m_gridConstranstsFrequencyBandBand.Name = "m_gridConstranstsFrequencyBandBand";
            this.m_gridConstranstsFrequencyBandBand.OptionsBand.AllowHotTrack = false;
            this.m_gridConstranstsFrequencyBandBand.OptionsBand.AllowMove = false;
            this.m_gridConstranstsFrequencyBandBand.OptionsBand.AllowPress = false;
            this.m_gridConstranstsFrequencyBandBand.Width = 244;
            // 
            // m_constraintsToolTipController
            // 
            this.m_constraintsToolTipController.AutoPopDelay = 30000;
            this.m_constraintsToolTipController.Rounded = true;
            this.m_constraintsToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnConstraintsToolTipControllerGetActiveObjectInfo);
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 1;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_tabControlMain, 0, 2);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 3;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.Size = new System.Drawing.Size(420, 430);
            this.m_tlpMain.TabIndex = 15;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 5;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.Controls.Add(this.m_labelControlState, 3, 0);
            this.m_tlpRight.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_edbState, 4, 0);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(0, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 1;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpRight.Size = new System.Drawing.Size(420, 26);
            this.m_tlpRight.TabIndex = 26;
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(40, 3);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(157, 20);
            this.m_txtName.TabIndex = 24;
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.EditValue = false;
            this.m_edbState.Location = new System.Drawing.Point(259, 3);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.m_edbState.Properties.DropDownRows = 2;
            this.m_edbState.SelectedValue = false;
            this.m_edbState.Size = new System.Drawing.Size(158, 20);
            this.m_edbState.TabIndex = 22;
            // 
            // m_tabControlMain
            // 
            this.m_tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControlMain.Location = new System.Drawing.Point(3, 49);
            this.m_tabControlMain.Name = "m_tabControlMain";
            this.m_tabControlMain.SelectedTabPage = this.m_tabPageFrequencyBands;
            this.m_tabControlMain.Size = new System.Drawing.Size(414, 380);
            this.m_tabControlMain.TabIndex = 27;
            this.m_tabControlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tabPageFrequencyBands,
            this.m_tabPageConstraintsCheck});
            this.m_tabControlMain.ToolTipController = this.m_constraintsToolTipController;
            this.m_tabControlMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabControlMainSelectedPageChanged);
            // 
            // m_tabPageFrequencyBands
            // 
            this.m_tabPageFrequencyBands.Controls.Add(this.m_tlpInputSpectra);
            this.m_tabPageFrequencyBands.Name = "m_tabPageFrequencyBands";
            this.m_tabPageFrequencyBands.Size = new System.Drawing.Size(408, 352);
            this.m_tabPageFrequencyBands.Text = "Frequency Bands";
            // 
            // m_tlpInputSpectra
            // 
            this.m_tlpInputSpectra.ColumnCount = 3;
            this.m_tlpInputSpectra.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpInputSpectra.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpInputSpectra.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpInputSpectra.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpInputSpectra.Controls.Add(this.m_btnRemoveBand, 2, 1);
            this.m_tlpInputSpectra.Controls.Add(this.m_btnAddBand, 1, 1);
            this.m_tlpInputSpectra.Controls.Add(this.m_gridBands, 0, 0);
            this.m_tlpInputSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpInputSpectra.Location = new System.Drawing.Point(0, 0);
            this.m_tlpInputSpectra.Name = "m_tlpInputSpectra";
            this.m_tlpInputSpectra.RowCount = 2;
            this.m_tlpInputSpectra.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpInputSpectra.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpInputSpectra.Size = new System.Drawing.Size(408, 352);
            this.m_tlpInputSpectra.TabIndex = 1;
            // 
            // m_btnRemoveBand
            // 
            this.m_btnRemoveBand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnRemoveBand.Location = new System.Drawing.Point(309, 326);
            this.m_btnRemoveBand.Name = "m_btnRemoveBand";
            this.m_btnRemoveBand.Size = new System.Drawing.Size(96, 23);
            this.m_btnRemoveBand.TabIndex = 1;
            this.m_btnRemoveBand.Text = "-Remove";
            this.m_btnRemoveBand.Click += new System.EventHandler(this.OnBtnRemoveBandClick);
            // 
            // m_btnAddBand
            // 
            this.m_btnAddBand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnAddBand.Location = new System.Drawing.Point(207, 326);
            this.m_btnAddBand.Name = "m_btnAddBand";
            this.m_btnAddBand.Size = new System.Drawing.Size(96, 23);
            this.m_btnAddBand.TabIndex = 2;
            this.m_btnAddBand.Text = "+Add";
            this.m_btnAddBand.Click += new System.EventHandler(this.OnBtnAddBandClick);
            // 
            // m_gridBands
            // 
            this.m_tlpInputSpectra.SetColumnSpan(this.m_gridBands, 3);
            this.m_gridBands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridBands.Location = new System.Drawing.Point(3, 3);
            this.m_gridBands.MainView = this.m_gridBandsView;
            this.m_gridBands.Name = "m_gridBands";
            this.m_gridBands.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemSpinEdit1,
            this.m_pvBandStart,
            this.m_pvBandStop});
            this.m_gridBands.Size = new System.Drawing.Size(402, 317);
            this.m_gridBands.TabIndex = 0;
            this.m_gridBands.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridBandsView});
            // 
            // m_gridBandsView
            // 
            this.m_gridBandsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridBandsCol_Id,
            this.m_gridBandsCol_Start,
            this.m_gridBandsCol_Stop});
            this.m_gridBandsView.GridControl = this.m_gridBands;
            this.m_gridBandsView.Name = "m_gridBandsView";
            this.m_gridBandsView.OptionsView.ShowGroupPanel = false;
            // 
            // m_gridBandsCol_Id
            // 
            this.m_gridBandsCol_Id.Caption = "Id";
            this.m_gridBandsCol_Id.ColumnEdit = this.repositoryItemSpinEdit1;
            this.m_gridBandsCol_Id.FieldName = "Id";
            this.m_gridBandsCol_Id.Name = "m_gridBandsCol_Id";
            this.m_gridBandsCol_Id.Visible = true;
            this.m_gridBandsCol_Id.VisibleIndex = 0;
            this.m_gridBandsCol_Id.Width = 40;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton()});
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // m_gridBandsCol_Start
            // 
            this.m_gridBandsCol_Start.Caption = "Start";
            this.m_gridBandsCol_Start.ColumnEdit = this.m_pvBandStart;
            this.m_gridBandsCol_Start.FieldName = "BandStart";
            this.m_gridBandsCol_Start.Name = "m_gridBandsCol_Start";
            this.m_gridBandsCol_Start.Visible = true;
            this.m_gridBandsCol_Start.VisibleIndex = 1;
            this.m_gridBandsCol_Start.Width = 170;
            // 
            // m_pvBandStart
            // 
            this.m_pvBandStart.AutoHeight = false;
            this.m_pvBandStart.Name = "m_pvBandStart";
            // 
            // m_gridBandsCol_Stop
            // 
            this.m_gridBandsCol_Stop.Caption = "Stop";
            this.m_gridBandsCol_Stop.ColumnEdit = this.m_pvBandStop;
            this.m_gridBandsCol_Stop.FieldName = "BandStop";
            this.m_gridBandsCol_Stop.Name = "m_gridBandsCol_Stop";
            this.m_gridBandsCol_Stop.Visible = true;
            this.m_gridBandsCol_Stop.VisibleIndex = 2;
            this.m_gridBandsCol_Stop.Width = 174;
            // 
            // m_pvBandStop
            // 
            this.m_pvBandStop.AutoHeight = false;
            this.m_pvBandStop.Name = "m_pvBandStop";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // m_tabPageConstraintsCheck
            // 
            this.m_tabPageConstraintsCheck.Controls.Add(this.m_tlpConstrainstsCheck);
            this.m_tabPageConstraintsCheck.Name = "m_tabPageConstraintsCheck";
            this.m_tabPageConstraintsCheck.Size = new System.Drawing.Size(408, 352);
            this.m_tabPageConstraintsCheck.Text = "Constraints Check";
            // 
            // m_tlpConstrainstsCheck
            // 
            this.m_tlpConstrainstsCheck.ColumnCount = 1;
            this.m_tlpConstrainstsCheck.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpConstrainstsCheck.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpConstrainstsCheck.Controls.Add(this.m_gridBandConstraintsCheck, 0, 0);
            this.m_tlpConstrainstsCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpConstrainstsCheck.Location = new System.Drawing.Point(0, 0);
            this.m_tlpConstrainstsCheck.Name = "m_tlpConstrainstsCheck";
            this.m_tlpConstrainstsCheck.RowCount = 1;
            this.m_tlpConstrainstsCheck.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpConstrainstsCheck.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpConstrainstsCheck.Size = new System.Drawing.Size(408, 354);
            this.m_tlpConstrainstsCheck.TabIndex = 1;
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 32;
            this.m_labelControlName.Text = "Name";
            // 
            // m_labelControlState
            // 
            this.m_labelControlState.Anchor = AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(223, 6);
            this.m_labelControlState.Name = "m_labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 33;
            this.m_labelControlState.Text = "State";
            // 
            // CmSpectralBandsProcessingPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.MinimumSize = new System.Drawing.Size(440, 450);
            this.Name = "CmSpectralBandsProcessingPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(440, 450);
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridBandConstraintsCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewBandConstraintsCheck)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabControlMain)).EndInit();
            this.m_tabControlMain.ResumeLayout(false);
            this.m_tabPageFrequencyBands.ResumeLayout(false);
            this.m_tlpInputSpectra.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridBands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridBandsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvBandStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvBandStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.m_tabPageConstraintsCheck.ResumeLayout(false);
            this.m_tlpConstrainstsCheck.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
