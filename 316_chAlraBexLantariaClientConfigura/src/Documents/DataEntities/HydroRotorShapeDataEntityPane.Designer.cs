using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities
{
	partial class HydroRotorShapeDataEntityPane
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private LabelControl m_labelControlName;
        private LabelControl m_labelControlState;
        private Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;
        private LabelControl m_labelControlOutputId;
        private LabelControl m_labelControlDescription;
        private Configurator.Controls.TextBox.LantariaMemoBox m_lantariaMemoBoxDescription;
        private System.Windows.Forms.GroupBox m_groupBoxFullDisplayRange;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelFDR;
        private LabelControl m_labelControlCustomValues;
        private Configurator.Controls.CheckBox.LantariaCheckBox m_lantariaCheckBoxCustomValues;
        private LabelControl m_labelControlMaxValue;
        private LabelControl m_labelControlMinimumValue;
        private Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhysicalValueBoxMaxFdr;
        private Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
        private Configurator.Controls.TextBox.LantariaEnablableTextBox m_txtOutputId;
        private Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhysicalValueBoxMinFdr;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_lantariaTextBoxName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaEnabledDisabledBoxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_labelControlOutputId = new DevExpress.XtraEditors.LabelControl();
            this.m_groupBoxFullDisplayRange = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanelFDR = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlCustomValues = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaPhysicalValueBoxMaxFdr = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_lantariaCheckBoxCustomValues = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox();
            this.m_labelControlMaxValue = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlMinimumValue = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaPhysicalValueBoxMinFdr = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_txtOutputId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaEnablableTextBox();
            this.m_labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaMemoBoxDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).BeginInit();
            this.m_groupBoxFullDisplayRange.SuspendLayout();
            this.m_tableLayoutPanelFDR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxMaxFdr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaCheckBoxCustomValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxMinFdr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 4;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlState, 2, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaEnabledDisabledBoxState, 3, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlOutputId, 2, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_groupBoxFullDisplayRange, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_txtOutputId, 3, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlDescription, 0, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaMemoBoxDescription, 0, 4);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(5);
            this.m_tableLayoutPanelMain.RowCount = 6;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(682, 463);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_lantariaTextBoxName
            // 
            this.m_lantariaTextBoxName.BindingPropertyName = null;
            this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaTextBoxName.Location = new System.Drawing.Point(70, 8);
            this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
            this.m_lantariaTextBoxName.Size = new System.Drawing.Size(271, 20);
            this.m_lantariaTextBoxName.TabIndex = 15;
            // 
            // m_labelControlState
            // 
            this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(347, 11);
            this.m_labelControlState.Name = "m_labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 2;
            this.m_labelControlState.Text = "State:";
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(8, 11);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 0;
            this.m_labelControlName.Text = "Name:";
            // 
            // m_lantariaEnabledDisabledBoxState
            // 
            this.m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
            this.m_lantariaEnabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaEnabledDisabledBoxState.Location = new System.Drawing.Point(404, 8);
            this.m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
            this.m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
            this.m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_lantariaEnabledDisabledBoxState.SelectedValue = null;
            this.m_lantariaEnabledDisabledBoxState.Size = new System.Drawing.Size(270, 20);
            this.m_lantariaEnabledDisabledBoxState.TabIndex = 5;
            // 
            // m_labelControlOutputId
            // 
            this.m_labelControlOutputId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlOutputId.Location = new System.Drawing.Point(347, 36);
            this.m_labelControlOutputId.Name = "m_labelControlOutputId";
            this.m_labelControlOutputId.Size = new System.Drawing.Size(51, 13);
            this.m_labelControlOutputId.TabIndex = 7;
            this.m_labelControlOutputId.Text = "Output ID:";
            // 
            // m_groupBoxFullDisplayRange
            // 
            this.m_groupBoxFullDisplayRange.AutoSize = true;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_groupBoxFullDisplayRange, 4);
            this.m_groupBoxFullDisplayRange.Controls.Add(this.m_tableLayoutPanelFDR);
            this.m_groupBoxFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupBoxFullDisplayRange.Location = new System.Drawing.Point(8, 58);
            this.m_groupBoxFullDisplayRange.Name = "m_groupBoxFullDisplayRange";
            this.m_groupBoxFullDisplayRange.Size = new System.Drawing.Size(666, 66);
            this.m_groupBoxFullDisplayRange.TabIndex = 13;
            this.m_groupBoxFullDisplayRange.TabStop = false;
            this.m_groupBoxFullDisplayRange.Text = "Measurement unit min / max";
            // 
            // m_tableLayoutPanelFDR
            // 
            this.m_tableLayoutPanelFDR.AutoSize = true;
            this.m_tableLayoutPanelFDR.ColumnCount = 4;
            this.m_tableLayoutPanelFDR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelFDR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelFDR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelFDR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelFDR.Controls.Add(this.m_labelControlCustomValues, 0, 0);
            this.m_tableLayoutPanelFDR.Controls.Add(this.m_lantariaPhysicalValueBoxMaxFdr, 1, 1);
            this.m_tableLayoutPanelFDR.Controls.Add(this.m_lantariaCheckBoxCustomValues, 1, 0);
            this.m_tableLayoutPanelFDR.Controls.Add(this.m_labelControlMaxValue, 0, 1);
            this.m_tableLayoutPanelFDR.Controls.Add(this.m_labelControlMinimumValue, 2, 1);
            this.m_tableLayoutPanelFDR.Controls.Add(this.m_lantariaPhysicalValueBoxMinFdr, 3, 1);
            this.m_tableLayoutPanelFDR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelFDR.Location = new System.Drawing.Point(3, 16);
            this.m_tableLayoutPanelFDR.Name = "m_tableLayoutPanelFDR";
            this.m_tableLayoutPanelFDR.RowCount = 2;
            this.m_tableLayoutPanelFDR.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelFDR.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelFDR.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelFDR.Size = new System.Drawing.Size(660, 47);
            this.m_tableLayoutPanelFDR.TabIndex = 0;
            // 
            // m_labelControlCustomValues
            // 
            this.m_labelControlCustomValues.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlCustomValues.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlCustomValues.Name = "m_labelControlCustomValues";
            this.m_labelControlCustomValues.Size = new System.Drawing.Size(95, 13);
            this.m_labelControlCustomValues.TabIndex = 11;
            this.m_labelControlCustomValues.Text = "Set custom values:";
            // 
            // m_lantariaPhysicalValueBoxMaxFdr
            // 
            this.m_lantariaPhysicalValueBoxMaxFdr.BindingPropertyName = null;
            this.m_lantariaPhysicalValueBoxMaxFdr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaPhysicalValueBoxMaxFdr.HideAngleConventionPart = false;
            this.m_lantariaPhysicalValueBoxMaxFdr.Location = new System.Drawing.Point(103, 26);
            this.m_lantariaPhysicalValueBoxMaxFdr.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaPhysicalValueBoxMaxFdr.Name = "m_lantariaPhysicalValueBoxMaxFdr";
            this.m_lantariaPhysicalValueBoxMaxFdr.Properties.ReadOnly = false;
            this.m_lantariaPhysicalValueBoxMaxFdr.Size = new System.Drawing.Size(235, 20);
            this.m_lantariaPhysicalValueBoxMaxFdr.TabIndex = 2;
            this.m_lantariaPhysicalValueBoxMaxFdr.TabStop = false;
            // 
            // m_lantariaCheckBoxCustomValues
            // 
            this.m_lantariaCheckBoxCustomValues.BindingPropertyName = null;
            this.m_lantariaCheckBoxCustomValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaCheckBoxCustomValues.Location = new System.Drawing.Point(101, 3);
            this.m_lantariaCheckBoxCustomValues.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_lantariaCheckBoxCustomValues.Name = "m_lantariaCheckBoxCustomValues";
            this.m_lantariaCheckBoxCustomValues.Properties.Caption = "";
            this.m_lantariaCheckBoxCustomValues.Size = new System.Drawing.Size(237, 19);
            this.m_lantariaCheckBoxCustomValues.TabIndex = 12;
            this.m_lantariaCheckBoxCustomValues.CheckedChanged += new System.EventHandler(this.OnLantariaCheckBoxCustomValuesCheckedChanged);
            // 
            // m_labelControlMaxValue
            // 
            this.m_labelControlMaxValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlMaxValue.Location = new System.Drawing.Point(3, 28);
            this.m_labelControlMaxValue.Name = "m_labelControlMaxValue";
            this.m_labelControlMaxValue.Size = new System.Drawing.Size(77, 13);
            this.m_labelControlMaxValue.TabIndex = 13;
            this.m_labelControlMaxValue.Text = "Maximum value:";
            // 
            // m_labelControlMinimumValue
            // 
            this.m_labelControlMinimumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlMinimumValue.Location = new System.Drawing.Point(344, 28);
            this.m_labelControlMinimumValue.Name = "m_labelControlMinimumValue";
            this.m_labelControlMinimumValue.Size = new System.Drawing.Size(73, 13);
            this.m_labelControlMinimumValue.TabIndex = 15;
            this.m_labelControlMinimumValue.Text = "Minimum value:";
            // 
            // m_lantariaPhysicalValueBoxMinFdr
            // 
            this.m_lantariaPhysicalValueBoxMinFdr.BindingPropertyName = null;
            this.m_lantariaPhysicalValueBoxMinFdr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaPhysicalValueBoxMinFdr.HideAngleConventionPart = false;
            this.m_lantariaPhysicalValueBoxMinFdr.Location = new System.Drawing.Point(422, 26);
            this.m_lantariaPhysicalValueBoxMinFdr.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaPhysicalValueBoxMinFdr.Name = "m_lantariaPhysicalValueBoxMinFdr";
            this.m_lantariaPhysicalValueBoxMinFdr.Properties.ReadOnly = false;
            this.m_lantariaPhysicalValueBoxMinFdr.Size = new System.Drawing.Size(235, 20);
            this.m_lantariaPhysicalValueBoxMinFdr.TabIndex = 16;
            this.m_lantariaPhysicalValueBoxMinFdr.TabStop = false;
            // 
            // m_txtOutputId
            // 
            this.m_txtOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtOutputId.EnabledToolTip = "";
            this.m_txtOutputId.Location = new System.Drawing.Point(401, 31);
            this.m_txtOutputId.Margin = new System.Windows.Forms.Padding(0);
            this.m_txtOutputId.Name = "m_txtOutputId";
            this.m_txtOutputId.Size = new System.Drawing.Size(276, 24);
            this.m_txtOutputId.TabIndex = 16;
            // 
            // m_labelControlDescription
            // 
            this.m_labelControlDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDescription.Location = new System.Drawing.Point(8, 130);
            this.m_labelControlDescription.Name = "m_labelControlDescription";
            this.m_labelControlDescription.Size = new System.Drawing.Size(57, 13);
            this.m_labelControlDescription.TabIndex = 10;
            this.m_labelControlDescription.Text = "Description:";
            // 
            // m_lantariaMemoBoxDescription
            // 
            this.m_lantariaMemoBoxDescription.BindingPropertyName = null;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_lantariaMemoBoxDescription, 4);
            this.m_lantariaMemoBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaMemoBoxDescription.Location = new System.Drawing.Point(7, 149);
            this.m_lantariaMemoBoxDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaMemoBoxDescription.Name = "m_lantariaMemoBoxDescription";
            this.m_lantariaMemoBoxDescription.UseOptimizedRendering = true;
            this.m_lantariaMemoBoxDescription.Size = new System.Drawing.Size(667, 66);
            this.m_lantariaMemoBoxDescription.TabIndex = 12;
            // 
            // HydroRotorShapeDataEntityPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "HydroRotorShapeDataEntityPane";
            this.Size = new System.Drawing.Size(682, 463);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).EndInit();
            this.m_groupBoxFullDisplayRange.ResumeLayout(false);
            this.m_groupBoxFullDisplayRange.PerformLayout();
            this.m_tableLayoutPanelFDR.ResumeLayout(false);
            this.m_tableLayoutPanelFDR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxMaxFdr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaCheckBoxCustomValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxMinFdr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
