namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    partial class DmsXtranNotchSetup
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

        private void InitializeComponent()
        {
            this.m_grpNotch = new DevExpress.XtraEditors.GroupControl();
            this.m_tblNotch = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblCenterFrequency = new DevExpress.XtraEditors.LabelControl();
            this.m_cbxCenterFrequency = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblWidthPercents = new DevExpress.XtraEditors.LabelControl();
            this.m_pvbWidthPercents = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_grpNotch.SuspendLayout();
            this.m_tblNotch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxCenterFrequency.Properties)).BeginInit();
            this.SuspendLayout();
            this.m_grpNotch.Controls.Add(this.m_tblNotch);
            this.m_grpNotch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpNotch.Name = "m_grpNotch";
            this.m_grpNotch.TabIndex = 0;
            this.m_grpNotch.Text = "Notch Filtering";
            this.m_tblNotch.ColumnCount = 4;
            this.m_tblNotch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblNotch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblNotch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblNotch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblNotch.Controls.Add(this.m_lblCenterFrequency, 0, 0);
            this.m_tblNotch.Controls.Add(this.m_cbxCenterFrequency, 1, 0);
            this.m_tblNotch.Controls.Add(this.m_lblWidthPercents, 2, 0);
            this.m_tblNotch.Controls.Add(this.m_pvbWidthPercents, 3, 0);
            this.m_tblNotch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblNotch.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblNotch.Name = "m_tblNotch";
            this.m_tblNotch.RowCount = 1;
            this.m_tblNotch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblNotch.TabIndex = 0;
            this.m_lblCenterFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblCenterFrequency.Name = "m_lblCenterFrequency";
            this.m_lblCenterFrequency.TabIndex = 0;
            this.m_lblCenterFrequency.Text = "Center Frequency:";
            this.m_cbxCenterFrequency.BindingPropertyName = null;
            this.m_cbxCenterFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxCenterFrequency.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxCenterFrequency.Name = "m_cbxCenterFrequency";
            this.m_cbxCenterFrequency.Properties.AutoComplete = false;
            this.m_cbxCenterFrequency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxCenterFrequency.SelectedValue = null;
            this.m_cbxCenterFrequency.TabIndex = 1;
            this.m_lblWidthPercents.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblWidthPercents.Name = "m_lblWidthPercents";
            this.m_lblWidthPercents.TabIndex = 2;
            this.m_lblWidthPercents.Text = "Width [%]:";
            this.m_pvbWidthPercents.BindingPropertyName = null;
            this.m_pvbWidthPercents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbWidthPercents.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbWidthPercents.Name = "m_pvbWidthPercents";
            this.m_pvbWidthPercents.ReadOnly = false;
            this.m_pvbWidthPercents.TabIndex = 3;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grpNotch);
            this.Name = "DmsXtranNotchSetup";
            this.Size = new System.Drawing.Size(638, 52);
            this.m_grpNotch.ResumeLayout(false);
            this.m_tblNotch.ResumeLayout(false);
            this.m_tblNotch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxCenterFrequency.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl m_grpNotch;
        private System.Windows.Forms.TableLayoutPanel m_tblNotch;
        private DevExpress.XtraEditors.LabelControl m_lblCenterFrequency;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxCenterFrequency;
        private DevExpress.XtraEditors.LabelControl m_lblWidthPercents;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbWidthPercents;
    }
}
