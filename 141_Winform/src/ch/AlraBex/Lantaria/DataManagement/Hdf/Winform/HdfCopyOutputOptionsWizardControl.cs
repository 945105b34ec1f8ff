/*
 * Wizard page with two check boxes that choose whether a copy also writes a log report file and a
 * summary file. Settings move both ways through the destination options of the shared copy job.
 * When the page's activation changes, the boxes are filled from the options, and when the page is
 * left, their states are written back. Each box's text also shows the file name the options would
 * produce, so a change made elsewhere in the wizard appears the next time this page is refreshed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.Forms.Wizard;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    public class HdfCopyOutputOptionsWizardControl : WizardContentPaneBase
    {
        /// <summary>
        /// Shared with the other wizard pages; read when activation changes and written on
        /// deactivation, so edits made here reach the job only when the user leaves the page.
        /// </summary>
        private readonly CopyDataManagementJobOptions m_dataRepositoryCopyOptions;

        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private CheckEdit m_checkEditCreateLogReportFile;
        private CheckEdit m_checkEditCreateSummaryFile;

        public HdfCopyOutputOptionsWizardControl(CopyDataManagementJobOptions dataRepositoryCopyOptions)
            : base(
                Resource.CopyOutputOptionsPage_Instruction)
        {
            m_dataRepositoryCopyOptions = dataRepositoryCopyOptions;
            InitializeComponent();
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);
            // Reloads both boxes and their captions from the model each time this is called,
            // replacing whatever the boxes showed before.
            PopulateViewFromModel();
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);
            PopulateModelFromView();
        }

        private void PopulateViewFromModel()
        {
            m_checkEditCreateLogReportFile.Checked = m_dataRepositoryCopyOptions.DestinationOptions.CreateLogReportFile;
            m_checkEditCreateSummaryFile.Checked = m_dataRepositoryCopyOptions.DestinationOptions.CreateSummaryFile;

            // The caption set in the designer is replaced by the resource text followed by the
            // file name from GetLogReportFilename(false, false); the summary box is built the same
            // way below.
            m_checkEditCreateLogReportFile.Text = Resource.OutputOptions_CreateLogReportFile +
                                                  m_dataRepositoryCopyOptions.DestinationOptions.GetLogReportFilename(
                                                      false, false);
            m_checkEditCreateSummaryFile.Text = Resource.OutputOptions_CreateSummaryFile +
                                                m_dataRepositoryCopyOptions.DestinationOptions.GetSummaryFilename(false, false);
        }

        private void PopulateModelFromView()
        {
            m_dataRepositoryCopyOptions.DestinationOptions.CreateLogReportFile =
                m_checkEditCreateLogReportFile.Checked;
            m_dataRepositoryCopyOptions.DestinationOptions.CreateSummaryFile = m_checkEditCreateSummaryFile.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new TableLayoutPanel();
            this.m_checkEditCreateLogReportFile = new CheckEdit();
            this.m_checkEditCreateSummaryFile = new CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)this.m_checkEditCreateLogReportFile.Properties).BeginInit();
            ((ISupportInitialize)this.m_checkEditCreateSummaryFile.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCreateLogReportFile, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCreateSummaryFile, 0, 1);
            this.m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 3;
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new Size(574, 382);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_checkEditCreateLogReportFile
            // 
            this.m_checkEditCreateLogReportFile.Dock = DockStyle.Fill;
            this.m_checkEditCreateLogReportFile.Location = new Point(3, 3);
            this.m_checkEditCreateLogReportFile.Name = "m_checkEditCreateLogReportFile";
            this.m_checkEditCreateLogReportFile.Properties.Caption = "Create log report file";
            this.m_checkEditCreateLogReportFile.Size = new Size(568, 19);
            this.m_checkEditCreateLogReportFile.TabIndex = 6;
            // 
            // m_checkEditCreateSummaryFile
            // 
            this.m_checkEditCreateSummaryFile.Dock = DockStyle.Fill;
            this.m_checkEditCreateSummaryFile.Location = new Point(3, 28);
            this.m_checkEditCreateSummaryFile.Name = "m_checkEditCreateSummaryFile";
            this.m_checkEditCreateSummaryFile.Properties.Caption = "Create summary file";
            this.m_checkEditCreateSummaryFile.Size = new Size(568, 19);
            this.m_checkEditCreateSummaryFile.TabIndex = 7;
            // 
            // HdfCopyOutputOptionsWizardControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "HdfCopyOutputOptionsWizardControl";
            this.Size = new Size(574, 382);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            ((ISupportInitialize)this.m_checkEditCreateLogReportFile.Properties).EndInit();
            ((ISupportInitialize)this.m_checkEditCreateSummaryFile.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
