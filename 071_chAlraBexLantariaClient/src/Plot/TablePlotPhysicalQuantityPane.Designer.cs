namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class TablePlotPhysicalQuantityPane
    {
        private System.ComponentModel.IContainer components;

        protected System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGeneral;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantity;
        private DevExpress.XtraEditors.LabelControl m_labelControlUnit;
        private DevExpress.XtraEditors.LabelControl m_labelControlLayout;
        private DevExpress.XtraEditors.CheckEdit m_checkEditFsd;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantityValue;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditUnit;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditRectifier;
        private DevExpress.XtraEditors.LabelControl m_labelControlRectifier;
        private DevExpress.XtraEditors.LabelControl m_labelControlDecimals;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDecimals;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAuto;
        private DevExpress.XtraEditors.SpinEdit m_spinEditDecimals;
        private DevExpress.XtraEditors.LabelControl m_labelControlAutoHelpIcon;
        private DevExpress.XtraEditors.CheckEdit m_checkEditManual;

        private void InitializeComponent()
        {
            this.m_tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDecimals = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlRectifier = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditRectifier = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_imageComboBoxEditUnit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlQuantityValue = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditFsd = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlQuantity = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlUnit = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlLayout = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelDecimals = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlAutoHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditManual = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditAuto = new DevExpress.XtraEditors.CheckEdit();
            this.m_spinEditDecimals = new DevExpress.XtraEditors.SpinEdit();
            this.m_tableLayoutPanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditRectifier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFsd.Properties)).BeginInit();
            this.m_tableLayoutPanelDecimals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditDecimals.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelGeneral
            // 
            this.m_tableLayoutPanelGeneral.ColumnCount = 3;
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_labelControlDecimals, 0, 4);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_labelControlRectifier, 0, 2);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_imageComboBoxEditRectifier, 1, 2);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_imageComboBoxEditUnit, 1, 1);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_labelControlQuantityValue, 1, 0);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_checkEditFsd, 3, 0);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_labelControlQuantity, 0, 0);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_labelControlUnit, 0, 1);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_labelControlLayout, 0, 3);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelDecimals, 1, 4);
            this.m_tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelGeneral.Name = "";
            this.m_tableLayoutPanelGeneral.RowCount = 6;
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneral.Size = new System.Drawing.Size(413, 215);
            this.m_tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // m_labelControlDecimals
            // 
            this.m_labelControlDecimals.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDecimals.Location = new System.Drawing.Point(20, 102);
            this.m_labelControlDecimals.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.m_labelControlDecimals.Name = "";
            this.m_labelControlDecimals.Size = new System.Drawing.Size(45, 13);
            this.m_labelControlDecimals.TabIndex = 8;
            this.m_labelControlDecimals.Text = "";
            // 
            // m_labelControlRectifier
            // 
            this.m_labelControlRectifier.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlRectifier.Location = new System.Drawing.Point(20, 57);
            this.m_labelControlRectifier.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.m_labelControlRectifier.Name = "";
            this.m_labelControlRectifier.Size = new System.Drawing.Size(44, 13);
            this.m_labelControlRectifier.TabIndex = 5;
            this.m_labelControlRectifier.Text = "";
            // 
            // m_imageComboBoxEditRectifier
            // 
            this.m_imageComboBoxEditRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditRectifier.Location = new System.Drawing.Point(72, 54);
            this.m_imageComboBoxEditRectifier.Name = "";
            this.m_imageComboBoxEditRectifier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditRectifier.Properties.AutoComplete = true;
            this.m_imageComboBoxEditRectifier.Properties.Sorted = true;
            this.m_imageComboBoxEditRectifier.Size = new System.Drawing.Size(186, 20);
            this.m_imageComboBoxEditRectifier.TabIndex = 6;
            this.m_imageComboBoxEditRectifier.SelectedIndexChanged += new System.EventHandler(this.OnImageComboBoxEditRectifierSelectedIndexChanged);
            // 
            // m_imageComboBoxEditUnit
            // 
            this.m_imageComboBoxEditUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditUnit.Location = new System.Drawing.Point(72, 28);
            this.m_imageComboBoxEditUnit.Name = "";
            this.m_imageComboBoxEditUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditUnit.Size = new System.Drawing.Size(186, 20);
            this.m_imageComboBoxEditUnit.TabIndex = 4;
            this.m_imageComboBoxEditUnit.SelectedIndexChanged += new System.EventHandler(this.OnImageComboBoxEditUnitSelectedIndexChanged);
            // 
            // m_labelControlQuantityValue
            // 
            this.m_labelControlQuantityValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantityValue.Location = new System.Drawing.Point(72, 6);
            this.m_labelControlQuantityValue.Name = "";
            this.m_labelControlQuantityValue.Size = new System.Drawing.Size(56, 13);
            this.m_labelControlQuantityValue.TabIndex = 1;
            this.m_labelControlQuantityValue.Text = "";
            // 
            // m_checkEditFsd
            // 
            this.m_checkEditFsd.Location = new System.Drawing.Point(264, 3);
            this.m_checkEditFsd.Name = "";
            this.m_checkEditFsd.Properties.AutoWidth = true;
            this.m_checkEditFsd.Properties.Caption = "";
            this.m_checkEditFsd.Size = new System.Drawing.Size(146, 19);
            this.m_checkEditFsd.TabIndex = 2;
            this.m_checkEditFsd.CheckedChanged += new System.EventHandler(this.OnCheckEditFsdCheckedChanged);
            // 
            // m_labelControlQuantity
            // 
            this.m_labelControlQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantity.Location = new System.Drawing.Point(20, 6);
            this.m_labelControlQuantity.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.m_labelControlQuantity.Name = "";
            this.m_labelControlQuantity.Size = new System.Drawing.Size(46, 13);
            this.m_labelControlQuantity.TabIndex = 0;
            this.m_labelControlQuantity.Text = "";
            // 
            // m_labelControlUnit
            // 
            this.m_labelControlUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlUnit.Location = new System.Drawing.Point(20, 31);
            this.m_labelControlUnit.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.m_labelControlUnit.Name = "";
            this.m_labelControlUnit.Size = new System.Drawing.Size(23, 13);
            this.m_labelControlUnit.TabIndex = 3;
            this.m_labelControlUnit.Text = "";
            // 
            // m_labelControlLayout
            // 
            this.m_labelControlLayout.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_tableLayoutPanelGeneral.SetColumnSpan(this.m_labelControlLayout, 3);
            this.m_labelControlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlLayout.LineVisible = true;
            this.m_labelControlLayout.Location = new System.Drawing.Point(3, 80);
            this.m_labelControlLayout.Name = "";
            this.m_labelControlLayout.Size = new System.Drawing.Size(407, 13);
            this.m_labelControlLayout.TabIndex = 7;
            this.m_labelControlLayout.Text = "";
            // 
            // m_tableLayoutPanelDecimals
            // 
            this.m_tableLayoutPanelDecimals.AutoSize = true;
            this.m_tableLayoutPanelDecimals.ColumnCount = 5;
            this.m_tableLayoutPanelGeneral.SetColumnSpan(this.m_tableLayoutPanelDecimals, 2);
            this.m_tableLayoutPanelDecimals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDecimals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDecimals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDecimals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDecimals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDecimals.Controls.Add(this.m_labelControlAutoHelpIcon, 3, 0);
            this.m_tableLayoutPanelDecimals.Controls.Add(this.m_checkEditManual, 0, 0);
            this.m_tableLayoutPanelDecimals.Controls.Add(this.m_checkEditAuto, 2, 0);
            this.m_tableLayoutPanelDecimals.Controls.Add(this.m_spinEditDecimals, 0, 0);
            this.m_tableLayoutPanelDecimals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDecimals.Location = new System.Drawing.Point(69, 96);
            this.m_tableLayoutPanelDecimals.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelDecimals.Name = "";
            this.m_tableLayoutPanelDecimals.RowCount = 1;
            this.m_tableLayoutPanelDecimals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDecimals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelDecimals.Size = new System.Drawing.Size(344, 26);
            this.m_tableLayoutPanelDecimals.TabIndex = 9;
            // 
            // m_labelControlAutoHelpIcon
            // 
            this.m_labelControlAutoHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlAutoHelpIcon.Location = new System.Drawing.Point(224, 3);
            this.m_labelControlAutoHelpIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlAutoHelpIcon.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlAutoHelpIcon.Name = "";
            this.m_labelControlAutoHelpIcon.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlAutoHelpIcon.TabIndex = 3;
            this.m_labelControlAutoHelpIcon.ToolTip = "";
            // 
            // m_checkEditManual
            // 
            this.m_checkEditManual.Location = new System.Drawing.Point(109, 3);
            this.m_checkEditManual.Name = "";
            this.m_checkEditManual.Properties.AutoWidth = true;
            this.m_checkEditManual.Properties.Caption = "";
            this.m_checkEditManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditManual.Properties.RadioGroupIndex = 1;
            this.m_checkEditManual.Size = new System.Drawing.Size(57, 19);
            this.m_checkEditManual.TabIndex = 1;
            this.m_checkEditManual.TabStop = false;
            this.m_checkEditManual.CheckedChanged += new System.EventHandler(this.OnCheckEditManualCheckedChanged);
            // 
            // m_checkEditAuto
            // 
            this.m_checkEditAuto.Location = new System.Drawing.Point(172, 3);
            this.m_checkEditAuto.Name = "";
            this.m_checkEditAuto.Properties.AutoWidth = true;
            this.m_checkEditAuto.Properties.Caption = "";
            this.m_checkEditAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditAuto.Properties.RadioGroupIndex = 1;
            this.m_checkEditAuto.Size = new System.Drawing.Size(46, 19);
            this.m_checkEditAuto.TabIndex = 2;
            this.m_checkEditAuto.TabStop = false;
            // 
            // m_spinEditDecimals
            // 
            this.m_spinEditDecimals.CausesValidation = false;
            this.m_spinEditDecimals.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_spinEditDecimals.Enabled = false;
            this.m_spinEditDecimals.Location = new System.Drawing.Point(3, 3);
            this.m_spinEditDecimals.Name = "";
            this.m_spinEditDecimals.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spinEditDecimals.Properties.Mask.EditMask = "";
            this.m_spinEditDecimals.Properties.MaxLength = 3;
            this.m_spinEditDecimals.Size = new System.Drawing.Size(100, 20);
            this.m_spinEditDecimals.TabIndex = 0;
            this.m_spinEditDecimals.ValueChanged += new System.EventHandler(this.OnSpinEditDecimalValueChanged);
            // 
            // TablePlotPhysicalQuantityPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelGeneral);
            this.Name = "";
            this.Size = new System.Drawing.Size(413, 215);
            this.m_tableLayoutPanelGeneral.ResumeLayout(false);
            this.m_tableLayoutPanelGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditRectifier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFsd.Properties)).EndInit();
            this.m_tableLayoutPanelDecimals.ResumeLayout(false);
            this.m_tableLayoutPanelDecimals.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditDecimals.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
