namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    partial class DmsXtranStaticDataEntityPane
    {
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
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtPhysicalQuantity = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lblPhysicalQuantity = new DevExpress.XtraEditors.LabelControl();
            this.m_lblState = new DevExpress.XtraEditors.LabelControl();
            this.m_cbxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxOutput = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblOutput = new DevExpress.XtraEditors.LabelControl();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lblName = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpAlarms = new DevExpress.XtraEditors.GroupControl();
            this.m_alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsEditorControl();
            this.m_grpFullDisplayMode = new DevExpress.XtraEditors.GroupControl();
            this.m_tableFullDisplay = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableFullDisplayRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_ckbUseCustomFullDisplayRange = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_pvxFullDisplayMin = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_lblUseCustomFullDisplayRange = new DevExpress.XtraEditors.LabelControl();
            this.m_lblFullDisplayMin = new DevExpress.XtraEditors.LabelControl();
            this.m_tableFullDisplayLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_pvxFullDisplayMax = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_lblFullDisplayMax = new DevExpress.XtraEditors.LabelControl();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtPhysicalQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxState.Properties)).BeginInit();
            this.m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxOutput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpAlarms)).BeginInit();
            this.m_grpAlarms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpFullDisplayMode)).BeginInit();
            this.m_grpFullDisplayMode.SuspendLayout();
            this.m_tableFullDisplay.SuspendLayout();
            this.m_tableFullDisplayRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ckbUseCustomFullDisplayRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvxFullDisplayMin.Properties)).BeginInit();
            this.m_tableFullDisplayLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvxFullDisplayMax.Properties)).BeginInit();
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.ColumnCount = 2;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpRight.Controls.Add(this.m_txtPhysicalQuantity, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_lblPhysicalQuantity, 0, 1);
            this.m_tlpRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_cbxState, 1, 0);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(321, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 2;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.Size = new System.Drawing.Size(302, 48);
            this.m_tlpRight.TabIndex = 1;
            // 
            // m_txtPhysicalQuantity
            // 
            this.m_txtPhysicalQuantity.BindingPropertyName = null;
            this.m_txtPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtPhysicalQuantity.Enabled = false;
            this.m_txtPhysicalQuantity.Location = new System.Drawing.Point(92, 27);
            this.m_txtPhysicalQuantity.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtPhysicalQuantity.Name = "m_txtPhysicalQuantity";
            this.m_txtPhysicalQuantity.Size = new System.Drawing.Size(207, 20);
            this.m_txtPhysicalQuantity.TabIndex = 29;
            this.m_txtPhysicalQuantity.TabStop = false;
            // 
            // m_lblPhysicalQuantity
            // 
            this.m_lblPhysicalQuantity.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblPhysicalQuantity.Location = new System.Drawing.Point(3, 27);
            this.m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
            this.m_lblPhysicalQuantity.Size = new System.Drawing.Size(84, 13);
            this.m_lblPhysicalQuantity.TabIndex = 4;
            this.m_lblPhysicalQuantity.Text = "Physical quantity:";
            // 
            // m_lblState
            // 
            this.m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblState.Location = new System.Drawing.Point(3, 3);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(30, 13);
            this.m_lblState.TabIndex = 0;
            this.m_lblState.Text = "State:";
            // 
            // m_cbxState
            // 
            this.m_cbxState.BindingPropertyName = null;
            this.m_cbxState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxState.Location = new System.Drawing.Point(92, 3);
            this.m_cbxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxState.Name = "m_cbxState";
            this.m_cbxState.Properties.AutoComplete = false;
            this.m_cbxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxState.SelectedValue = null;
            this.m_cbxState.Size = new System.Drawing.Size(207, 20);
            this.m_cbxState.TabIndex = 3;
            // 
            // m_tlpLeft
            // 
            this.m_tlpLeft.ColumnCount = 2;
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeft.Controls.Add(this.m_cbxOutput, 1, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblOutput, 0, 1);
            this.m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpLeft.Name = "m_tlpLeft";
            this.m_tlpLeft.RowCount = 2;
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.Size = new System.Drawing.Size(301, 48);
            this.m_tlpLeft.TabIndex = 0;
            // 
            // m_cbxOutput
            // 
            this.m_cbxOutput.BindingPropertyName = null;
            this.m_cbxOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxOutput.Location = new System.Drawing.Point(46, 27);
            this.m_cbxOutput.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxOutput.Name = "m_cbxOutput";
            this.m_cbxOutput.Properties.AutoComplete = false;
            this.m_cbxOutput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxOutput.SelectedValue = null;
            this.m_cbxOutput.Size = new System.Drawing.Size(252, 20);
            this.m_cbxOutput.TabIndex = 34;
            // 
            // m_lblOutput
            // 
            this.m_lblOutput.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblOutput.Location = new System.Drawing.Point(3, 27);
            this.m_lblOutput.Name = "m_lblOutput";
            this.m_lblOutput.Size = new System.Drawing.Size(38, 13);
            this.m_lblOutput.TabIndex = 4;
            this.m_lblOutput.Text = "Output:";
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.EditValue = "";
            this.m_txtName.Location = new System.Drawing.Point(46, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Properties.AutoHeight = false;
            this.m_txtName.Size = new System.Drawing.Size(252, 20);
            this.m_txtName.TabIndex = 3;
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblName.Location = new System.Drawing.Point(3, 3);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(31, 13);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name:";
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 3;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.Controls.Add(this.m_grpAlarms, 0, 4);
            this.m_tlpMain.Controls.Add(this.m_grpFullDisplayMode, 0, 2);
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpMain.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 5;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(623, 580);
            this.m_tlpMain.TabIndex = 6;
            // 
            // m_grpAlarms
            // 
            this.m_tlpMain.SetColumnSpan(this.m_grpAlarms, 3);
            this.m_grpAlarms.Controls.Add(this.m_alarmControl);
            this.m_grpAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpAlarms.Location = new System.Drawing.Point(3, 169);
            this.m_grpAlarms.Name = "m_grpAlarms";
            this.m_grpAlarms.Size = new System.Drawing.Size(617, 408);
            this.m_grpAlarms.TabIndex = 33;
            this.m_grpAlarms.Text = "Alarms";
            // 
            // m_alarmControl
            // 
            this.m_alarmControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_alarmControl.Location = new System.Drawing.Point(2, 21);
            this.m_alarmControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_alarmControl.Name = "m_alarmControl";
            this.m_alarmControl.Size = new System.Drawing.Size(613, 385);
            this.m_alarmControl.TabIndex = 2;
            // 
            // m_grpFullDisplayMode
            // 
            this.m_tlpMain.SetColumnSpan(this.m_grpFullDisplayMode, 3);
            this.m_grpFullDisplayMode.Controls.Add(this.m_tableFullDisplay);
            this.m_grpFullDisplayMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpFullDisplayMode.Location = new System.Drawing.Point(3, 71);
            this.m_grpFullDisplayMode.Name = "m_grpFullDisplayMode";
            this.m_grpFullDisplayMode.Size = new System.Drawing.Size(617, 72);
            this.m_grpFullDisplayMode.TabIndex = 32;
            this.m_grpFullDisplayMode.Text = "Full display";
            // 
            // m_tableFullDisplay
            // 
            this.m_tableFullDisplay.ColumnCount = 3;
            this.m_tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableFullDisplay.Controls.Add(this.m_tableFullDisplayRight, 0, 0);
            this.m_tableFullDisplay.Controls.Add(this.m_tableFullDisplayLeft, 2, 0);
            this.m_tableFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableFullDisplay.Location = new System.Drawing.Point(2, 21);
            this.m_tableFullDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableFullDisplay.Name = "m_tableFullDisplay";
            this.m_tableFullDisplay.RowCount = 1;
            this.m_tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.m_tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.m_tableFullDisplay.Size = new System.Drawing.Size(613, 49);
            this.m_tableFullDisplay.TabIndex = 0;
            // 
            // m_tableFullDisplayRight
            // 
            this.m_tableFullDisplayRight.ColumnCount = 2;
            this.m_tableFullDisplayRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableFullDisplayRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableFullDisplayRight.Controls.Add(this.m_ckbUseCustomFullDisplayRange, 1, 0);
            this.m_tableFullDisplayRight.Controls.Add(this.m_pvxFullDisplayMin, 1, 1);
            this.m_tableFullDisplayRight.Controls.Add(this.m_lblUseCustomFullDisplayRange, 0, 0);
            this.m_tableFullDisplayRight.Controls.Add(this.m_lblFullDisplayMin, 0, 1);
            this.m_tableFullDisplayRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableFullDisplayRight.Location = new System.Drawing.Point(0, 0);
            this.m_tableFullDisplayRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableFullDisplayRight.Name = "m_tableFullDisplayRight";
            this.m_tableFullDisplayRight.RowCount = 2;
            this.m_tableFullDisplayRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableFullDisplayRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableFullDisplayRight.Size = new System.Drawing.Size(296, 49);
            this.m_tableFullDisplayRight.TabIndex = 1;
            // 
            // m_ckbUseCustomFullDisplayRange
            // 
            this.m_ckbUseCustomFullDisplayRange.BindingPropertyName = null;
            this.m_ckbUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ckbUseCustomFullDisplayRange.Location = new System.Drawing.Point(101, 3);
            this.m_ckbUseCustomFullDisplayRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_ckbUseCustomFullDisplayRange.Name = "m_ckbUseCustomFullDisplayRange";
            this.m_ckbUseCustomFullDisplayRange.Properties.Caption = "";
            this.m_ckbUseCustomFullDisplayRange.Size = new System.Drawing.Size(192, 19);
            this.m_ckbUseCustomFullDisplayRange.TabIndex = 0;
            // 
            // m_pvxFullDisplayMin
            // 
            this.m_pvxFullDisplayMin.BindingPropertyName = null;
            this.m_pvxFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvxFullDisplayMin.Enabled = false;
            this.m_pvxFullDisplayMin.Location = new System.Drawing.Point(103, 26);
            this.m_pvxFullDisplayMin.Margin = new System.Windows.Forms.Padding(2);
            this.m_pvxFullDisplayMin.Name = "m_pvxFullDisplayMin";
            this.m_pvxFullDisplayMin.ReadOnly = false;
            this.m_pvxFullDisplayMin.Size = new System.Drawing.Size(191, 20);
            this.m_pvxFullDisplayMin.TabIndex = 0;
            this.m_pvxFullDisplayMin.TabStop = false;
            // 
            // m_lblUseCustomFullDisplayRange
            // 
            this.m_lblUseCustomFullDisplayRange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblUseCustomFullDisplayRange.Location = new System.Drawing.Point(3, 3);
            this.m_lblUseCustomFullDisplayRange.Name = "m_lblUseCustomFullDisplayRange";
            this.m_lblUseCustomFullDisplayRange.Size = new System.Drawing.Size(95, 13);
            this.m_lblUseCustomFullDisplayRange.TabIndex = 1;
            this.m_lblUseCustomFullDisplayRange.Text = "Custom range:";
            // 
            // m_lblFullDisplayMin
            // 
            this.m_lblFullDisplayMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblFullDisplayMin.Location = new System.Drawing.Point(3, 27);
            this.m_lblFullDisplayMin.Name = "m_lblFullDisplayMin";
            this.m_lblFullDisplayMin.Size = new System.Drawing.Size(73, 13);
            this.m_lblFullDisplayMin.TabIndex = 1;
            this.m_lblFullDisplayMin.Text = "Minimum value:";
            // 
            // m_tableFullDisplayLeft
            // 
            this.m_tableFullDisplayLeft.ColumnCount = 2;
            this.m_tableFullDisplayLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableFullDisplayLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableFullDisplayLeft.Controls.Add(this.m_pvxFullDisplayMax, 1, 1);
            this.m_tableFullDisplayLeft.Controls.Add(this.m_lblFullDisplayMax, 0, 1);
            this.m_tableFullDisplayLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableFullDisplayLeft.Location = new System.Drawing.Point(316, 0);
            this.m_tableFullDisplayLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableFullDisplayLeft.Name = "m_tableFullDisplayLeft";
            this.m_tableFullDisplayLeft.RowCount = 2;
            this.m_tableFullDisplayLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableFullDisplayLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableFullDisplayLeft.Size = new System.Drawing.Size(297, 49);
            this.m_tableFullDisplayLeft.TabIndex = 0;
            // 
            // m_pvxFullDisplayMax
            // 
            this.m_pvxFullDisplayMax.BindingPropertyName = null;
            this.m_pvxFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvxFullDisplayMax.Enabled = false;
            this.m_pvxFullDisplayMax.Location = new System.Drawing.Point(85, 26);
            this.m_pvxFullDisplayMax.Margin = new System.Windows.Forms.Padding(2);
            this.m_pvxFullDisplayMax.Name = "m_pvxFullDisplayMax";
            this.m_pvxFullDisplayMax.ReadOnly = false;
            this.m_pvxFullDisplayMax.Size = new System.Drawing.Size(210, 20);
            this.m_pvxFullDisplayMax.TabIndex = 0;
            this.m_pvxFullDisplayMax.TabStop = false;
            // 
            // m_lblFullDisplayMax
            // 
            this.m_lblFullDisplayMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblFullDisplayMax.Location = new System.Drawing.Point(3, 27);
            this.m_lblFullDisplayMax.Name = "m_lblFullDisplayMax";
            this.m_lblFullDisplayMax.Size = new System.Drawing.Size(77, 13);
            this.m_lblFullDisplayMax.TabIndex = 1;
            this.m_lblFullDisplayMax.Text = "Maximum value:";
            // 
            // m_splitterDescription
            // 
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 590);
            this.m_splitterDescription.MinExtra = 482;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(623, 5);
            this.m_splitterDescription.TabIndex = 5;
            this.m_splitterDescription.TabStop = false;
            // 
            // m_tlpDescription
            // 
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 595);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(623, 100);
            this.m_tlpDescription.TabIndex = 4;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(617, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description:";
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.EditValue = "";
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.Size = new System.Drawing.Size(618, 72);
            this.m_txtDescription.TabIndex = 1;
            this.m_txtDescription.UseOptimizedRendering = true;
            // 
            // DmsXtranStaticDataEntityPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.Name = "DmsXtranStaticDataEntityPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(643, 705);
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtPhysicalQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxState.Properties)).EndInit();
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxOutput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grpAlarms)).EndInit();
            this.m_grpAlarms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grpFullDisplayMode)).EndInit();
            this.m_grpFullDisplayMode.ResumeLayout(false);
            this.m_tableFullDisplay.ResumeLayout(false);
            this.m_tableFullDisplayRight.ResumeLayout(false);
            this.m_tableFullDisplayRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ckbUseCustomFullDisplayRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvxFullDisplayMin.Properties)).EndInit();
            this.m_tableFullDisplayLeft.ResumeLayout(false);
            this.m_tableFullDisplayLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvxFullDisplayMax.Properties)).EndInit();
            this.m_tlpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_cbxState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
        private DevExpress.XtraEditors.LabelControl m_lblOutput;
        private DevExpress.XtraEditors.LabelControl m_lblPhysicalQuantity;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtPhysicalQuantity;
        private DevExpress.XtraEditors.GroupControl m_grpFullDisplayMode;
        private System.Windows.Forms.TableLayoutPanel m_tableFullDisplay;
        private System.Windows.Forms.TableLayoutPanel m_tableFullDisplayLeft;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvxFullDisplayMax;
        private DevExpress.XtraEditors.LabelControl m_lblFullDisplayMax;
        private System.Windows.Forms.TableLayoutPanel m_tableFullDisplayRight;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvxFullDisplayMin;
        private DevExpress.XtraEditors.LabelControl m_lblFullDisplayMin;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_ckbUseCustomFullDisplayRange;
        private DevExpress.XtraEditors.LabelControl m_lblUseCustomFullDisplayRange;
        private DevExpress.XtraEditors.GroupControl m_grpAlarms;
        private ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsEditorControl m_alarmControl;
        protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxOutput;
    }
}
