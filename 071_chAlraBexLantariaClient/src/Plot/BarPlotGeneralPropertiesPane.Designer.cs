namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class BarPlotGeneralPropertiesPane
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_tableLayoutPanelUpper = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditAmplitude = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditShowLabels = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditCompensation = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditFrequency = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditPhase = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelAlarmLimits = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditAlarmLimits = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlAlarmLimitsHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelLower = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlBaseline = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditBaseline = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlBarColor = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditBarColor = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlValidityTimeout = new DevExpress.XtraEditors.LabelControl();
            this.m_durationControlValidityTimeout = new ch.AlraBex.Lantaria.Controls.DurationControl();
            this.m_colorPickEdit = new DevExpress.XtraEditors.ColorPickEdit();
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
            this.m_tableLayoutPanelMain.RowCount = 10;
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelUpper, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditAmplitude, 1, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditShowLabels, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCompensation, 1, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditFrequency, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditPhase, 1, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelAlarmLimits, 0, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditAlarmLimits, 1, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlAlarmLimitsHelpIcon, 0, 4);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelLower, 1, 4);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlBaseline, 0, 5);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_imageComboBoxEditBaseline, 1, 5);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlBarColor, 0, 6);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_imageComboBoxEditBarColor, 1, 6);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlValidityTimeout, 0, 7);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_durationControlValidityTimeout, 1, 7);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_colorPickEdit, 0, 8);
            // 
            // m_tableLayoutPanelUpper
            // 
            this.m_tableLayoutPanelUpper.Name = "m_tableLayoutPanelUpper";
            this.m_tableLayoutPanelUpper.AutoSize = true;
            // 
            // m_checkEditAmplitude
            // 
            this.m_checkEditAmplitude.Name = "m_checkEditAmplitude";
            this.m_checkEditAmplitude.Dock = System.Windows.Forms.DockStyle.Fill;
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
            // m_checkEditFrequency
            // 
            this.m_checkEditFrequency.Name = "m_checkEditFrequency";
            this.m_checkEditFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditPhase
            // 
            this.m_checkEditPhase.Name = "m_checkEditPhase";
            this.m_checkEditPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_tableLayoutPanelAlarmLimits
            // 
            this.m_tableLayoutPanelAlarmLimits.Name = "m_tableLayoutPanelAlarmLimits";
            this.m_tableLayoutPanelAlarmLimits.AutoSize = true;
            // 
            // m_checkEditAlarmLimits
            // 
            this.m_checkEditAlarmLimits.Name = "m_checkEditAlarmLimits";
            this.m_checkEditAlarmLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlAlarmLimitsHelpIcon
            // 
            this.m_labelControlAlarmLimitsHelpIcon.Name = "m_labelControlAlarmLimitsHelpIcon";
            this.m_labelControlAlarmLimitsHelpIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_tableLayoutPanelLower
            // 
            this.m_tableLayoutPanelLower.Name = "m_tableLayoutPanelLower";
            this.m_tableLayoutPanelLower.AutoSize = true;
            // 
            // m_labelControlBaseline
            // 
            this.m_labelControlBaseline.Name = "m_labelControlBaseline";
            this.m_labelControlBaseline.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_imageComboBoxEditBaseline
            // 
            this.m_imageComboBoxEditBaseline.Name = "m_imageComboBoxEditBaseline";
            this.m_imageComboBoxEditBaseline.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlBarColor
            // 
            this.m_labelControlBarColor.Name = "m_labelControlBarColor";
            this.m_labelControlBarColor.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_imageComboBoxEditBarColor
            // 
            this.m_imageComboBoxEditBarColor.Name = "m_imageComboBoxEditBarColor";
            this.m_imageComboBoxEditBarColor.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlValidityTimeout
            // 
            this.m_labelControlValidityTimeout.Name = "m_labelControlValidityTimeout";
            this.m_labelControlValidityTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_durationControlValidityTimeout
            // 
            this.m_durationControlValidityTimeout.Name = "m_durationControlValidityTimeout";
            this.m_durationControlValidityTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_colorPickEdit
            // 
            this.m_colorPickEdit.Name = "m_colorPickEdit";
            this.m_colorPickEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditBarColor.SelectedIndexChanged += new System.EventHandler(this.OnImageComboBoxEditBarColorSelectedIndexChanged);
            // 
            // BarPlotGeneralPropertiesPane
            // 
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "BarPlotGeneralPropertiesPane";
            this.Size = new System.Drawing.Size(480, 260);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
