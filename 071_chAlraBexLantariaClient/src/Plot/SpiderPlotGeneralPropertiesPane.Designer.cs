namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class SpiderPlotGeneralPropertiesPane
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_labelControlValidityTimeout = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlBaseline = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditShowLabels = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditCompensation = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelUpper = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelLower = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_durationControlValidityTimeout = new ch.AlraBex.Lantaria.Controls.DurationControl();
            this.m_imageComboBoxEditBaseline = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_checkEditShowAxisTitles = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 2;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 6;
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlValidityTimeout, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlBaseline, 1, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditShowLabels, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCompensation, 1, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelUpper, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelLower, 1, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_durationControlValidityTimeout, 0, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_imageComboBoxEditBaseline, 1, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditShowAxisTitles, 0, 4);
            // 
            // m_labelControlValidityTimeout
            // 
            this.m_labelControlValidityTimeout.Name = "m_labelControlValidityTimeout";
            this.m_labelControlValidityTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlBaseline
            // 
            this.m_labelControlBaseline.Name = "m_labelControlBaseline";
            this.m_labelControlBaseline.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditShowLabels
            // 
            this.m_checkEditShowLabels.Name = "m_checkEditShowLabels";
            this.m_checkEditShowLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditCompensation
            // 
            this.m_checkEditCompensation.Name = "m_checkEditCompensation";
            this.m_checkEditCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_tableLayoutPanelUpper
            // 
            this.m_tableLayoutPanelUpper.Name = "m_tableLayoutPanelUpper";
            this.m_tableLayoutPanelUpper.AutoSize = true;
            // 
            // m_tableLayoutPanelLower
            // 
            this.m_tableLayoutPanelLower.Name = "m_tableLayoutPanelLower";
            this.m_tableLayoutPanelLower.AutoSize = true;
            // 
            // m_durationControlValidityTimeout
            // 
            this.m_durationControlValidityTimeout.Name = "m_durationControlValidityTimeout";
            this.m_durationControlValidityTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_imageComboBoxEditBaseline
            // 
            this.m_imageComboBoxEditBaseline.Name = "m_imageComboBoxEditBaseline";
            this.m_imageComboBoxEditBaseline.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditShowAxisTitles
            // 
            this.m_checkEditShowAxisTitles.Name = "m_checkEditShowAxisTitles";
            this.m_checkEditShowAxisTitles.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // SpiderPlotGeneralPropertiesPane
            // 
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "SpiderPlotGeneralPropertiesPane";
            this.Size = new System.Drawing.Size(480, 200);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
