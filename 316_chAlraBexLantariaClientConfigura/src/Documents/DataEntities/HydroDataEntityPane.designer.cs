namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities
{
    public partial class HydroDataEntityPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.enabledDisabledBoxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.labelControlOutputId = new DevExpress.XtraEditors.LabelControl();
            this.lantariaGroupBoxFullDisplayRange = new System.Windows.Forms.GroupBox();
            this.lantariaTableLayoutPanelFDR = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlCustomValues = new DevExpress.XtraEditors.LabelControl();
            this.lantariaPhysicalValueBoxMaxFdr = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.lantariaCheckBoxCustomValues = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox();
            this.labelControlMaxValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMinimumValue = new DevExpress.XtraEditors.LabelControl();
            this.lantariaPhysicalValueBoxMinFdr = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.alarmsGroupBoxMain = new System.Windows.Forms.GroupBox();
            this.alarmsEditorControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsEditorControl();
            this.txtOutputId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaEnablableTextBox();
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.memoBoxDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enabledDisabledBoxState.Properties)).BeginInit();
            this.lantariaGroupBoxFullDisplayRange.SuspendLayout();
            this.lantariaTableLayoutPanelFDR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lantariaPhysicalValueBoxMaxFdr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lantariaCheckBoxCustomValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lantariaPhysicalValueBoxMinFdr.Properties)).BeginInit();
            this.alarmsGroupBoxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoBoxDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 4;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.Controls.Add(this.textBoxName, 1, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.labelControlState, 2, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.labelControlName, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.enabledDisabledBoxState, 3, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.labelControlOutputId, 2, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.lantariaGroupBoxFullDisplayRange, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.alarmsGroupBoxMain, 0, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.txtOutputId, 3, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.labelControlDescription, 0, 4);
            this.m_tableLayoutPanelMain.Controls.Add(this.memoBoxDescription, 0, 5);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(5);
            this.m_tableLayoutPanelMain.RowCount = 6;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(682, 463);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // textBoxName
            // 
            this.textBoxName.BindingPropertyName = null;
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxName.Location = new System.Drawing.Point(70, 8);
            this.textBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(271, 20);
            this.textBoxName.TabIndex = 15;
            // 
            // labelControlState
            // 
            this.labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControlState.Location = new System.Drawing.Point(347, 11);
            this.labelControlState.Name = "m_labelControlState";
            this.labelControlState.Size = new System.Drawing.Size(30, 13);
            this.labelControlState.TabIndex = 2;
            this.labelControlState.Text = "State:";
            // 
            // labelControlName
            // 
            this.labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControlName.Location = new System.Drawing.Point(8, 11);
            this.labelControlName.Name = "m_labelControlName";
            this.labelControlName.Size = new System.Drawing.Size(31, 13);
            this.labelControlName.TabIndex = 0;
            this.labelControlName.Text = "Name:";
            // 
            // enabledDisabledBoxState
            // 
            this.enabledDisabledBoxState.BindingPropertyName = null;
            this.enabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enabledDisabledBoxState.Location = new System.Drawing.Point(404, 8);
            this.enabledDisabledBoxState.Name = "m_enabledDisabledBoxState";
            this.enabledDisabledBoxState.Properties.AutoComplete = false;
            this.enabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.enabledDisabledBoxState.SelectedValue = null;
            this.enabledDisabledBoxState.Size = new System.Drawing.Size(270, 20);
            this.enabledDisabledBoxState.TabIndex = 5;
            // 
            // labelControlOutputId
            // 
            this.labelControlOutputId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControlOutputId.Location = new System.Drawing.Point(347, 36);
            this.labelControlOutputId.Name = "m_labelControlOutputId";
            this.labelControlOutputId.Size = new System.Drawing.Size(51, 13);
            this.labelControlOutputId.TabIndex = 7;
            this.labelControlOutputId.Text = "Output ID:";
            // 
            // lantariaGroupBoxFullDisplayRange
            // 
            this.lantariaGroupBoxFullDisplayRange.AutoSize = true;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.lantariaGroupBoxFullDisplayRange, 4);
            this.lantariaGroupBoxFullDisplayRange.Controls.Add(this.lantariaTableLayoutPanelFDR);
            this.lantariaGroupBoxFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lantariaGroupBoxFullDisplayRange.Location = new System.Drawing.Point(8, 58);
            this.lantariaGroupBoxFullDisplayRange.Name = "m_groupBoxFullDisplayRange";
            this.lantariaGroupBoxFullDisplayRange.Size = new System.Drawing.Size(666, 66);
            this.lantariaGroupBoxFullDisplayRange.TabIndex = 13;
            this.lantariaGroupBoxFullDisplayRange.TabStop = false;
            this.lantariaGroupBoxFullDisplayRange.Text = "Full Display Range";
            // 
            // lantariaTableLayoutPanelFDR
            // 
            this.lantariaTableLayoutPanelFDR.AutoSize = true;
            this.lantariaTableLayoutPanelFDR.ColumnCount = 4;
            this.lantariaTableLayoutPanelFDR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lantariaTableLayoutPanelFDR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lantariaTableLayoutPanelFDR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lantariaTableLayoutPanelFDR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lantariaTableLayoutPanelFDR.Controls.Add(this.labelControlCustomValues, 0, 0);
            this.lantariaTableLayoutPanelFDR.Controls.Add(this.lantariaPhysicalValueBoxMaxFdr, 1, 1);
            this.lantariaTableLayoutPanelFDR.Controls.Add(this.lantariaCheckBoxCustomValues, 1, 0);
            this.lantariaTableLayoutPanelFDR.Controls.Add(this.labelControlMaxValue, 0, 1);
            this.lantariaTableLayoutPanelFDR.Controls.Add(this.labelControlMinimumValue, 2, 1);
            this.lantariaTableLayoutPanelFDR.Controls.Add(this.lantariaPhysicalValueBoxMinFdr, 3, 1);
            this.lantariaTableLayoutPanelFDR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lantariaTableLayoutPanelFDR.Location = new System.Drawing.Point(3, 16);
            this.lantariaTableLayoutPanelFDR.Name = "m_tableLayoutPanelFDR";
            this.lantariaTableLayoutPanelFDR.RowCount = 2;
            this.lantariaTableLayoutPanelFDR.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lantariaTableLayoutPanelFDR.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lantariaTableLayoutPanelFDR.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lantariaTableLayoutPanelFDR.Size = new System.Drawing.Size(660, 47);
            this.lantariaTableLayoutPanelFDR.TabIndex = 0;
            // 
            // labelControlCustomValues
            // 
            this.labelControlCustomValues.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControlCustomValues.Location = new System.Drawing.Point(3, 5);
            this.labelControlCustomValues.Name = "m_labelControlCustomValues";
            this.labelControlCustomValues.Size = new System.Drawing.Size(95, 13);
            this.labelControlCustomValues.TabIndex = 11;
            this.labelControlCustomValues.Text = "Use Custom Values:";
            // 
            // lantariaPhysicalValueBoxMaxFdr
            // 
            this.lantariaPhysicalValueBoxMaxFdr.BindingPropertyName = null;
            this.lantariaPhysicalValueBoxMaxFdr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lantariaPhysicalValueBoxMaxFdr.HideAngleConventionPart = false;
            this.lantariaPhysicalValueBoxMaxFdr.Location = new System.Drawing.Point(103, 26);
            this.lantariaPhysicalValueBoxMaxFdr.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.lantariaPhysicalValueBoxMaxFdr.Name = "m_lantariaPhysicalValueBoxMaxFdr";
            this.lantariaPhysicalValueBoxMaxFdr.ReadOnly = false;
            this.lantariaPhysicalValueBoxMaxFdr.Size = new System.Drawing.Size(235, 20);
            this.lantariaPhysicalValueBoxMaxFdr.TabIndex = 2;
            this.lantariaPhysicalValueBoxMaxFdr.TabStop = false;
            // 
            // lantariaCheckBoxCustomValues
            // 
            this.lantariaCheckBoxCustomValues.BindingPropertyName = null;
            this.lantariaCheckBoxCustomValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lantariaCheckBoxCustomValues.Location = new System.Drawing.Point(101, 3);
            this.lantariaCheckBoxCustomValues.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.lantariaCheckBoxCustomValues.Name = "m_lantariaCheckBoxCustomValues";
            this.lantariaCheckBoxCustomValues.Properties.Caption = "";
            this.lantariaCheckBoxCustomValues.Size = new System.Drawing.Size(237, 19);
            this.lantariaCheckBoxCustomValues.TabIndex = 12;
            this.lantariaCheckBoxCustomValues.CheckedChanged += new System.EventHandler(this.OnLantariaCheckBoxCustomValuesCheckedChanged);
            // 
            // labelControlMaxValue
            // 
            this.labelControlMaxValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControlMaxValue.Location = new System.Drawing.Point(3, 28);
            this.labelControlMaxValue.Name = "m_labelControlMaxValue";
            this.labelControlMaxValue.Size = new System.Drawing.Size(77, 13);
            this.labelControlMaxValue.TabIndex = 13;
            this.labelControlMaxValue.Text = "Maximum Value:";
            // 
            // labelControlMinimumValue
            // 
            this.labelControlMinimumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControlMinimumValue.Location = new System.Drawing.Point(344, 28);
            this.labelControlMinimumValue.Name = "m_labelControlMinimumValue";
            this.labelControlMinimumValue.Size = new System.Drawing.Size(73, 13);
            this.labelControlMinimumValue.TabIndex = 15;
            this.labelControlMinimumValue.Text = "Minimum Value:";
            // 
            // lantariaPhysicalValueBoxMinFdr
            // 
            this.lantariaPhysicalValueBoxMinFdr.BindingPropertyName = null;
            this.lantariaPhysicalValueBoxMinFdr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lantariaPhysicalValueBoxMinFdr.HideAngleConventionPart = false;
            this.lantariaPhysicalValueBoxMinFdr.Location = new System.Drawing.Point(422, 26);
            this.lantariaPhysicalValueBoxMinFdr.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.lantariaPhysicalValueBoxMinFdr.Name = "m_lantariaPhysicalValueBoxMinFdr";
            this.lantariaPhysicalValueBoxMinFdr.ReadOnly = false;
            this.lantariaPhysicalValueBoxMinFdr.Size = new System.Drawing.Size(235, 20);
            this.lantariaPhysicalValueBoxMinFdr.TabIndex = 16;
            this.lantariaPhysicalValueBoxMinFdr.TabStop = false;
            // 
            // alarmsGroupBoxMain
            // 
            this.m_tableLayoutPanelMain.SetColumnSpan(this.alarmsGroupBoxMain, 4);
            this.alarmsGroupBoxMain.Controls.Add(this.alarmsEditorControl);
            this.alarmsGroupBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alarmsGroupBoxMain.Location = new System.Drawing.Point(8, 130);
            this.alarmsGroupBoxMain.Name = "m_alarmsGroupBoxMain";
            this.alarmsGroupBoxMain.Size = new System.Drawing.Size(666, 236);
            this.alarmsGroupBoxMain.TabIndex = 14;
            this.alarmsGroupBoxMain.TabStop = false;
            this.alarmsGroupBoxMain.Text = "Alarms";
            // 
            // alarmsEditorControl
            // 
            this.alarmsEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alarmsEditorControl.Location = new System.Drawing.Point(3, 16);
            this.alarmsEditorControl.Name = "m_alarmsEditorControl";
            this.alarmsEditorControl.Size = new System.Drawing.Size(660, 217);
            this.alarmsEditorControl.TabIndex = 0;
            // 
            // txtOutputId
            // 
            this.txtOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutputId.EnabledToolTip = "";
            this.txtOutputId.Location = new System.Drawing.Point(401, 31);
            this.txtOutputId.Margin = new System.Windows.Forms.Padding(0);
            this.txtOutputId.Name = "m_txtOutputId";
            this.txtOutputId.Size = new System.Drawing.Size(276, 24);
            this.txtOutputId.TabIndex = 16;
            // 
            // labelControlDescription
            // 
            this.labelControlDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControlDescription.Location = new System.Drawing.Point(8, 372);
            this.labelControlDescription.Name = "m_labelControl1";
            this.labelControlDescription.Size = new System.Drawing.Size(57, 13);
            this.labelControlDescription.TabIndex = 10;
            this.labelControlDescription.Text = "Description:";
            // 
            // memoBoxDescription
            // 
            this.memoBoxDescription.BindingPropertyName = null;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.memoBoxDescription, 4);
            this.memoBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoBoxDescription.Location = new System.Drawing.Point(7, 391);
            this.memoBoxDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.memoBoxDescription.Name = "memoBoxDescription";
            this.memoBoxDescription.Size = new System.Drawing.Size(667, 66);
            this.memoBoxDescription.TabIndex = 12;
            this.memoBoxDescription.UseOptimizedRendering = true;
            // 
            // HydroDataEntityPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "HydroDataEntityPane";
            this.Size = new System.Drawing.Size(682, 463);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enabledDisabledBoxState.Properties)).EndInit();
            this.lantariaGroupBoxFullDisplayRange.ResumeLayout(false);
            this.lantariaGroupBoxFullDisplayRange.PerformLayout();
            this.lantariaTableLayoutPanelFDR.ResumeLayout(false);
            this.lantariaTableLayoutPanelFDR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lantariaPhysicalValueBoxMaxFdr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lantariaCheckBoxCustomValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lantariaPhysicalValueBoxMinFdr.Properties)).EndInit();
            this.alarmsGroupBoxMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoBoxDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.LabelControl labelControlState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox enabledDisabledBoxState;
        private DevExpress.XtraEditors.LabelControl labelControlOutputId;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox memoBoxDescription;
        private DevExpress.XtraEditors.LabelControl labelControlDescription;
        private System.Windows.Forms.GroupBox lantariaGroupBoxFullDisplayRange;
        private System.Windows.Forms.TableLayoutPanel lantariaTableLayoutPanelFDR;
        private DevExpress.XtraEditors.LabelControl labelControlCustomValues;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox lantariaCheckBoxCustomValues;
        private DevExpress.XtraEditors.LabelControl labelControlMaxValue;
        private DevExpress.XtraEditors.LabelControl labelControlMinimumValue;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox lantariaPhysicalValueBoxMaxFdr;
        private System.Windows.Forms.GroupBox alarmsGroupBoxMain;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox textBoxName;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaEnablableTextBox txtOutputId;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox lantariaPhysicalValueBoxMinFdr;
        private ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsEditorControl alarmsEditorControl;
        #endregion
    }
}
