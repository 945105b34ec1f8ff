using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class StatisticsOutputOptionsWizardControl
    {
        private IContainer components = null;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private AdvancedStatisticsOptionsControl m_advancedStatisticsOptionsControl;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCreateLogReportFile;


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
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_advancedStatisticsOptionsControl = new ch.AlraBex.Lantaria.DataManagement.Winform.AdvancedStatisticsOptionsControl();
            this.m_checkEditCreateLogReportFile = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateLogReportFile.Properties)).BeginInit();
            this.SuspendLayout();
            
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_advancedStatisticsOptionsControl, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCreateLogReportFile, 0, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 3;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(574, 382);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            
            this.m_advancedStatisticsOptionsControl.AutoSize = true;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_advancedStatisticsOptionsControl, 2);
            this.m_advancedStatisticsOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_advancedStatisticsOptionsControl.Location = new System.Drawing.Point(3, 28);
            this.m_advancedStatisticsOptionsControl.Name = "m_advancedStatisticsOptionsControl";
            this.m_advancedStatisticsOptionsControl.Size = new System.Drawing.Size(568, 39);
            this.m_advancedStatisticsOptionsControl.TabIndex = 13;
            this.m_advancedStatisticsOptionsControl.Visible = false;
            
            this.m_checkEditCreateLogReportFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_checkEditCreateLogReportFile.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditCreateLogReportFile.Name = "m_checkEditCreateLogReportFile";
            this.m_checkEditCreateLogReportFile.Properties.Caption = "Create log report file";
            this.m_checkEditCreateLogReportFile.Size = new System.Drawing.Size(568, 19);
            this.m_checkEditCreateLogReportFile.TabIndex = 14;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "StatisticsOutputOptionsWizardControl";
            this.Size = new System.Drawing.Size(574, 382);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateLogReportFile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
