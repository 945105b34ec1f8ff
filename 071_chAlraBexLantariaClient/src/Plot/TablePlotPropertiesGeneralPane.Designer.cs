namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class TablePlotPropertiesGeneralPane
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_textEditMainTitle = new DevExpress.XtraEditors.TextEdit();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_textEditName = new DevExpress.XtraEditors.TextEdit();
            this.m_labelControlMainTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlLayout = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelCheckBoxes = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditCompensation = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditPhase = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditZeroGap = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditFrequency = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditAlarms = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlBaseline = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditBaseline = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_tableLayoutPanelAlarms = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlAlarmsHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlDataQuality = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditDataQualityFilter = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlValidityTimeout = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditAmplitude = new DevExpress.XtraEditors.CheckEdit();
            this.m_durationControlValidityTimeout = new ch.AlraBex.Lantaria.Controls.DurationControl();
            this.m_imageComboBoxEditDisplayMode = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlDisplayMode = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelCheckBoxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelCheckBoxes
            // 
            this.m_tableLayoutPanelCheckBoxes.ColumnCount = 2;
            this.m_tableLayoutPanelCheckBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelCheckBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelCheckBoxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelCheckBoxes.Name = "m_tableLayoutPanelCheckBoxes";
            this.m_tableLayoutPanelCheckBoxes.RowCount = 12;
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_textEditMainTitle, 0, 0);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_labelControlName, 1, 0);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_textEditName, 0, 1);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_labelControlMainTitle, 1, 1);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_labelControlLayout, 0, 2);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_checkEditCompensation, 1, 2);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_checkEditPhase, 0, 3);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_checkEditZeroGap, 1, 3);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_checkEditFrequency, 0, 4);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_checkEditAlarms, 1, 4);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_labelControlBaseline, 0, 5);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_imageComboBoxEditBaseline, 1, 5);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_tableLayoutPanelAlarms, 0, 6);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_labelControlAlarmsHelpIcon, 1, 6);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_labelControlDataQuality, 0, 7);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_imageComboBoxEditDataQualityFilter, 1, 7);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_labelControlValidityTimeout, 0, 8);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_checkEditAmplitude, 1, 8);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_durationControlValidityTimeout, 0, 9);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_imageComboBoxEditDisplayMode, 1, 9);
            this.m_tableLayoutPanelCheckBoxes.Controls.Add(this.m_labelControlDisplayMode, 0, 10);
            // 
            // m_textEditMainTitle
            // 
            this.m_textEditMainTitle.Name = "m_textEditMainTitle";
            this.m_textEditMainTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_textEditName
            // 
            this.m_textEditName.Name = "m_textEditName";
            this.m_textEditName.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlMainTitle
            // 
            this.m_labelControlMainTitle.Name = "m_labelControlMainTitle";
            this.m_labelControlMainTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlLayout
            // 
            this.m_labelControlLayout.Name = "m_labelControlLayout";
            this.m_labelControlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditCompensation
            // 
            this.m_checkEditCompensation.Name = "m_checkEditCompensation";
            this.m_checkEditCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditPhase
            // 
            this.m_checkEditPhase.Name = "m_checkEditPhase";
            this.m_checkEditPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditZeroGap
            // 
            this.m_checkEditZeroGap.Name = "m_checkEditZeroGap";
            this.m_checkEditZeroGap.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditFrequency
            // 
            this.m_checkEditFrequency.Name = "m_checkEditFrequency";
            this.m_checkEditFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditAlarms
            // 
            this.m_checkEditAlarms.Name = "m_checkEditAlarms";
            this.m_checkEditAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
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
            // m_tableLayoutPanelAlarms
            // 
            this.m_tableLayoutPanelAlarms.Name = "m_tableLayoutPanelAlarms";
            this.m_tableLayoutPanelAlarms.AutoSize = true;
            // 
            // m_labelControlAlarmsHelpIcon
            // 
            this.m_labelControlAlarmsHelpIcon.Name = "m_labelControlAlarmsHelpIcon";
            this.m_labelControlAlarmsHelpIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlDataQuality
            // 
            this.m_labelControlDataQuality.Name = "m_labelControlDataQuality";
            this.m_labelControlDataQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_imageComboBoxEditDataQualityFilter
            // 
            this.m_imageComboBoxEditDataQualityFilter.Name = "m_imageComboBoxEditDataQualityFilter";
            this.m_imageComboBoxEditDataQualityFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlValidityTimeout
            // 
            this.m_labelControlValidityTimeout.Name = "m_labelControlValidityTimeout";
            this.m_labelControlValidityTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_checkEditAmplitude
            // 
            this.m_checkEditAmplitude.Name = "m_checkEditAmplitude";
            this.m_checkEditAmplitude.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_durationControlValidityTimeout
            // 
            this.m_durationControlValidityTimeout.Name = "m_durationControlValidityTimeout";
            this.m_durationControlValidityTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_imageComboBoxEditDisplayMode
            // 
            this.m_imageComboBoxEditDisplayMode.Name = "m_imageComboBoxEditDisplayMode";
            this.m_imageComboBoxEditDisplayMode.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlDisplayMode
            // 
            this.m_labelControlDisplayMode.Name = "m_labelControlDisplayMode";
            this.m_labelControlDisplayMode.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // TablePlotPropertiesGeneralPane
            // 
            this.Controls.Add(this.m_tableLayoutPanelCheckBoxes);
            this.Name = "TablePlotPropertiesGeneralPane";
            this.Size = new System.Drawing.Size(480, 320);
            this.m_tableLayoutPanelCheckBoxes.ResumeLayout(false);
            this.m_tableLayoutPanelCheckBoxes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
