namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    partial class PurgeOutputOptionsWizardControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.m_checkEditCreateLogReportFile = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditCreateSummaryFile = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateLogReportFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateSummaryFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCreateLogReportFile, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCreateSummaryFile, 0, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 3;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(574, 382);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_checkEditCreateLogReportFile
            // 
            this.m_checkEditCreateLogReportFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditCreateLogReportFile.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditCreateLogReportFile.Name = "m_checkEditCreateLogReportFile";
            this.m_checkEditCreateLogReportFile.Properties.Caption = "Create Log Report File: ...";
            this.m_checkEditCreateLogReportFile.Size = new System.Drawing.Size(568, 19);
            this.m_checkEditCreateLogReportFile.TabIndex = 6;
            // 
            // m_checkEditCreateSummaryFile
            // 
            this.m_checkEditCreateSummaryFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditCreateSummaryFile.Location = new System.Drawing.Point(3, 28);
            this.m_checkEditCreateSummaryFile.Name = "m_checkEditCreateSummaryFile";
            this.m_checkEditCreateSummaryFile.Properties.Caption = "Create Summary File: ...";
            this.m_checkEditCreateSummaryFile.Size = new System.Drawing.Size(568, 19);
            this.m_checkEditCreateSummaryFile.TabIndex = 7;
            // 
            // PurgeOutputOptionsWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "PurgeOutputOptionsWizardControl";
            this.Size = new System.Drawing.Size(574, 382);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateLogReportFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateSummaryFile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCreateLogReportFile;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCreateSummaryFile;
    }
}
