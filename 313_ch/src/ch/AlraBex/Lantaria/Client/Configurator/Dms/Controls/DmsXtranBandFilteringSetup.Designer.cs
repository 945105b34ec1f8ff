namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    partial class DmsXtranBandFilteringSetup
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
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpLowPassFiltering = new DevExpress.XtraEditors.GroupControl();
            this.m_tblLowPassFilterLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_pvbLowPassTransitionBandwidthSlope = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbLowPassCutOffFrequency = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_cbxLowPassFrequencyAttenuation = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblLowPassFrequencyAttenuation = new DevExpress.XtraEditors.LabelControl();
            this.m_lblLowPassTransitionBandwidthSlope = new DevExpress.XtraEditors.LabelControl();
            this.m_lblLowPassCutOffFrequency = new DevExpress.XtraEditors.LabelControl();
            this.m_edbLowPassState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_lblLowPassState = new DevExpress.XtraEditors.LabelControl();
            this.m_grpHighPassFiltering = new DevExpress.XtraEditors.GroupControl();
            this.m_tblHighPassFilterLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_pvbHighPassTransitionBandwidthSlope = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbHighPassCutOffFrequency = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_cbxHighPassFrequencyAttenuation = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblHighPassFrequencyAttenuation = new DevExpress.XtraEditors.LabelControl();
            this.m_lblHighPassTransitionBandwidthSlope = new DevExpress.XtraEditors.LabelControl();
            this.m_lblHighPassCutOffFrequency = new DevExpress.XtraEditors.LabelControl();
            this.m_edbHighPassState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_lblHighPassState = new DevExpress.XtraEditors.LabelControl();
            this.m_tableMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpLowPassFiltering)).BeginInit();
            this.m_grpLowPassFiltering.SuspendLayout();
            this.m_tblLowPassFilterLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLowPassTransitionBandwidthSlope.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLowPassCutOffFrequency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxLowPassFrequencyAttenuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbLowPassState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpHighPassFiltering)).BeginInit();
            this.m_grpHighPassFiltering.SuspendLayout();
            this.m_tblHighPassFilterLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbHighPassTransitionBandwidthSlope.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbHighPassCutOffFrequency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxHighPassFrequencyAttenuation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbHighPassState.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableMain
            // 
            this.m_tableMain.ColumnCount = 3;
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableMain.Controls.Add(this.m_grpLowPassFiltering, 2, 0);
            this.m_tableMain.Controls.Add(this.m_grpHighPassFiltering, 0, 0);
            this.m_tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableMain.Name = "m_tableMain";
            this.m_tableMain.RowCount = 2;
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableMain.Size = new System.Drawing.Size(633, 128);
            this.m_tableMain.TabIndex = 2;
            // 
            // m_grpLowPassFiltering
            // 
            this.m_grpLowPassFiltering.Controls.Add(this.m_tblLowPassFilterLeft);
            this.m_grpLowPassFiltering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpLowPassFiltering.Location = new System.Drawing.Point(329, 3);
            this.m_grpLowPassFiltering.Name = "m_grpLowPassFiltering";
            this.m_grpLowPassFiltering.Size = new System.Drawing.Size(301, 120);
            this.m_grpLowPassFiltering.TabIndex = 40;
            this.m_grpLowPassFiltering.Text = "Low Pass Filtering";
            // 
            // m_tblLowPassFilterLeft
            // 
            this.m_tblLowPassFilterLeft.ColumnCount = 2;
            this.m_tblLowPassFilterLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLowPassFilterLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblLowPassFilterLeft.Controls.Add(this.m_pvbLowPassTransitionBandwidthSlope, 1, 2);
            this.m_tblLowPassFilterLeft.Controls.Add(this.m_pvbLowPassCutOffFrequency, 1, 1);
            this.m_tblLowPassFilterLeft.Controls.Add(this.m_cbxLowPassFrequencyAttenuation, 1, 3);
            this.m_tblLowPassFilterLeft.Controls.Add(this.m_lblLowPassFrequencyAttenuation, 0, 3);
            this.m_tblLowPassFilterLeft.Controls.Add(this.m_lblLowPassTransitionBandwidthSlope, 0, 2);
            this.m_tblLowPassFilterLeft.Controls.Add(this.m_lblLowPassCutOffFrequency, 0, 1);
            this.m_tblLowPassFilterLeft.Controls.Add(this.m_edbLowPassState, 1, 0);
            this.m_tblLowPassFilterLeft.Controls.Add(this.m_lblLowPassState, 0, 0);
            this.m_tblLowPassFilterLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblLowPassFilterLeft.Location = new System.Drawing.Point(2, 21);
            this.m_tblLowPassFilterLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblLowPassFilterLeft.Name = "m_tblLowPassFilterLeft";
            this.m_tblLowPassFilterLeft.RowCount = 5;
            this.m_tblLowPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblLowPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblLowPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblLowPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblLowPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblLowPassFilterLeft.Size = new System.Drawing.Size(297, 97);
            this.m_tblLowPassFilterLeft.TabIndex = 40;
            // 
            // m_pvbLowPassTransitionBandwidthSlope
            // 
            this.m_pvbLowPassTransitionBandwidthSlope.BindingPropertyName = null;
            this.m_pvbLowPassTransitionBandwidthSlope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLowPassTransitionBandwidthSlope.Location = new System.Drawing.Point(141, 51);
            this.m_pvbLowPassTransitionBandwidthSlope.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLowPassTransitionBandwidthSlope.Name = "m_pvbLowPassTransitionBandwidthSlope";
            this.m_pvbLowPassTransitionBandwidthSlope.ReadOnly = false;
            this.m_pvbLowPassTransitionBandwidthSlope.Size = new System.Drawing.Size(153, 20);
            this.m_pvbLowPassTransitionBandwidthSlope.TabIndex = 37;
            // 
            // m_pvbLowPassCutOffFrequency
            // 
            this.m_pvbLowPassCutOffFrequency.BindingPropertyName = null;
            this.m_pvbLowPassCutOffFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLowPassCutOffFrequency.Location = new System.Drawing.Point(141, 27);
            this.m_pvbLowPassCutOffFrequency.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLowPassCutOffFrequency.Name = "m_pvbLowPassCutOffFrequency";
            this.m_pvbLowPassCutOffFrequency.ReadOnly = false;
            this.m_pvbLowPassCutOffFrequency.Size = new System.Drawing.Size(153, 20);
            this.m_pvbLowPassCutOffFrequency.TabIndex = 36;
            // 
            // m_cbxLowPassFrequencyAttenuation
            // 
            this.m_cbxLowPassFrequencyAttenuation.BindingPropertyName = null;
            this.m_cbxLowPassFrequencyAttenuation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxLowPassFrequencyAttenuation.Location = new System.Drawing.Point(141, 75);
            this.m_cbxLowPassFrequencyAttenuation.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxLowPassFrequencyAttenuation.Name = "m_cbxLowPassFrequencyAttenuation";
            this.m_cbxLowPassFrequencyAttenuation.Properties.AutoComplete = false;
            this.m_cbxLowPassFrequencyAttenuation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxLowPassFrequencyAttenuation.SelectedValue = null;
            this.m_cbxLowPassFrequencyAttenuation.Size = new System.Drawing.Size(153, 20);
            this.m_cbxLowPassFrequencyAttenuation.TabIndex = 33;
            // 
            // m_lblLowPassFrequencyAttenuation
            // 
            this.m_lblLowPassFrequencyAttenuation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblLowPassFrequencyAttenuation.Location = new System.Drawing.Point(3, 77);
            this.m_lblLowPassFrequencyAttenuation.Name = "m_lblLowPassFrequencyAttenuation";
            this.m_lblLowPassFrequencyAttenuation.Size = new System.Drawing.Size(115, 13);
            this.m_lblLowPassFrequencyAttenuation.TabIndex = 22;
            this.m_lblLowPassFrequencyAttenuation.Text = "Freq. Attenuation:";
            // 
            // m_lblLowPassTransitionBandwidthSlope
            // 
            this.m_lblLowPassTransitionBandwidthSlope.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblLowPassTransitionBandwidthSlope.Location = new System.Drawing.Point(3, 53);
            this.m_lblLowPassTransitionBandwidthSlope.Name = "m_lblLowPassTransitionBandwidthSlope";
            this.m_lblLowPassTransitionBandwidthSlope.Size = new System.Drawing.Size(133, 13);
            this.m_lblLowPassTransitionBandwidthSlope.TabIndex = 21;
            this.m_lblLowPassTransitionBandwidthSlope.Text = "Trans. Bandwidth Slope:";
            // 
            // m_lblLowPassCutOffFrequency
            // 
            this.m_lblLowPassCutOffFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblLowPassCutOffFrequency.Location = new System.Drawing.Point(3, 29);
            this.m_lblLowPassCutOffFrequency.Name = "m_lblLowPassCutOffFrequency";
            this.m_lblLowPassCutOffFrequency.Size = new System.Drawing.Size(94, 13);
            this.m_lblLowPassCutOffFrequency.TabIndex = 20;
            this.m_lblLowPassCutOffFrequency.Text = "Cut-off Frequency:";
            // 
            // m_edbLowPassState
            // 
            this.m_edbLowPassState.BindingPropertyName = null;
            this.m_edbLowPassState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbLowPassState.EditValue = false;
            this.m_edbLowPassState.Inverted = false;
            this.m_edbLowPassState.Location = new System.Drawing.Point(141, 3);
            this.m_edbLowPassState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbLowPassState.Name = "m_edbLowPassState";
            this.m_edbLowPassState.Properties.AutoComplete = false;
            this.m_edbLowPassState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbLowPassState.SelectedValue = false;
            this.m_edbLowPassState.Size = new System.Drawing.Size(153, 20);
            this.m_edbLowPassState.TabIndex = 19;
            // 
            // m_lblLowPassState
            // 
            this.m_lblLowPassState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblLowPassState.Location = new System.Drawing.Point(3, 5);
            this.m_lblLowPassState.Name = "m_lblLowPassState";
            this.m_lblLowPassState.Size = new System.Drawing.Size(30, 13);
            this.m_lblLowPassState.TabIndex = 15;
            this.m_lblLowPassState.Text = "State:";
            // 
            // m_grpHighPassFiltering
            // 
            this.m_grpHighPassFiltering.Controls.Add(this.m_tblHighPassFilterLeft);
            this.m_grpHighPassFiltering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpHighPassFiltering.Location = new System.Drawing.Point(3, 3);
            this.m_grpHighPassFiltering.Name = "m_grpHighPassFiltering";
            this.m_grpHighPassFiltering.Size = new System.Drawing.Size(300, 120);
            this.m_grpHighPassFiltering.TabIndex = 39;
            this.m_grpHighPassFiltering.Text = "High pass filtering";
            // 
            // m_tblHighPassFilterLeft
            // 
            this.m_tblHighPassFilterLeft.ColumnCount = 2;
            this.m_tblHighPassFilterLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblHighPassFilterLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblHighPassFilterLeft.Controls.Add(this.m_pvbHighPassTransitionBandwidthSlope, 1, 2);
            this.m_tblHighPassFilterLeft.Controls.Add(this.m_pvbHighPassCutOffFrequency, 1, 1);
            this.m_tblHighPassFilterLeft.Controls.Add(this.m_cbxHighPassFrequencyAttenuation, 1, 3);
            this.m_tblHighPassFilterLeft.Controls.Add(this.m_lblHighPassFrequencyAttenuation, 0, 3);
            this.m_tblHighPassFilterLeft.Controls.Add(this.m_lblHighPassTransitionBandwidthSlope, 0, 2);
            this.m_tblHighPassFilterLeft.Controls.Add(this.m_lblHighPassCutOffFrequency, 0, 1);
            this.m_tblHighPassFilterLeft.Controls.Add(this.m_edbHighPassState, 1, 0);
            this.m_tblHighPassFilterLeft.Controls.Add(this.m_lblHighPassState, 0, 0);
            this.m_tblHighPassFilterLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblHighPassFilterLeft.Location = new System.Drawing.Point(2, 21);
            this.m_tblHighPassFilterLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblHighPassFilterLeft.Name = "m_tblHighPassFilterLeft";
            this.m_tblHighPassFilterLeft.RowCount = 5;
            this.m_tblHighPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblHighPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblHighPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblHighPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblHighPassFilterLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblHighPassFilterLeft.Size = new System.Drawing.Size(296, 97);
            this.m_tblHighPassFilterLeft.TabIndex = 40;
            // 
            // m_pvbHighPassTransitionBandwidthSlope
            // 
            this.m_pvbHighPassTransitionBandwidthSlope.BindingPropertyName = null;
            this.m_pvbHighPassTransitionBandwidthSlope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbHighPassTransitionBandwidthSlope.Location = new System.Drawing.Point(141, 51);
            this.m_pvbHighPassTransitionBandwidthSlope.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbHighPassTransitionBandwidthSlope.Name = "m_pvbHighPassTransitionBandwidthSlope";
            this.m_pvbHighPassTransitionBandwidthSlope.ReadOnly = false;
            this.m_pvbHighPassTransitionBandwidthSlope.Size = new System.Drawing.Size(152, 20);
            this.m_pvbHighPassTransitionBandwidthSlope.TabIndex = 37;
            // 
            // m_pvbHighPassCutOffFrequency
            // 
            this.m_pvbHighPassCutOffFrequency.BindingPropertyName = null;
            this.m_pvbHighPassCutOffFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbHighPassCutOffFrequency.Location = new System.Drawing.Point(141, 27);
            this.m_pvbHighPassCutOffFrequency.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbHighPassCutOffFrequency.Name = "m_pvbHighPassCutOffFrequency";
            this.m_pvbHighPassCutOffFrequency.ReadOnly = false;
            this.m_pvbHighPassCutOffFrequency.Size = new System.Drawing.Size(152, 20);
            this.m_pvbHighPassCutOffFrequency.TabIndex = 36;
            // 
            // m_cbxHighPassFrequencyAttenuation
            // 
            this.m_cbxHighPassFrequencyAttenuation.BindingPropertyName = null;
            this.m_cbxHighPassFrequencyAttenuation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxHighPassFrequencyAttenuation.Location = new System.Drawing.Point(141, 75);
            this.m_cbxHighPassFrequencyAttenuation.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxHighPassFrequencyAttenuation.Name = "m_cbxHighPassFrequencyAttenuation";
            this.m_cbxHighPassFrequencyAttenuation.Properties.AutoComplete = false;
            this.m_cbxHighPassFrequencyAttenuation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxHighPassFrequencyAttenuation.SelectedValue = null;
            this.m_cbxHighPassFrequencyAttenuation.Size = new System.Drawing.Size(152, 20);
            this.m_cbxHighPassFrequencyAttenuation.TabIndex = 33;
            // 
            // m_lblHighPassFrequencyAttenuation
            // 
            this.m_lblHighPassFrequencyAttenuation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblHighPassFrequencyAttenuation.Location = new System.Drawing.Point(3, 77);
            this.m_lblHighPassFrequencyAttenuation.Name = "m_lblHighPassFrequencyAttenuation";
            this.m_lblHighPassFrequencyAttenuation.Size = new System.Drawing.Size(115, 13);
            this.m_lblHighPassFrequencyAttenuation.TabIndex = 22;
            this.m_lblHighPassFrequencyAttenuation.Text = "Freq. Attenuation:";
            // 
            // m_lblHighPassTransitionBandwidthSlope
            // 
            this.m_lblHighPassTransitionBandwidthSlope.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblHighPassTransitionBandwidthSlope.Location = new System.Drawing.Point(3, 53);
            this.m_lblHighPassTransitionBandwidthSlope.Name = "m_lblHighPassTransitionBandwidthSlope";
            this.m_lblHighPassTransitionBandwidthSlope.Size = new System.Drawing.Size(133, 13);
            this.m_lblHighPassTransitionBandwidthSlope.TabIndex = 21;
            this.m_lblHighPassTransitionBandwidthSlope.Text = "Trans. Bandwidth Slope:";
            // 
            // m_lblHighPassCutOffFrequency
            // 
            this.m_lblHighPassCutOffFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblHighPassCutOffFrequency.Location = new System.Drawing.Point(3, 29);
            this.m_lblHighPassCutOffFrequency.Name = "m_lblHighPassCutOffFrequency";
            this.m_lblHighPassCutOffFrequency.Size = new System.Drawing.Size(94, 13);
            this.m_lblHighPassCutOffFrequency.TabIndex = 20;
            this.m_lblHighPassCutOffFrequency.Text = "Cut-off Frequency:";
            // 
            // m_edbHighPassState
            // 
            this.m_edbHighPassState.BindingPropertyName = null;
            this.m_edbHighPassState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbHighPassState.EditValue = false;
            this.m_edbHighPassState.Inverted = false;
            this.m_edbHighPassState.Location = new System.Drawing.Point(141, 3);
            this.m_edbHighPassState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbHighPassState.Name = "m_edbHighPassState";
            this.m_edbHighPassState.Properties.AutoComplete = false;
            this.m_edbHighPassState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbHighPassState.SelectedValue = false;
            this.m_edbHighPassState.Size = new System.Drawing.Size(152, 20);
            this.m_edbHighPassState.TabIndex = 19;
            // 
            // m_lblHighPassState
            // 
            this.m_lblHighPassState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblHighPassState.Location = new System.Drawing.Point(3, 5);
            this.m_lblHighPassState.Name = "m_lblHighPassState";
            this.m_lblHighPassState.Size = new System.Drawing.Size(30, 13);
            this.m_lblHighPassState.TabIndex = 15;
            this.m_lblHighPassState.Text = "State:";
            // 
            // DmsXtranBandFilteringSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DmsXtranBandFilteringSetup";
            this.Size = new System.Drawing.Size(633, 128);
            this.m_tableMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grpLowPassFiltering)).EndInit();
            this.m_grpLowPassFiltering.ResumeLayout(false);
            this.m_tblLowPassFilterLeft.ResumeLayout(false);
            this.m_tblLowPassFilterLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLowPassTransitionBandwidthSlope.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLowPassCutOffFrequency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxLowPassFrequencyAttenuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbLowPassState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpHighPassFiltering)).EndInit();
            this.m_grpHighPassFiltering.ResumeLayout(false);
            this.m_tblHighPassFilterLeft.ResumeLayout(false);
            this.m_tblHighPassFilterLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbHighPassTransitionBandwidthSlope.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbHighPassCutOffFrequency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxHighPassFrequencyAttenuation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbHighPassState.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private DevExpress.XtraEditors.GroupControl m_grpHighPassFiltering;
        private System.Windows.Forms.TableLayoutPanel m_tblHighPassFilterLeft;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxHighPassFrequencyAttenuation;
        private DevExpress.XtraEditors.LabelControl m_lblHighPassFrequencyAttenuation;
        private DevExpress.XtraEditors.LabelControl m_lblHighPassTransitionBandwidthSlope;
        private DevExpress.XtraEditors.LabelControl m_lblHighPassCutOffFrequency;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbHighPassState;
        private DevExpress.XtraEditors.LabelControl m_lblHighPassState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbHighPassTransitionBandwidthSlope;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbHighPassCutOffFrequency;
        private DevExpress.XtraEditors.GroupControl m_grpLowPassFiltering;
        private System.Windows.Forms.TableLayoutPanel m_tblLowPassFilterLeft;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLowPassTransitionBandwidthSlope;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLowPassCutOffFrequency;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxLowPassFrequencyAttenuation;
        private DevExpress.XtraEditors.LabelControl m_lblLowPassFrequencyAttenuation;
        private DevExpress.XtraEditors.LabelControl m_lblLowPassTransitionBandwidthSlope;
        private DevExpress.XtraEditors.LabelControl m_lblLowPassCutOffFrequency;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbLowPassState;
        private DevExpress.XtraEditors.LabelControl m_lblLowPassState;
    }
}
