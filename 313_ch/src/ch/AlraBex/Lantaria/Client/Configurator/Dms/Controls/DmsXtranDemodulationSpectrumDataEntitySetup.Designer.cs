namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    partial class DmsXtranDemodulationSpectrumDataEntitySetup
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
            components = new System.ComponentModel.Container();
            this._tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this._grpDemodulationSpectrum = new DevExpress.XtraEditors.GroupControl();
            this._tblDemodulationSpectrum = new System.Windows.Forms.TableLayoutPanel();
            this._tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
            this._physicalValueBoxMaxDisplayRange = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this._labelMaxFullDisplay = new DevExpress.XtraEditors.LabelControl();
            this._physicalValueBoxHighPassFilter = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this._labelHighPassFilter = new DevExpress.XtraEditors.LabelControl();
            this._enabledDisabledBox = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this._labelOutputState = new DevExpress.XtraEditors.LabelControl();
            this._tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
            this._cbxSpectrumSize = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this._lblSpectrumSize = new DevExpress.XtraEditors.LabelControl();
            this._physicalValueBoxMinDisplayRange = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this._checkBoxCustomDisplayRange = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(components);
            this._labelMinFullDisplay = new DevExpress.XtraEditors.LabelControl();
            this._txtDemodulationSpectrumName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this._labelUseFullDisplayCustomValues = new DevExpress.XtraEditors.LabelControl();
            this._labelDemodulationSpectrumName = new DevExpress.XtraEditors.LabelControl();
            this._tlpMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpDemodulationSpectrum)).BeginInit();
            this._grpDemodulationSpectrum.SuspendLayout();
            this._tblDemodulationSpectrum.SuspendLayout();
            this._tableLayoutPanelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxMaxDisplayRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxHighPassFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxCustomDisplayRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._enabledDisabledBox.Properties)).BeginInit();
            this._tableLayoutPanelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtDemodulationSpectrumName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cbxSpectrumSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxMinDisplayRange.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _tlpMainLayout
            // 
            this._tlpMainLayout.ColumnCount = 1;
            this._tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpMainLayout.Controls.Add(this._grpDemodulationSpectrum, 0, 0);
            this._tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpMainLayout.Location = new System.Drawing.Point(0, 0);
            this._tlpMainLayout.Margin = new System.Windows.Forms.Padding(0);
            this._tlpMainLayout.Name = "_tlpMainLayout";
            this._tlpMainLayout.RowCount = 2;
            this._tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpMainLayout.Size = new System.Drawing.Size(675, 129);
            this._tlpMainLayout.TabIndex = 0;
            // 
            // _grpDemodulationSpectrum
            // 
            this._grpDemodulationSpectrum.AutoSize = true;
            this._grpDemodulationSpectrum.Controls.Add(this._tblDemodulationSpectrum);
            this._grpDemodulationSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpDemodulationSpectrum.Location = new System.Drawing.Point(3, 3);
            this._grpDemodulationSpectrum.Name = "_grpDemodulationSpectrum";
            this._grpDemodulationSpectrum.Size = new System.Drawing.Size(669, 118);
            this._grpDemodulationSpectrum.TabIndex = 6;
            this._grpDemodulationSpectrum.Text = "Demodulation spectrum";
            // 
            // _tblDemodulationSpectrum
            // 
            this._tblDemodulationSpectrum.AutoSize = true;
            this._tblDemodulationSpectrum.ColumnCount = 3;
            this._tblDemodulationSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tblDemodulationSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tblDemodulationSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tblDemodulationSpectrum.Controls.Add(this._tableLayoutPanelRight, 2, 0);
            this._tblDemodulationSpectrum.Controls.Add(this._tableLayoutPanelLeft, 0, 0);
            this._tblDemodulationSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tblDemodulationSpectrum.Location = new System.Drawing.Point(2, 20);
            this._tblDemodulationSpectrum.Name = "_tblDemodulationSpectrum";
            this._tblDemodulationSpectrum.RowCount = 2;
            this._tblDemodulationSpectrum.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tblDemodulationSpectrum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tblDemodulationSpectrum.Size = new System.Drawing.Size(665, 96);
            this._tblDemodulationSpectrum.TabIndex = 1;
            // 
            // _tableLayoutPanelRight
            // 
            this._tableLayoutPanelRight.AutoSize = true;
            this._tableLayoutPanelRight.ColumnCount = 2;
            this._tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelRight.Controls.Add(this._physicalValueBoxMaxDisplayRange, 1, 3);
            this._tableLayoutPanelRight.Controls.Add(this._labelMaxFullDisplay, 0, 3);
            this._tableLayoutPanelRight.Controls.Add(this._physicalValueBoxHighPassFilter, 1, 1);
            this._tableLayoutPanelRight.Controls.Add(this._labelHighPassFilter, 0, 1);
            this._tableLayoutPanelRight.Controls.Add(this._enabledDisabledBox, 1, 0);
            this._tableLayoutPanelRight.Controls.Add(this._labelOutputState, 0, 0);
            this._tableLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelRight.Location = new System.Drawing.Point(342, 0);
            this._tableLayoutPanelRight.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelRight.Name = "_tableLayoutPanelRight";
            this._tableLayoutPanelRight.RowCount = 4;
            this._tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanelRight.Size = new System.Drawing.Size(323, 96);
            this._tableLayoutPanelRight.TabIndex = 40;
            // 
            // _physicalValueBoxMaxDisplayRange
            // 
            this._physicalValueBoxMaxDisplayRange.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this._physicalValueBoxMaxDisplayRange.BindingPropertyName = null;
            this._physicalValueBoxMaxDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this._physicalValueBoxMaxDisplayRange.HideAngleConventionPart = false;
            this._physicalValueBoxMaxDisplayRange.Location = new System.Drawing.Point(88, 75);
            this._physicalValueBoxMaxDisplayRange.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._physicalValueBoxMaxDisplayRange.Name = "_physicalValueBoxMaxDisplayRange";
            this._physicalValueBoxMaxDisplayRange.PhysicalQuantity = null;
            this._physicalValueBoxMaxDisplayRange.Size = new System.Drawing.Size(232, 20);
            this._physicalValueBoxMaxDisplayRange.TabIndex = 16;
            this._physicalValueBoxMaxDisplayRange.TabStop = false;
            this._physicalValueBoxMaxDisplayRange.UseDefaultLookAndFeel = true;
            // 
            // _labelMaxFullDisplay
            // 
            this._labelMaxFullDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._labelMaxFullDisplay.Location = new System.Drawing.Point(3, 77);
            this._labelMaxFullDisplay.Name = "_labelMaxFullDisplay";
            this._labelMaxFullDisplay.Size = new System.Drawing.Size(80, 13);
            this._labelMaxFullDisplay.TabIndex = 39;
            this._labelMaxFullDisplay.Text = "Max full display";
            // 
            // _physicalValueBoxHighPassFilter
            // 
            this._physicalValueBoxHighPassFilter.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this._physicalValueBoxHighPassFilter.BindingPropertyName = null;
            this._physicalValueBoxHighPassFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._physicalValueBoxHighPassFilter.HideAngleConventionPart = false;
            this._physicalValueBoxHighPassFilter.Location = new System.Drawing.Point(88, 27);
            this._physicalValueBoxHighPassFilter.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._physicalValueBoxHighPassFilter.Name = "_physicalValueBoxHighPassFilter";
            this._physicalValueBoxHighPassFilter.PhysicalQuantity = null;
            this._physicalValueBoxHighPassFilter.Size = new System.Drawing.Size(232, 20);
            this._physicalValueBoxHighPassFilter.TabIndex = 14;
            this._physicalValueBoxHighPassFilter.TabStop = false;
            this._physicalValueBoxHighPassFilter.UseDefaultLookAndFeel = true;
            // 
            // _labelHighPassFilter
            // 
            this._labelHighPassFilter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._labelHighPassFilter.Location = new System.Drawing.Point(3, 29);
            this._labelHighPassFilter.Name = "_labelHighPassFilter";
            this._labelHighPassFilter.Size = new System.Drawing.Size(77, 13);
            this._labelHighPassFilter.TabIndex = 38;
            this._labelHighPassFilter.Text = "High pass filter";
            // 
            // _enabledDisabledBox
            // 
            this._enabledDisabledBox.BindingPropertyName = null;
            this._enabledDisabledBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._enabledDisabledBox.EditValue = false;
            this._enabledDisabledBox.Location = new System.Drawing.Point(88, 3);
            this._enabledDisabledBox.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._enabledDisabledBox.Name = "_enabledDisabledBox";
            this._enabledDisabledBox.Properties.AutoComplete = false;
            this._enabledDisabledBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._enabledDisabledBox.SelectedValue = false;
            this._enabledDisabledBox.Size = new System.Drawing.Size(232, 20);
            this._enabledDisabledBox.TabIndex = 12;
            // 
            // _labelOutputState
            // 
            this._labelOutputState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._labelOutputState.Location = new System.Drawing.Point(3, 5);
            this._labelOutputState.Name = "_labelOutputState";
            this._labelOutputState.Size = new System.Drawing.Size(67, 13);
            this._labelOutputState.TabIndex = 16;
            this._labelOutputState.Text = "Enable output";
            // 
            // _tableLayoutPanelLeft
            // 
            this._tableLayoutPanelLeft.ColumnCount = 2;
            this._tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelLeft.Controls.Add(this._cbxSpectrumSize, 1, 1);
            this._tableLayoutPanelLeft.Controls.Add(this._lblSpectrumSize, 0, 1);
            this._tableLayoutPanelLeft.Controls.Add(this._physicalValueBoxMinDisplayRange, 1, 3);
            this._tableLayoutPanelLeft.Controls.Add(this._checkBoxCustomDisplayRange, 1, 2);
            this._tableLayoutPanelLeft.Controls.Add(this._labelMinFullDisplay, 0, 3);
            this._tableLayoutPanelLeft.Controls.Add(this._txtDemodulationSpectrumName, 1, 0);
            this._tableLayoutPanelLeft.Controls.Add(this._labelUseFullDisplayCustomValues, 0, 2);
            this._tableLayoutPanelLeft.Controls.Add(this._labelDemodulationSpectrumName, 0, 0);
            this._tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelLeft.Name = "_tableLayoutPanelLeft";
            this._tableLayoutPanelLeft.RowCount = 4;
            this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelLeft.Size = new System.Drawing.Size(322, 96);
            this._tableLayoutPanelLeft.TabIndex = 39;
            // 
            // _cbxSpectrumSize
            // 
            this._cbxSpectrumSize.BindingPropertyName = null;
            this._cbxSpectrumSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cbxSpectrumSize.Location = new System.Drawing.Point(159, 27);
            this._cbxSpectrumSize.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._cbxSpectrumSize.Name = "_cbxSpectrumSize";
            this._cbxSpectrumSize.Properties.AutoComplete = false;
            this._cbxSpectrumSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._cbxSpectrumSize.SelectedValue = null;
            this._cbxSpectrumSize.Size = new System.Drawing.Size(160, 20);
            this._cbxSpectrumSize.TabIndex = 39;
            // 
            // _lblSpectrumSize
            // 
            this._lblSpectrumSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblSpectrumSize.Location = new System.Drawing.Point(3, 29);
            this._lblSpectrumSize.Name = "_lblSpectrumSize";
            this._lblSpectrumSize.Size = new System.Drawing.Size(71, 13);
            this._lblSpectrumSize.TabIndex = 38;
            this._lblSpectrumSize.Text = "Spectrum size";
            // 
            // _physicalValueBoxMinDisplayRange
            // 
            this._physicalValueBoxMinDisplayRange.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this._physicalValueBoxMinDisplayRange.BindingPropertyName = null;
            this._physicalValueBoxMinDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this._physicalValueBoxMinDisplayRange.HideAngleConventionPart = false;
            this._physicalValueBoxMinDisplayRange.Location = new System.Drawing.Point(159, 75);
            this._physicalValueBoxMinDisplayRange.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._physicalValueBoxMinDisplayRange.Name = "_physicalValueBoxMinDisplayRange";
            this._physicalValueBoxMinDisplayRange.PhysicalQuantity = null;
            this._physicalValueBoxMinDisplayRange.Size = new System.Drawing.Size(160, 20);
            this._physicalValueBoxMinDisplayRange.TabIndex = 15;
            this._physicalValueBoxMinDisplayRange.TabStop = false;
            this._physicalValueBoxMinDisplayRange.UseDefaultLookAndFeel = true;
            // 
            // _checkBoxCustomDisplayRange
            // 
            this._checkBoxCustomDisplayRange.BindingPropertyName = null;
            this._checkBoxCustomDisplayRange.Dock = System.Windows.Forms.DockStyle.Left;
            this._checkBoxCustomDisplayRange.Location = new System.Drawing.Point(157, 51);
            this._checkBoxCustomDisplayRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this._checkBoxCustomDisplayRange.Name = "_checkBoxCustomDisplayRange";
            this._checkBoxCustomDisplayRange.Size = new System.Drawing.Size(15, 20);
            this._checkBoxCustomDisplayRange.TabIndex = 13;
            // 
            // _labelMinFullDisplay
            // 
            this._labelMinFullDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._labelMinFullDisplay.Location = new System.Drawing.Point(3, 77);
            this._labelMinFullDisplay.Name = "_labelMinFullDisplay";
            this._labelMinFullDisplay.Size = new System.Drawing.Size(76, 13);
            this._labelMinFullDisplay.TabIndex = 37;
            this._labelMinFullDisplay.Text = "Min full display";
            // 
            // _txtDemodulationSpectrumName
            // 
            this._txtDemodulationSpectrumName.BindingPropertyName = null;
            this._txtDemodulationSpectrumName.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtDemodulationSpectrumName.EditValue = "";
            this._txtDemodulationSpectrumName.Location = new System.Drawing.Point(159, 3);
            this._txtDemodulationSpectrumName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._txtDemodulationSpectrumName.Name = "_txtDemodulationSpectrumName";
            this._txtDemodulationSpectrumName.Size = new System.Drawing.Size(160, 20);
            this._txtDemodulationSpectrumName.TabIndex = 11;
            // 
            // _labelUseFullDisplayCustomValues
            // 
            this._labelUseFullDisplayCustomValues.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._labelUseFullDisplayCustomValues.Location = new System.Drawing.Point(3, 53);
            this._labelUseFullDisplayCustomValues.Name = "_labelUseFullDisplayCustomValues";
            this._labelUseFullDisplayCustomValues.Size = new System.Drawing.Size(151, 13);
            this._labelUseFullDisplayCustomValues.TabIndex = 34;
            this._labelUseFullDisplayCustomValues.Text = "Use full display custom values";
            // 
            // _labelDemodulationSpectrumName
            // 
            this._labelDemodulationSpectrumName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._labelDemodulationSpectrumName.Location = new System.Drawing.Point(3, 5);
            this._labelDemodulationSpectrumName.Name = "_labelDemodulationSpectrumName";
            this._labelDemodulationSpectrumName.Size = new System.Drawing.Size(68, 13);
            this._labelDemodulationSpectrumName.TabIndex = 15;
            this._labelDemodulationSpectrumName.Text = "Spectrum Name";
            // 
            // DmsXtranDemodulationSpectrumDataEntitySetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tlpMainLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DmsXtranDemodulationSpectrumDataEntitySetup";
            this.Size = new System.Drawing.Size(675, 129);
            this._tlpMainLayout.ResumeLayout(false);
            this._tlpMainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpDemodulationSpectrum)).EndInit();
            this._grpDemodulationSpectrum.ResumeLayout(false);
            this._grpDemodulationSpectrum.PerformLayout();
            this._tblDemodulationSpectrum.ResumeLayout(false);
            this._tblDemodulationSpectrum.PerformLayout();
            this._tableLayoutPanelRight.ResumeLayout(false);
            this._tableLayoutPanelRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxMaxDisplayRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxHighPassFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkBoxCustomDisplayRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._enabledDisabledBox.Properties)).EndInit();
            this._tableLayoutPanelLeft.ResumeLayout(false);
            this._tableLayoutPanelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._txtDemodulationSpectrumName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cbxSpectrumSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxMinDisplayRange.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel _tlpMainLayout;
        private DevExpress.XtraEditors.GroupControl _grpDemodulationSpectrum;
        private System.Windows.Forms.TableLayoutPanel _tblDemodulationSpectrum;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelRight;
        private DevExpress.XtraEditors.LabelControl _labelOutputState;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelLeft;
        private DevExpress.XtraEditors.LabelControl _labelMinFullDisplay;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox _txtDemodulationSpectrumName;
        private DevExpress.XtraEditors.LabelControl _labelUseFullDisplayCustomValues;
        private DevExpress.XtraEditors.LabelControl _labelDemodulationSpectrumName;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox _physicalValueBoxMinDisplayRange;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox _enabledDisabledBox;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox _checkBoxCustomDisplayRange;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox _physicalValueBoxMaxDisplayRange;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox _physicalValueBoxHighPassFilter;
        private DevExpress.XtraEditors.LabelControl _labelHighPassFilter;
        private DevExpress.XtraEditors.LabelControl _labelMaxFullDisplay;
        private DevExpress.XtraEditors.LabelControl _lblSpectrumSize;
        protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox _cbxSpectrumSize;
    }
}
