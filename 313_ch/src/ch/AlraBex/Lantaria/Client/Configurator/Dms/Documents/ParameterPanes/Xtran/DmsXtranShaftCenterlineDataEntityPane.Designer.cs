namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran {
    partial class DmsXtranShaftCenterlineDataEntityPane {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel _tlpMain;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox _lantariaTextBoxXProcessingBlock;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox _lantariaTextBoxYProcessingBlock;
        private DevExpress.XtraTab.XtraTabControl _tabctrlPaths;
        private DevExpress.XtraTab.XtraTabPage _tabpageMainPath;
        private System.Windows.Forms.TableLayoutPanel _tlpMainPathMainLayout;
        private System.Windows.Forms.TableLayoutPanel _tlpDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel _tlpRight;
        private DevExpress.XtraEditors.LabelControl _lblYGap;
        private DevExpress.XtraEditors.LabelControl _lblState;
        private DevExpress.XtraEditors.LabelControl _lblYDcGapReference;
        private DevExpress.XtraEditors.LabelControl _lblXDcGapReference;
        private DevExpress.XtraEditors.LabelControl _lblYDcGapInverted;
        private DevExpress.XtraEditors.LabelControl _lblXDcGapInverted;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox _cbxState;
        private System.Windows.Forms.TableLayoutPanel _tlpLeft;
        protected ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox _pvbBearingClearance;
        private DevExpress.XtraEditors.LabelControl _lblBearingClearance;
        protected global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox _cbxXGap;
        private DevExpress.XtraEditors.LabelControl _lblXGap;
        private DevExpress.XtraEditors.LabelControl _bearingClearanceSpaceHolder;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox _txtName;
        private DevExpress.XtraEditors.LabelControl _lblName;
        protected global::ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox _cbxYGap;
        private DevExpress.XtraEditors.LabelControl _lblDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox _txtDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox _checkEditXGapInverted;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox _checkEditYGapInverted;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox _lantariaTextBoxXDcGapReference;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox _lantariaTextBoxYDcGapReference;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (_configurationSource != null) {
                _configurationSource.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
            }            

            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this._bearingClearanceSpaceHolder = new DevExpress.XtraEditors.LabelControl();
			this._tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this._tabctrlPaths = new DevExpress.XtraTab.XtraTabControl();
			this._tabpageMainPath = new DevExpress.XtraTab.XtraTabPage();
			this._tlpMainPathMainLayout = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this._tlpRight = new System.Windows.Forms.TableLayoutPanel();
			this._lblYGap = new DevExpress.XtraEditors.LabelControl();
			this._lblState = new DevExpress.XtraEditors.LabelControl();
			this._cbxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
			this._lblYDcGapInverted = new DevExpress.XtraEditors.LabelControl();
			this._lblYDcGapReference = new DevExpress.XtraEditors.LabelControl();
			this._lantariaTextBoxYDcGapReference = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
			this._cbxYGap = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
			this._tlpLeft = new System.Windows.Forms.TableLayoutPanel();
			this._lblBearingClearance = new DevExpress.XtraEditors.LabelControl();
			this._pvbBearingClearance = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
			this._lblXGap = new DevExpress.XtraEditors.LabelControl();
			this._cbxXGap = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
			this._lblName = new DevExpress.XtraEditors.LabelControl();
			this._txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
			this._lblXDcGapInverted = new DevExpress.XtraEditors.LabelControl();
			this._lblXDcGapReference = new DevExpress.XtraEditors.LabelControl();
			this._lantariaTextBoxXDcGapReference = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
			this._tlpDescription = new System.Windows.Forms.TableLayoutPanel();
			this._lblDescription = new DevExpress.XtraEditors.LabelControl();
			this._txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this._lantariaTextBoxXProcessingBlock = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this._lantariaTextBoxYProcessingBlock = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this._checkEditXGapInverted = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
			this._checkEditYGapInverted = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
			this._tlpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._tabctrlPaths)).BeginInit();
			this._tabctrlPaths.SuspendLayout();
			this._tabpageMainPath.SuspendLayout();
			this._tlpMainPathMainLayout.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this._tlpRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pvbBearingClearance.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._cbxState.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._lantariaTextBoxYDcGapReference.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._cbxYGap.Properties)).BeginInit();
			this._tlpLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._cbxXGap.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._lantariaTextBoxXDcGapReference.Properties)).BeginInit();
			this._tlpDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._txtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._lantariaTextBoxXProcessingBlock.Properties)).BeginInit();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._lantariaTextBoxYProcessingBlock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditXGapInverted.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditYGapInverted.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _tlpMain
			// 
			this._tlpMain.AutoSize = true;
			this._tlpMain.ColumnCount = 3;
			this._tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this._tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tlpMain.Controls.Add(this._tabctrlPaths, 0, 1);
			this._tlpMain.Controls.Add(this.groupControl1, 0, 0);
			this._tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tlpMain.Location = new System.Drawing.Point(17, 19);
			this._tlpMain.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._tlpMain.Name = "_tlpMain";
			this._tlpMain.RowCount = 3;
			this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this._tlpMain.Size = new System.Drawing.Size(1227, 756);
			this._tlpMain.TabIndex = 6;
			// 
			// _tabctrlPaths
			// 
			this._tlpMain.SetColumnSpan(this._tabctrlPaths, 3);
			this._tabctrlPaths.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tabctrlPaths.Location = new System.Drawing.Point(5, 102);
			this._tabctrlPaths.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._tabctrlPaths.Name = "_tabctrlPaths";
			this._tabctrlPaths.SelectedTabPage = this._tabpageMainPath;
			this._tabctrlPaths.Size = new System.Drawing.Size(1217, 577);
			this._tabctrlPaths.TabIndex = 36;
			this._tabctrlPaths.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this._tabpageMainPath});
			// 
			// _tabpageMainPath
			// 
			this._tabpageMainPath.Controls.Add(this._tlpMainPathMainLayout);
			this._tabpageMainPath.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._tabpageMainPath.Name = "_tabpageMainPath";
			this._tabpageMainPath.Padding = new System.Windows.Forms.Padding(17, 19, 17, 19);
			this._tabpageMainPath.Size = new System.Drawing.Size(1215, 542);
			this._tabpageMainPath.Text = "Gaps";
			// 
			// _tlpMainPathMainLayout
			// 
			this._tlpMainPathMainLayout.ColumnCount = 1;
			this._tlpMainPathMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tlpMainPathMainLayout.Controls.Add(this.tableLayoutPanel4, 0, 1);
			this._tlpMainPathMainLayout.Controls.Add(this._tlpDescription, 0, 3);
			this._tlpMainPathMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tlpMainPathMainLayout.Location = new System.Drawing.Point(17, 19);
			this._tlpMainPathMainLayout.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._tlpMainPathMainLayout.Name = "_tlpMainPathMainLayout";
			this._tlpMainPathMainLayout.RowCount = 4;
			this._tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpMainPathMainLayout.Size = new System.Drawing.Size(1181, 504);
			this._tlpMainPathMainLayout.TabIndex = 1;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.ColumnCount = 3;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Controls.Add(this._tlpRight, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this._tlpLeft, 0, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(5, 6);
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(1171, 140);
			this.tableLayoutPanel4.TabIndex = 9;
			// 
			// _tlpRight
			// 
			this._tlpRight.AutoSize = true;
			this._tlpRight.ColumnCount = 2;
			this._tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tlpRight.Controls.Add(this._lblState, 0, 0);
			this._tlpRight.Controls.Add(this._cbxState, 1, 0);
			this._tlpRight.Controls.Add(this._bearingClearanceSpaceHolder, 0, 1);
			this._tlpRight.Controls.Add(this._lblYGap, 0, 2);
			this._tlpRight.Controls.Add(this._cbxYGap, 1, 2);
			this._tlpRight.Controls.Add(this._lblYDcGapInverted, 0, 3);
			this._tlpRight.Controls.Add(this._checkEditYGapInverted, 1, 3);
			this._tlpRight.Controls.Add(this._lblYDcGapReference, 0, 4);
			this._tlpRight.Controls.Add(this._lantariaTextBoxYDcGapReference, 1, 4);
			this._tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tlpRight.Location = new System.Drawing.Point(602, 0);
			this._tlpRight.Margin = new System.Windows.Forms.Padding(0);
			this._tlpRight.Name = "_tlpRight";
			this._tlpRight.RowCount = 5;
			this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._tlpRight.Size = new System.Drawing.Size(569, 140);
			this._tlpRight.TabIndex = 1;
			// 
			// _lblYGap
			// 
			this._lblYGap.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblYGap.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblYGap.Location = new System.Drawing.Point(5, 41);
			this._lblYGap.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._lblYGap.Name = "_lblYGap";
			this._lblYGap.Size = new System.Drawing.Size(49, 19);
			this._lblYGap.TabIndex = 4;
			this._lblYGap.Text = "YGap";
			// 
			// _lblState
			// 
			this._lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblState.Location = new System.Drawing.Point(5, 7);
			this._lblState.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._lblState.Name = "_lblState";
			this._lblState.Size = new System.Drawing.Size(41, 19);
			this._lblState.TabIndex = 0;
			this._lblState.Text = "State";
			// 
			// _cbxState
			// 
			this._cbxState.BindingPropertyName = null;
			this._cbxState.Dock = System.Windows.Forms.DockStyle.Fill;
			this._cbxState.Location = new System.Drawing.Point(136, 6);
			this._cbxState.Margin = new System.Windows.Forms.Padding(3, 6, 5, 2);
			this._cbxState.Name = "_cbxState";
			this._cbxState.Properties.AutoComplete = false;
			this._cbxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._cbxState.SelectedValue = null;
			this._cbxState.Size = new System.Drawing.Size(428, 26);
			this._cbxState.TabIndex = 3;
			// 
			// _lblYDcGapInverted
			// 
			this._lblYDcGapInverted.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblYDcGapInverted.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblYDcGapInverted.Location = new System.Drawing.Point(5, 77);
			this._lblYDcGapInverted.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
			this._lblYDcGapInverted.Name = "_lblYDcGapInverted";
			this._lblYDcGapInverted.Size = new System.Drawing.Size(112, 15);
			this._lblYDcGapInverted.TabIndex = 10;
			this._lblYDcGapInverted.Text = "YDcGap inverted";
			// 
			// _checkEditYGapInverted
			// 
			this._checkEditYGapInverted.BindingPropertyName = null;
			this._checkEditYGapInverted.Dock = System.Windows.Forms.DockStyle.Fill;
			this._checkEditYGapInverted.Location = new System.Drawing.Point(0, 0);
			this._checkEditYGapInverted.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
			this._checkEditYGapInverted.Name = "_checkEditYGapInverted";
			this._checkEditYGapInverted.Properties.Caption = "";
			this._checkEditYGapInverted.Size = new System.Drawing.Size(112, 21);
			// 
			// _lblYDcGapReference
			// 
			this._lblYDcGapReference.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblYDcGapReference.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblYDcGapReference.Location = new System.Drawing.Point(5, 113);
			this._lblYDcGapReference.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._lblYDcGapReference.Name = "_lblYDcGapReference";
			this._lblYDcGapReference.Size = new System.Drawing.Size(123, 19);
			this._lblYDcGapReference.TabIndex = 0;
			this._lblYDcGapReference.Text = "YDcGap Reference";
			// 
			// _lantariaTextBoxYDcGapReference
			// 
			this._lantariaTextBoxYDcGapReference.BindingPropertyName = null;
			this._lantariaTextBoxYDcGapReference.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lantariaTextBoxYDcGapReference.EditValue = "";
			this._lantariaTextBoxYDcGapReference.Enabled = false;
			this._lantariaTextBoxYDcGapReference.Location = new System.Drawing.Point(135, 109);
			this._lantariaTextBoxYDcGapReference.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this._lantariaTextBoxYDcGapReference.Name = "_lantariaTextBoxYDcGapReference";
			this._lantariaTextBoxYDcGapReference.Properties.AutoHeight = false;
			this._lantariaTextBoxYDcGapReference.Size = new System.Drawing.Size(431, 12);
			this._lantariaTextBoxYDcGapReference.TabIndex = 3;
			// 
			// _cbxYGap
			// 
			this._cbxYGap.BindingPropertyName = null;
			this._cbxYGap.Dock = System.Windows.Forms.DockStyle.Fill;
			this._cbxYGap.Location = new System.Drawing.Point(136, 40);
			this._cbxYGap.Margin = new System.Windows.Forms.Padding(3, 6, 5, 2);
			this._cbxYGap.Name = "_cbxYGap";
			this._cbxYGap.Properties.AutoComplete = false;
			this._cbxYGap.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._cbxYGap.SelectedValue = null;
			this._cbxYGap.Size = new System.Drawing.Size(428, 26);
			this._cbxYGap.TabIndex = 35;
			// 
			// _tlpLeft
			// 
			this._tlpLeft.AutoSize = true;
			this._tlpLeft.ColumnCount = 2;
			this._tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tlpLeft.Controls.Add(this._lblName, 0, 0);
			this._tlpLeft.Controls.Add(this._txtName, 1, 0);
			this._tlpLeft.Controls.Add(this._lblBearingClearance, 0, 1);
			this._tlpLeft.Controls.Add(this._pvbBearingClearance, 1, 1);
			this._tlpLeft.Controls.Add(this._lblXGap, 0, 2);
			this._tlpLeft.Controls.Add(this._cbxXGap, 1, 2);
			this._tlpLeft.Controls.Add(this._lblXDcGapInverted, 0, 3);
			this._tlpLeft.Controls.Add(this._checkEditXGapInverted, 1, 3);
			this._tlpLeft.Controls.Add(this._lblXDcGapReference, 0, 4);
			this._tlpLeft.Controls.Add(this._lantariaTextBoxXDcGapReference, 1, 4);
			this._tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tlpLeft.Location = new System.Drawing.Point(0, 0);
			this._tlpLeft.Margin = new System.Windows.Forms.Padding(0);
			this._tlpLeft.Name = "_tlpLeft";
			this._tlpLeft.RowCount = 5;
			this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._tlpLeft.Size = new System.Drawing.Size(569, 140);
			this._tlpLeft.TabIndex = 0;
			// 
			// _lblBearingClearance
			// 
			this._lblBearingClearance.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblBearingClearance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblBearingClearance.Location = new System.Drawing.Point(5, 55);
			this._lblBearingClearance.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._lblBearingClearance.Name = "_lblBearingClearance";
			this._lblBearingClearance.Size = new System.Drawing.Size(60, 19);
			this._lblBearingClearance.TabIndex = 4;
			this._lblBearingClearance.Text = "XGap *";
			// 
			// _bearingClearanceSpaceHolder
			// 
			this._bearingClearanceSpaceHolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._bearingClearanceSpaceHolder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._bearingClearanceSpaceHolder.Location = new System.Drawing.Point(5, 55);
			this._bearingClearanceSpaceHolder.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._bearingClearanceSpaceHolder.Name = "_bearingClearanceSpaceHolder";
			this._bearingClearanceSpaceHolder.Size = new System.Drawing.Size(48, 19);
			this._bearingClearanceSpaceHolder.TabIndex = 4;
			this._bearingClearanceSpaceHolder.Text = " ";
			// 
			// _lblXGap
			// 
			this._lblXGap.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblXGap.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblXGap.Location = new System.Drawing.Point(5, 55);
			this._lblXGap.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._lblXGap.Name = "_lblXGap";
			this._lblXGap.Size = new System.Drawing.Size(48, 19);
			this._lblXGap.TabIndex = 4;
			this._lblXGap.Text = "XGap";
			// 
			// _cbxXGap
			// 
			this._cbxXGap.BindingPropertyName = null;
			this._cbxXGap.Dock = System.Windows.Forms.DockStyle.Fill;
			this._cbxXGap.Location = new System.Drawing.Point(135, 54);
			this._cbxXGap.Margin = new System.Windows.Forms.Padding(3, 6, 5, 2);
			this._cbxXGap.Name = "_cbxXGap";
			this._cbxXGap.Properties.AutoComplete = false;
			this._cbxXGap.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._cbxXGap.SelectedValue = null;
			this._cbxXGap.Size = new System.Drawing.Size(429, 26);
			this._cbxXGap.TabIndex = 34;
			// 
			// _lblName
			// 
			this._lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblName.Location = new System.Drawing.Point(5, 14);
			this._lblName.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._lblName.Name = "_lblName";
			this._lblName.Size = new System.Drawing.Size(47, 19);
			this._lblName.TabIndex = 0;
			this._lblName.Text = "Name *";
			// 
			// _txtName
			// 
			this._txtName.BindingPropertyName = null;
			this._txtName.Dock = System.Windows.Forms.DockStyle.Fill;
			this._txtName.EditValue = "";
			this._txtName.Location = new System.Drawing.Point(135, 6);
			this._txtName.Margin = new System.Windows.Forms.Padding(3, 6, 5, 2);
			this._txtName.Name = "_txtName";
			this._txtName.Properties.AutoHeight = false;
			this._txtName.Size = new System.Drawing.Size(429, 12);
			this._txtName.TabIndex = 3;
			// 
			// _lblXDcGapInverted
			// 
			this._lblXDcGapInverted.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblXDcGapInverted.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblXDcGapInverted.Location = new System.Drawing.Point(5, 91);
			this._lblXDcGapInverted.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
			this._lblXDcGapInverted.Name = "_lblXDcGapInverted";
			this._lblXDcGapInverted.Size = new System.Drawing.Size(112, 15);
			this._lblXDcGapInverted.TabIndex = 0;
			this._lblXDcGapInverted.Text = "XDcGap inverted";
			// 
			// _lblXDcGapReference
			// 
			this._lblXDcGapReference.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblXDcGapReference.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this._lblXDcGapReference.Location = new System.Drawing.Point(5, 126);
			this._lblXDcGapReference.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._lblXDcGapReference.Name = "_lblXDcGapReference";
			this._lblXDcGapReference.Size = new System.Drawing.Size(122, 19);
			this._lblXDcGapReference.TabIndex = 0;
			this._lblXDcGapReference.Text = "XDcGap Reference";
			// 
			// _lantariaTextBoxXDcGapReference
			// 
			this._lantariaTextBoxXDcGapReference.BindingPropertyName = null;
			this._lantariaTextBoxXDcGapReference.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lantariaTextBoxXDcGapReference.EditValue = "";
			this._lantariaTextBoxXDcGapReference.Enabled = false;
			this._lantariaTextBoxXDcGapReference.Location = new System.Drawing.Point(135, 126);
			this._lantariaTextBoxXDcGapReference.Margin = new System.Windows.Forms.Padding(3, 6, 5, 2);
			this._lantariaTextBoxXDcGapReference.Name = "_lantariaTextBoxXDcGapReference";
			this._lantariaTextBoxXDcGapReference.Properties.AutoHeight = false;
			this._lantariaTextBoxXDcGapReference.Size = new System.Drawing.Size(429, 12);
			this._lantariaTextBoxXDcGapReference.TabIndex = 3;
			// 
			// _tlpDescription
			// 
			this._tlpDescription.AutoSize = true;
			this._tlpDescription.ColumnCount = 1;
			this._tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tlpDescription.Controls.Add(this._lblDescription, 0, 0);
			this._tlpDescription.Controls.Add(this._txtDescription, 0, 1);
			this._tlpDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tlpDescription.Location = new System.Drawing.Point(5, 158);
			this._tlpDescription.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._tlpDescription.Name = "_tlpDescription";
			this._tlpDescription.RowCount = 2;
			this._tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tlpDescription.Size = new System.Drawing.Size(1171, 340);
			this._tlpDescription.TabIndex = 7;
			// 
			// _lblDescription
			// 
			this._lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblDescription.Location = new System.Drawing.Point(5, 6);
			this._lblDescription.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this._lblDescription.Name = "_lblDescription";
			this._lblDescription.Size = new System.Drawing.Size(1161, 19);
			this._lblDescription.TabIndex = 0;
			this._lblDescription.Text = "Description";
			// 
			// _txtDescription
			// 
			this._txtDescription.BindingPropertyName = null;
			this._txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this._txtDescription.EditValue = "";
			this._txtDescription.Location = new System.Drawing.Point(3, 37);
			this._txtDescription.Margin = new System.Windows.Forms.Padding(3, 6, 5, 2);
			this._txtDescription.MaximumSize = new System.Drawing.Size(0, 288);
			this._txtDescription.Name = "_txtDescription";
			this._txtDescription.Size = new System.Drawing.Size(1163, 288);
			this._txtDescription.TabIndex = 1;
			// 
			// groupControl1
			// 
			this.groupControl1.AutoSize = true;
			this._tlpMain.SetColumnSpan(this.groupControl1, 3);
			this.groupControl1.Controls.Add(this.tableLayoutPanel1);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(5, 6);
			this.groupControl1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(1217, 84);
			this.groupControl1.TabIndex = 34;
			this.groupControl1.Text = "Processing blocks";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 34);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1213, 48);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.labelControl1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._lantariaTextBoxXProcessingBlock, 1, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(590, 48);
			this.tableLayoutPanel2.TabIndex = 1;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelControl1.Location = new System.Drawing.Point(5, 14);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(137, 19);
			this.labelControl1.TabIndex = 1;
			this.labelControl1.Text = "X Processing block";
			// 
			// _lantariaTextBoxXProcessingBlock
			// 
			this._lantariaTextBoxXProcessingBlock.BindingPropertyName = null;
			this._lantariaTextBoxXProcessingBlock.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lantariaTextBoxXProcessingBlock.EditValue = "";
			this._lantariaTextBoxXProcessingBlock.Enabled = false;
			this._lantariaTextBoxXProcessingBlock.Location = new System.Drawing.Point(150, 6);
			this._lantariaTextBoxXProcessingBlock.Margin = new System.Windows.Forms.Padding(3, 6, 5, 2);
			this._lantariaTextBoxXProcessingBlock.Name = "_lantariaTextBoxXProcessingBlock";
			this._lantariaTextBoxXProcessingBlock.Properties.AutoHeight = false;
			this._lantariaTextBoxXProcessingBlock.Size = new System.Drawing.Size(435, 40);
			this._lantariaTextBoxXProcessingBlock.TabIndex = 4;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this._lantariaTextBoxYProcessingBlock, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.labelControl3, 0, 1);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(623, 0);
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(590, 48);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// _lantariaTextBoxYProcessingBlock
			// 
			this._lantariaTextBoxYProcessingBlock.BindingPropertyName = null;
			this._lantariaTextBoxYProcessingBlock.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lantariaTextBoxYProcessingBlock.EditValue = "";
			this._lantariaTextBoxYProcessingBlock.Enabled = false;
			this._lantariaTextBoxYProcessingBlock.Location = new System.Drawing.Point(151, 6);
			this._lantariaTextBoxYProcessingBlock.Margin = new System.Windows.Forms.Padding(3, 6, 5, 2);
			this._lantariaTextBoxYProcessingBlock.Name = "_lantariaTextBoxYProcessingBlock";
			this._lantariaTextBoxYProcessingBlock.Properties.AutoHeight = false;
			this._lantariaTextBoxYProcessingBlock.Size = new System.Drawing.Size(434, 40);
			this._lantariaTextBoxYProcessingBlock.TabIndex = 5;
			// 
			// labelControl3
			// 
			this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl3.Location = new System.Drawing.Point(5, 14);
			this.labelControl3.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(138, 19);
			this.labelControl3.TabIndex = 1;
			this.labelControl3.Text = "Y Processing block";
			// 
			// _checkEditXGapInverted
			// 
			this._checkEditXGapInverted.BindingPropertyName = null;
			this._checkEditXGapInverted.Dock = System.Windows.Forms.DockStyle.Fill;
			this._checkEditXGapInverted.Location = new System.Drawing.Point(0, 0);
			this._checkEditXGapInverted.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
			this._checkEditXGapInverted.Name = "_checkEditXGapInverted";
			this._checkEditXGapInverted.Properties.Caption = "";
			this._checkEditXGapInverted.Size = new System.Drawing.Size(112, 21);
			// 
			// DmsXtranShaftCenterlineDataEntityPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this._tlpMain);
			this.Margin = new System.Windows.Forms.Padding(8, 12, 8, 12);
			this.Name = "DmsXtranShaftCenterlineDataEntityPane";
			this.Padding = new System.Windows.Forms.Padding(17, 19, 17, 19);
			this.Size = new System.Drawing.Size(1261, 794);
			this._tlpMain.ResumeLayout(false);
			this._tlpMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._tabctrlPaths)).EndInit();
			this._tabctrlPaths.ResumeLayout(false);
			this._tabpageMainPath.ResumeLayout(false);
			this._tlpMainPathMainLayout.ResumeLayout(false);
			this._tlpMainPathMainLayout.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this._tlpRight.ResumeLayout(false);
			this._tlpRight.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pvbBearingClearance.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._cbxState.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._lantariaTextBoxYDcGapReference.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._cbxYGap.Properties)).EndInit();
			this._tlpLeft.ResumeLayout(false);
			this._tlpLeft.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._cbxXGap.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._lantariaTextBoxXDcGapReference.Properties)).EndInit();
			this._tlpDescription.ResumeLayout(false);
			this._tlpDescription.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._txtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._lantariaTextBoxXProcessingBlock.Properties)).EndInit();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._lantariaTextBoxYProcessingBlock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditXGapInverted.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditYGapInverted.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
