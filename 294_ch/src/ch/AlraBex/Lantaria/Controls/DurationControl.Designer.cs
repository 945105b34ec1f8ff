namespace ch.AlraBex.Lantaria.Controls;

partial class DurationControl
{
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
        this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.m_imageComboBoxEditDurationUnit = new DevExpress.XtraEditors.ImageComboBoxEdit();
        this.m_spinEditDurationValue = new DevExpress.XtraEditors.SpinEdit();
        this.m_tableLayoutPanelMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditDurationUnit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_spinEditDurationValue.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // m_tableLayoutPanelMain
        // 
        this.m_tableLayoutPanelMain.AutoSize = true;
        this.m_tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.m_tableLayoutPanelMain.ColumnCount = 3;
        this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
        this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.m_tableLayoutPanelMain.Controls.Add(this.m_imageComboBoxEditDurationUnit, 2, 0);
        this.m_tableLayoutPanelMain.Controls.Add(this.m_spinEditDurationValue, 0, 0);
        this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
        this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
        this.m_tableLayoutPanelMain.RowCount = 1;
        this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(239, 20);
        this.m_tableLayoutPanelMain.TabIndex = 0;
        // 
        // m_imageComboBoxEditDurationUnit
        // 
        this.m_imageComboBoxEditDurationUnit.CausesValidation = false;
        this.m_imageComboBoxEditDurationUnit.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_imageComboBoxEditDurationUnit.Location = new System.Drawing.Point(121, 0);
        this.m_imageComboBoxEditDurationUnit.Margin = new System.Windows.Forms.Padding(0);
        this.m_imageComboBoxEditDurationUnit.Name = "m_imageComboBoxEditDurationUnit";
        this.m_imageComboBoxEditDurationUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.m_imageComboBoxEditDurationUnit.Size = new System.Drawing.Size(118, 20);
        this.m_imageComboBoxEditDurationUnit.TabIndex = 8;
        this.m_imageComboBoxEditDurationUnit.SelectedIndexChanged += new System.EventHandler(this.OnImageComboBoxEditDurationUnitSelectedIndexChanged);
        // 
        // m_spinEditDurationValue
        // 
        this.m_spinEditDurationValue.CausesValidation = false;
        this.m_spinEditDurationValue.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_spinEditDurationValue.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.m_spinEditDurationValue.Location = new System.Drawing.Point(0, 0);
        this.m_spinEditDurationValue.Margin = new System.Windows.Forms.Padding(0);
        this.m_spinEditDurationValue.Name = "m_spinEditDurationValue";
        this.m_spinEditDurationValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.m_spinEditDurationValue.Properties.Mask.EditMask = "[1-9][0-9]*";
        this.m_spinEditDurationValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
        this.m_spinEditDurationValue.Properties.Mask.ShowPlaceHolders = false;
        this.m_spinEditDurationValue.Properties.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
        this.m_spinEditDurationValue.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
        this.m_spinEditDurationValue.Properties.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSpinEditDurationValueEditValueChanging);
        this.m_spinEditDurationValue.Size = new System.Drawing.Size(118, 20);
        this.m_spinEditDurationValue.TabIndex = 7;
        this.m_spinEditDurationValue.EditValueChanged += new System.EventHandler(this.OnSpinEditDurationValueEditValueChanged);
        // 
        // DurationControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.m_tableLayoutPanelMain);
        this.Name = "DurationControl";
        this.Size = new System.Drawing.Size(239, 20);
        this.m_tableLayoutPanelMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditDurationUnit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_spinEditDurationValue.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
