namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    public partial class CmProcessingBlockPane
    {
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private DevExpress.XtraTab.XtraTabControl m_tabControlMain;
        private DevExpress.XtraTab.XtraTabPage m_tabInputSpectraConstraints;
        private DevExpress.XtraTab.XtraTabPage m_tabInputSpectra;
        private DevExpress.XtraGrid.GridControl m_gridControlInputSpectra;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridInputsView;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridInputsCol_Id;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridInputsCol_Name;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridInputsCol_State;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridInputsCol_Used;
        private System.Windows.Forms.TableLayoutPanel m_tlpInputSpectra;
        private DevExpress.XtraEditors.SimpleButton m_btnRemoveInputSpectra;
        private DevExpress.XtraEditors.SimpleButton m_btnAddInputSpectra;
        private DevExpress.XtraGrid.GridControl m_gridConstraintsCheck;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridConstraintsView;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridContraintsCol_Id;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridContraintsCol_LineCount;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridContraintsCol_SampingMode;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridContraintsCol_Bandwidth;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridContraintsCol_SpeedRef;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridContraintsCol_PhysicalQty;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridContraintsCol_Rectifier;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_cbInputUsed;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit m_spinEditInputId;
        private System.Windows.Forms.TableLayoutPanel m_tlpConstraintsCheck;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridInputsCol_Hierarchy;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaRepositoryItemSelectionTreeListBox m_txtBtnInputDataEntity;
        private DevExpress.XtraEditors.LabelControl m_labelControlState;
        private DevExpress.XtraEditors.LabelControl m_labelControlName;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxUpdateRate;
        private DevExpress.XtraEditors.LabelControl m_lblUpdateRate;
        private DevExpress.XtraEditors.LabelControl m_labelControlHelpImage;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDescription = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.m_txtName = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_edbState = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_lblUpdateRate = new DevExpress.XtraEditors.LabelControl();
            this.m_cbxUpdateRate = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_labelControlHelpImage = new DevExpress.XtraEditors.LabelControl();
            this.m_tabControlMain = new DevExpress.XtraTab.XtraTabControl();
            this.m_tabInputSpectra = new DevExpress.XtraTab.XtraTabPage();
            this.m_tlpInputSpectra = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnRemoveInputSpectra = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnAddInputSpectra = new DevExpress.XtraEditors.SimpleButton();
            this.m_gridControlInputSpectra = new DevExpress.XtraGrid.GridControl();
            this.m_gridInputsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridInputsCol_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_spinEditInputId = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.m_gridInputsCol_Hierarchy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridInputsCol_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_txtBtnInputDataEntity = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaRepositoryItemSelectionTreeListBox();
            this.m_gridInputsCol_State = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridInputsCol_Used = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_cbInputUsed = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_tabInputSpectraConstraints = new DevExpress.XtraTab.XtraTabPage();
            this.m_tlpConstraintsCheck = new System.Windows.Forms.TableLayoutPanel();
            this.m_gridConstraintsCheck = new DevExpress.XtraGrid.GridControl();
            this.m_gridConstraintsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridContraintsCol_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridContraintsCol_LineCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridContraintsCol_SampingMode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridContraintsCol_Bandwidth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridContraintsCol_SpeedRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridContraintsCol_PhysicalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridContraintsCol_Rectifier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxUpdateRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabControlMain)).BeginInit();
            this.m_tabControlMain.SuspendLayout();
            this.m_tabInputSpectra.SuspendLayout();
            this.m_tlpInputSpectra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControlInputSpectra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridInputsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditInputId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtBtnInputDataEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbInputUsed)).BeginInit();
            this.m_tabInputSpectraConstraints.SuspendLayout();
            this.m_tlpConstraintsCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridConstraintsCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridConstraintsView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpDescription
            // 
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 418);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(425, 100);
            this.m_tlpDescription.TabIndex = 13;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(419, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "<Description>";
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.EditValue = "";
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.Size = new System.Drawing.Size(420, 72);
            this.m_txtDescription.TabIndex = 1;
            // 
            // m_splitterDescription
            // 
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 413);
            this.m_splitterDescription.MinExtra = 305;
            this.m_splitterDescription.MinSize = 40;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(425, 5);
            this.m_splitterDescription.TabIndex = 14;
            this.m_splitterDescription.TabStop = false;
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
            this.m_tlpMain.Size = new System.Drawing.Size(425, 403);
            this.m_tlpMain.TabIndex = 15;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 6;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_labelControlState, 3, 0);
            this.m_tlpRight.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_edbState, 5, 0);
            this.m_tlpRight.Controls.Add(this.m_lblUpdateRate, 3, 1);
            this.m_tlpRight.Controls.Add(this.m_cbxUpdateRate, 5, 1);
            this.m_tlpRight.Controls.Add(this.m_labelControlHelpImage, 4, 1);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(0, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 2;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.Size = new System.Drawing.Size(425, 48);
            this.m_tlpRight.TabIndex = 26;
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 29;
            this.m_labelControlName.Text = "<Name>";
            // 
            // m_labelControlState
            // 
            this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(198, 5);
            this.m_labelControlState.Name = "labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 28;
            this.m_labelControlState.Text = "State:";
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(39, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(133, 20);
            this.m_txtName.TabIndex = 24;
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.EditValue = false;
            this.m_edbState.Location = new System.Drawing.Point(289, 3);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.Properties.DropDownRows = 2;
            this.m_edbState.SelectedValue = false;
            this.m_edbState.Size = new System.Drawing.Size(133, 20);
            this.m_edbState.TabIndex = 22;
            // 
            // m_lblUpdateRate
            // 
            this.m_lblUpdateRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblUpdateRate.Location = new System.Drawing.Point(198, 29);
            this.m_lblUpdateRate.Name = "m_lblUpdateRate";
            this.m_lblUpdateRate.Size = new System.Drawing.Size(61, 13);
            this.m_lblUpdateRate.TabIndex = 30;
            this.m_lblUpdateRate.Text = "Update Rate:";
            // 
            // m_cbxUpdateRate
            // 
            this.m_cbxUpdateRate.BindingPropertyName = null;
            this.m_cbxUpdateRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxUpdateRate.Location = new System.Drawing.Point(288, 27);
            this.m_cbxUpdateRate.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxUpdateRate.Name = "m_cbxUpdateRate";
            this.m_cbxUpdateRate.Properties.AutoComplete = false;
            this.m_cbxUpdateRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxUpdateRate.SelectedValue = null;
            this.m_cbxUpdateRate.Size = new System.Drawing.Size(134, 20);
            this.m_cbxUpdateRate.TabIndex = 3;
            // 
            // m_labelControlHelpImage
            // 
            this.m_labelControlHelpImage.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Cm.Properties.Resources.help;
            this.m_labelControlHelpImage.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_labelControlHelpImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlHelpImage.Location = new System.Drawing.Point(265, 27);
            this.m_labelControlHelpImage.Name = "m_labelControlHelpImage";
            this.m_labelControlHelpImage.Size = new System.Drawing.Size(18, 18);
            this.m_labelControlHelpImage.TabIndex = 31;
            this.m_labelControlHelpImage.ToolTip = "Monitoring of on sensor transient data is refreshed at this rate";
            // 
            // m_tabControlMain
            // 
            this.m_tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControlMain.Location = new System.Drawing.Point(3, 71);
            this.m_tabControlMain.Name = "m_tabControlMain";
            this.m_tabControlMain.SelectedTabPage = this.m_tabInputSpectra;
            this.m_tabControlMain.Size = new System.Drawing.Size(419, 329);
            this.m_tabControlMain.TabIndex = 27;
            this.m_tabControlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tabInputSpectra,
            this.m_tabInputSpectraConstraints});
            this.m_tabControlMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabControlMainSelectedPageChanged);
            // 
            // m_tabInputSpectra
            // 
            this.m_tabInputSpectra.Controls.Add(this.m_tlpInputSpectra);
            this.m_tabInputSpectra.Name = "m_tabInputSpectra";
            this.m_tabInputSpectra.Size = new System.Drawing.Size(413, 301);
            this.m_tabInputSpectra.Text = "Input Spectra";
            // 
            // m_tlpInputSpectra
            // 
            this.m_tlpInputSpectra.ColumnCount = 3;
            this.m_tlpInputSpectra.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpInputSpectra.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpInputSpectra.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpInputSpectra.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpInputSpectra.Controls.Add(this.m_btnRemoveInputSpectra, 2, 1);
            this.m_tlpInputSpectra.Controls.Add(this.m_btnAddInputSpectra, 1, 1);
            this.m_tlpInputSpectra.Controls.Add(this.m_gridControlInputSpectra, 0, 0);
            this.m_tlpInputSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpInputSpectra.Location = new System.Drawing.Point(0, 0);
            this.m_tlpInputSpectra.Name = "m_tlpInputSpectra";
            this.m_tlpInputSpectra.RowCount = 2;
            this.m_tlpInputSpectra.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpInputSpectra.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpInputSpectra.Size = new System.Drawing.Size(413, 301);
            this.m_tlpInputSpectra.TabIndex = 1;
            // 
            // m_btnRemoveInputSpectra
            // 
            this.m_btnRemoveInputSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnRemoveInputSpectra.Location = new System.Drawing.Point(314, 275);
            this.m_btnRemoveInputSpectra.Name = "m_btnRemoveInputSpectra";
            this.m_btnRemoveInputSpectra.Size = new System.Drawing.Size(96, 23);
            this.m_btnRemoveInputSpectra.TabIndex = 1;
            this.m_btnRemoveInputSpectra.Text = "Remove";
            this.m_btnRemoveInputSpectra.Click += new System.EventHandler(this.OnBtnRemoveInputSpectraClick);
            // 
            // m_btnAddInputSpectra
            // 
            this.m_btnAddInputSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnAddInputSpectra.Location = new System.Drawing.Point(212, 275);
            this.m_btnAddInputSpectra.Name = "m_btnAddInputSpectra";
            this.m_btnAddInputSpectra.Size = new System.Drawing.Size(96, 23);
            this.m_btnAddInputSpectra.TabIndex = 2;
            this.m_btnAddInputSpectra.Text = "Add...";
            this.m_btnAddInputSpectra.Click += new System.EventHandler(this.OnBtnAddInputSpectraClick);
            // 
            // m_gridControlInputSpectra
            // 
            this.m_tlpInputSpectra.SetColumnSpan(this.m_gridControlInputSpectra, 3);
            this.m_gridControlInputSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControlInputSpectra.Location = new System.Drawing.Point(3, 3);
            this.m_gridControlInputSpectra.MainView = this.m_gridInputsView;
            this.m_gridControlInputSpectra.Name = "m_gridControlInputSpectra";
            this.m_gridControlInputSpectra.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_cbInputUsed,
            this.m_spinEditInputId,
            this.m_txtBtnInputDataEntity});
            this.m_gridControlInputSpectra.Size = new System.Drawing.Size(407, 266);
            this.m_gridControlInputSpectra.TabIndex = 0;
            this.m_gridControlInputSpectra.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridInputsView});
            // 
            // m_gridInputsView
            // 
            this.m_gridInputsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridInputsCol_Id,
            this.m_gridInputsCol_Hierarchy,
            this.m_gridInputsCol_Name,
            this.m_gridInputsCol_State,
            this.m_gridInputsCol_Used});
            this.m_gridInputsView.GridControl = this.m_gridControlInputSpectra;
            this.m_gridInputsView.Name = "m_gridInputsView";
            this.m_gridInputsView.OptionsCustomization.AllowColumnMoving = false;
            this.m_gridInputsView.OptionsCustomization.AllowGroup = false;
            this.m_gridInputsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_gridInputsView.OptionsView.ShowGroupPanel = false;
            this.m_gridInputsView.CustomRowCellEditForEditing += this.OnGridInputsViewCustomRowCellEditForEditing;
            // 
            // m_gridInputsCol_Id
            // 
            this.m_gridInputsCol_Id.Caption = "#";
            this.m_gridInputsCol_Id.ColumnEdit = this.m_spinEditInputId;
            this.m_gridInputsCol_Id.FieldName = "Id";
            this.m_gridInputsCol_Id.Name = "m_gridInputsCol_Id";
            this.m_gridInputsCol_Id.Visible = true;
            this.m_gridInputsCol_Id.VisibleIndex = 0;
            this.m_gridInputsCol_Id.Width = 25;
            // 
            // m_spinEditInputId
            // 
            this.m_spinEditInputId.AutoHeight = false;
            this.m_spinEditInputId.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spinEditInputId.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.m_spinEditInputId.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_spinEditInputId.Name = "m_spinEditInputId";
            // 
            // m_gridInputsCol_Hierarchy
            // 
            this.m_gridInputsCol_Hierarchy.Caption = "Hierarchy";
            this.m_gridInputsCol_Hierarchy.FieldName = "Hierarchy";
            this.m_gridInputsCol_Hierarchy.Name = "m_gridInputsCol_Hierarchy";
            this.m_gridInputsCol_Hierarchy.Visible = true;
            this.m_gridInputsCol_Hierarchy.VisibleIndex = 1;
            this.m_gridInputsCol_Hierarchy.Width = 148;
            // 
            // m_gridInputsCol_Name
            // 
            this.m_gridInputsCol_Name.Caption = "Name";
            this.m_gridInputsCol_Name.ColumnEdit = this.m_txtBtnInputDataEntity;
            this.m_gridInputsCol_Name.FieldName = "DataEntity";
            this.m_gridInputsCol_Name.Name = "m_gridInputsCol_Name";
            this.m_gridInputsCol_Name.Visible = true;
            this.m_gridInputsCol_Name.VisibleIndex = 2;
            this.m_gridInputsCol_Name.Width = 145;
            // 
            // m_txtBtnInputDataEntity
            // 
            this.m_txtBtnInputDataEntity.AutoHeight = false;
            this.m_txtBtnInputDataEntity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_txtBtnInputDataEntity.Name = "m_txtBtnInputDataEntity";
            // 
            // m_gridInputsCol_State
            // 
            this.m_gridInputsCol_State.Caption = "Available";
            this.m_gridInputsCol_State.FieldName = "State";
            this.m_gridInputsCol_State.Name = "m_gridInputsCol_State";
            this.m_gridInputsCol_State.OptionsColumn.AllowEdit = false;
            this.m_gridInputsCol_State.OptionsColumn.ReadOnly = true;
            this.m_gridInputsCol_State.Visible = true;
            this.m_gridInputsCol_State.VisibleIndex = 3;
            this.m_gridInputsCol_State.Width = 33;
            // 
            // m_gridInputsCol_Used
            // 
            this.m_gridInputsCol_Used.Caption = "Used";
            this.m_gridInputsCol_Used.ColumnEdit = this.m_cbInputUsed;
            this.m_gridInputsCol_Used.FieldName = "Used";
            this.m_gridInputsCol_Used.Name = "m_gridInputsCol_Used";
            this.m_gridInputsCol_Used.Visible = true;
            this.m_gridInputsCol_Used.VisibleIndex = 4;
            this.m_gridInputsCol_Used.Width = 33;
            // 
            // m_cbInputUsed
            // 
            this.m_cbInputUsed.AutoHeight = false;
            this.m_cbInputUsed.Name = "m_cbInputUsed";
            // 
            // m_tabInputSpectraConstraints
            // 
            this.m_tabInputSpectraConstraints.Controls.Add(this.m_tlpConstraintsCheck);
            this.m_tabInputSpectraConstraints.Name = "m_tabInputSpectraConstraints";
            this.m_tabInputSpectraConstraints.Size = new System.Drawing.Size(413, 301);
            this.m_tabInputSpectraConstraints.Text = "Input Spectra Constraint Check";
            // 
            // m_tlpConstraintsCheck
            // 
            this.m_tlpConstraintsCheck.ColumnCount = 1;
            this.m_tlpConstraintsCheck.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpConstraintsCheck.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpConstraintsCheck.Controls.Add(this.m_gridConstraintsCheck, 0, 0);
            this.m_tlpConstraintsCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpConstraintsCheck.Location = new System.Drawing.Point(0, 0);
            this.m_tlpConstraintsCheck.Name = "m_tlpConstraintsCheck";
            this.m_tlpConstraintsCheck.RowCount = 1;
            this.m_tlpConstraintsCheck.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpConstraintsCheck.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 301F));
            this.m_tlpConstraintsCheck.Size = new System.Drawing.Size(413, 301);
            this.m_tlpConstraintsCheck.TabIndex = 1;
            // 
            // m_gridConstraintsCheck
            // 
            this.m_gridConstraintsCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridConstraintsCheck.Location = new System.Drawing.Point(3, 3);
            this.m_gridConstraintsCheck.MainView = this.m_gridConstraintsView;
            this.m_gridConstraintsCheck.Name = "m_gridConstraintsCheck";
            this.m_gridConstraintsCheck.Size = new System.Drawing.Size(407, 295);
            this.m_gridConstraintsCheck.TabIndex = 0;
            this.m_gridConstraintsCheck.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridConstraintsView});
            // 
            // m_gridConstraintsView
            // 
            this.m_gridConstraintsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridContraintsCol_Id,
            this.m_gridContraintsCol_LineCount,
            this.m_gridContraintsCol_SampingMode,
            this.m_gridContraintsCol_Bandwidth,
            this.m_gridContraintsCol_SpeedRef,
            this.m_gridContraintsCol_PhysicalQty,
            this.m_gridContraintsCol_Rectifier});
            this.m_gridConstraintsView.GridControl = this.m_gridConstraintsCheck;
            this.m_gridConstraintsView.Name = "m_gridConstraintsView";
            this.m_gridConstraintsView.OptionsCustomization.AllowColumnMoving = false;
            this.m_gridConstraintsView.OptionsCustomization.AllowGroup = false;
            this.m_gridConstraintsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_gridConstraintsView.OptionsView.ShowGroupPanel = false;
            // 
            // m_gridContraintsCol_Id
            // 
            this.m_gridContraintsCol_Id.Caption = "#";
            this.m_gridContraintsCol_Id.FieldName = "Id";
            this.m_gridContraintsCol_Id.Name = "m_gridContraintsCol_Id";
            this.m_gridContraintsCol_Id.OptionsColumn.AllowEdit = false;
            this.m_gridContraintsCol_Id.OptionsColumn.ReadOnly = true;
            this.m_gridContraintsCol_Id.Visible = true;
            this.m_gridContraintsCol_Id.VisibleIndex = 0;
            this.m_gridContraintsCol_Id.Width = 43;
            // 
            // m_gridContraintsCol_LineCount
            // 
            this.m_gridContraintsCol_LineCount.Caption = "Lines";
            this.m_gridContraintsCol_LineCount.FieldName = "LineCount";
            this.m_gridContraintsCol_LineCount.Name = "m_gridContraintsCol_LineCount";
            this.m_gridContraintsCol_LineCount.OptionsColumn.AllowEdit = false;
            this.m_gridContraintsCol_LineCount.OptionsColumn.ReadOnly = true;
            this.m_gridContraintsCol_LineCount.Visible = true;
            this.m_gridContraintsCol_LineCount.VisibleIndex = 1;
            this.m_gridContraintsCol_LineCount.Width = 56;
            // 
            // m_gridContraintsCol_SampingMode
            // 
            this.m_gridContraintsCol_SampingMode.Caption = "Sampling Mode";
            this.m_gridContraintsCol_SampingMode.FieldName = "SamplingMode";
            this.m_gridContraintsCol_SampingMode.Name = "m_gridContraintsCol_SampingMode";
            this.m_gridContraintsCol_SampingMode.OptionsColumn.AllowEdit = false;
            this.m_gridContraintsCol_SampingMode.OptionsColumn.ReadOnly = true;
            this.m_gridContraintsCol_SampingMode.Visible = true;
            this.m_gridContraintsCol_SampingMode.VisibleIndex = 2;
            this.m_gridContraintsCol_SampingMode.Width = 56;
            // 
            // m_gridContraintsCol_Bandwidth
            // 
            this.m_gridContraintsCol_Bandwidth.Caption = "Bandwidth";
            this.m_gridContraintsCol_Bandwidth.FieldName = "Bandwidth";
            this.m_gridContraintsCol_Bandwidth.Name = "m_gridContraintsCol_Bandwidth";
            this.m_gridContraintsCol_Bandwidth.OptionsColumn.AllowEdit = false;
            this.m_gridContraintsCol_Bandwidth.OptionsColumn.ReadOnly = true;
            this.m_gridContraintsCol_Bandwidth.Visible = true;
            this.m_gridContraintsCol_Bandwidth.VisibleIndex = 3;
            this.m_gridContraintsCol_Bandwidth.Width = 56;
            // 
            // m_gridContraintsCol_SpeedRef
            // 
            this.m_gridContraintsCol_SpeedRef.Caption = "SpeedRef";
            this.m_gridContraintsCol_SpeedRef.FieldName = "SpeedReference";
            this.m_gridContraintsCol_SpeedRef.Name = "m_gridContraintsCol_SpeedRef";
            this.m_gridContraintsCol_SpeedRef.OptionsColumn.AllowEdit = false;
            this.m_gridContraintsCol_SpeedRef.OptionsColumn.ReadOnly = true;
            this.m_gridContraintsCol_SpeedRef.Visible = true;
            this.m_gridContraintsCol_SpeedRef.VisibleIndex = 4;
            this.m_gridContraintsCol_SpeedRef.Width = 56;
            // 
            // m_gridContraintsCol_PhysicalQty
            // 
            this.m_gridContraintsCol_PhysicalQty.Caption = "PhysicalQty";
            this.m_gridContraintsCol_PhysicalQty.FieldName = "PhysicalQuantity";
            this.m_gridContraintsCol_PhysicalQty.Name = "m_gridContraintsCol_PhysicalQty";
            this.m_gridContraintsCol_PhysicalQty.OptionsColumn.AllowEdit = false;
            this.m_gridContraintsCol_PhysicalQty.OptionsColumn.ReadOnly = true;
            this.m_gridContraintsCol_PhysicalQty.Visible = true;
            this.m_gridContraintsCol_PhysicalQty.VisibleIndex = 5;
            this.m_gridContraintsCol_PhysicalQty.Width = 56;
            // 
            // m_gridContraintsCol_Rectifier
            // 
            this.m_gridContraintsCol_Rectifier.Caption = "Rectifier";
            this.m_gridContraintsCol_Rectifier.FieldName = "Rectifier";
            this.m_gridContraintsCol_Rectifier.Name = "m_gridContraintsCol_Rectifier";
            this.m_gridContraintsCol_Rectifier.OptionsColumn.AllowEdit = false;
            this.m_gridContraintsCol_Rectifier.OptionsColumn.ReadOnly = true;
            this.m_gridContraintsCol_Rectifier.Visible = true;
            this.m_gridContraintsCol_Rectifier.VisibleIndex = 6;
            this.m_gridContraintsCol_Rectifier.Width = 67;
            // 
            // CmProcessingBlockPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.MinimumSize = new System.Drawing.Size(440, 450);
            this.Name = "CmProcessingBlockPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(445, 528);
            this.m_tlpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxUpdateRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabControlMain)).EndInit();
            this.m_tabControlMain.ResumeLayout(false);
            this.m_tabInputSpectra.ResumeLayout(false);
            this.m_tlpInputSpectra.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControlInputSpectra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridInputsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditInputId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtBtnInputDataEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbInputUsed)).EndInit();
            this.m_tabInputSpectraConstraints.ResumeLayout(false);
            this.m_tlpConstraintsCheck.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridConstraintsCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridConstraintsView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
