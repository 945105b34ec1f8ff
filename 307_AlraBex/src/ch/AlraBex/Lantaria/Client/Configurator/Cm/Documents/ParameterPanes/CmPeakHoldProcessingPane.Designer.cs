namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
  partial class CmPeakHoldProcessingPane
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
      this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
      this.m_grpInput = new DevExpress.XtraEditors.GroupControl();
      this.m_tplInput = new System.Windows.Forms.TableLayoutPanel();
      this.m_lblInputSpectrum = new DevExpress.XtraEditors.LabelControl();
      this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
      this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
      this.m_cbxInputSpectrum = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
      this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
      this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
      this.m_tlpRight.SuspendLayout();
      this.m_tlpMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_grpInput)).BeginInit();
      this.m_grpInput.SuspendLayout();
      this.m_tplInput.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_cbxInputSpectrum.Properties)).BeginInit();
      this.SuspendLayout();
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
      // m_tlpMain
      // 
      this.m_tlpMain.AutoSize = true;
      this.m_tlpMain.ColumnCount = 1;
      this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tlpMain.Controls.Add(this.m_tlpRight, 0, 0);
      this.m_tlpMain.Controls.Add(this.m_grpInput, 0, 2);
      this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
      this.m_tlpMain.Name = "m_tlpMain";
      this.m_tlpMain.RowCount = 4;
      this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tlpMain.Size = new System.Drawing.Size(420, 430);
      this.m_tlpMain.TabIndex = 15;
      // 
      // m_grpInput
      // 
      this.m_grpInput.AutoSize = true;
      this.m_grpInput.Controls.Add(this.m_tplInput);
      this.m_grpInput.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grpInput.Location = new System.Drawing.Point(3, 49);
      this.m_grpInput.Name = "m_grpInput";
      this.m_grpInput.Size = new System.Drawing.Size(414, 47);
      this.m_grpInput.TabIndex = 27;
      this.m_grpInput.Text = "Input";
      // 
      // m_tplInput
      // 
      this.m_tplInput.AutoSize = true;
      this.m_tplInput.ColumnCount = 2;
      this.m_tplInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_tplInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tplInput.Controls.Add(this.m_cbxInputSpectrum, 1, 0);
      this.m_tplInput.Controls.Add(this.m_lblInputSpectrum, 0, 0);
      this.m_tplInput.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tplInput.Location = new System.Drawing.Point(2, 21);
      this.m_tplInput.Name = "m_tplInput";
      this.m_tplInput.RowCount = 1;
      this.m_tplInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tplInput.Size = new System.Drawing.Size(410, 24);
      this.m_tplInput.TabIndex = 0;
      // 
      // m_lblInputSpectrum
      // 
      this.m_lblInputSpectrum.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.m_lblInputSpectrum.Location = new System.Drawing.Point(3, 5);
      this.m_lblInputSpectrum.Name = "m_lblInputSpectrum";
      this.m_lblInputSpectrum.Size = new System.Drawing.Size(78, 13);
      this.m_lblInputSpectrum.TabIndex = 0;
      this.m_lblInputSpectrum.Text = "Input spectrum:";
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
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.m_edbState.Properties.DropDownRows = 2;
      this.m_edbState.SelectedValue = false;
      this.m_edbState.Size = new System.Drawing.Size(158, 20);
      this.m_edbState.TabIndex = 22;
      // 
      // m_cbxInputSpectrum
      // 
      this.m_cbxInputSpectrum.BindingPropertyName = null;
      this.m_cbxInputSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_cbxInputSpectrum.Location = new System.Drawing.Point(86, 3);
      this.m_cbxInputSpectrum.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_cbxInputSpectrum.Name = "m_cbxInputSpectrum";
      this.m_cbxInputSpectrum.Properties.AutoComplete = false;
      this.m_cbxInputSpectrum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.m_cbxInputSpectrum.SelectedValue = null;
      this.m_cbxInputSpectrum.Size = new System.Drawing.Size(321, 20);
      this.m_cbxInputSpectrum.TabIndex = 40;
      // 
      // m_labelControlName
      // 
      this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
      this.m_labelControlName.Name = "m_labelControlName";
      this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
      this.m_labelControlName.TabIndex = 26;
      this.m_labelControlName.Text = "Name:";
      // 
      // m_labelControlState
      // 
      this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.m_labelControlState.Location = new System.Drawing.Point(223, 6);
      this.m_labelControlState.Name = "m_labelControlState";
      this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
      this.m_labelControlState.TabIndex = 27;
      this.m_labelControlState.Text = "State:";
      // 
      // CmPeakHoldProcessingPane
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_tlpMain);
      this.MinimumSize = new System.Drawing.Size(440, 450);
      this.Name = "CmPeakHoldProcessingPane";
      this.Padding = new System.Windows.Forms.Padding(10);
      this.Size = new System.Drawing.Size(440, 450);
      this.m_tlpRight.ResumeLayout(false);
      this.m_tlpRight.PerformLayout();
      this.m_tlpMain.ResumeLayout(false);
      this.m_tlpMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_grpInput)).EndInit();
      this.m_grpInput.ResumeLayout(false);
      this.m_grpInput.PerformLayout();
      this.m_tplInput.ResumeLayout(false);
      this.m_tplInput.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_cbxInputSpectrum.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel m_tlpRight;
    private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
    private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
    private System.Windows.Forms.TableLayoutPanel m_tlpMain;
    private DevExpress.XtraEditors.GroupControl m_grpInput;
    private System.Windows.Forms.TableLayoutPanel m_tplInput;
    private DevExpress.XtraEditors.LabelControl m_lblInputSpectrum;
    private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxInputSpectrum;
    private DevExpress.XtraEditors.LabelControl m_labelControlName;
    private DevExpress.XtraEditors.LabelControl m_labelControlState;
  }
}
