namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform
{
    partial class HdaCopyOutputOptionsWizardControl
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
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditCompressOutputFile = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditCreateLogReportFile = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditCreateSummaryFile = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditUse2bytesFormat = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlDataFormatHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelDataFormat = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCompressOutputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateLogReportFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateSummaryFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditUse2bytesFormat.Properties)).BeginInit();
            this.m_tableLayoutPanelDataFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCompressOutputFile, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCreateLogReportFile, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCreateSummaryFile, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelDataFormat, 0, 3);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 5;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(574, 382);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_checkEditCompressOutputFile
            // 
            this.m_checkEditCompressOutputFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditCompressOutputFile.Location = new System.Drawing.Point(3, 53);
            this.m_checkEditCompressOutputFile.Name = "m_checkEditCompressOutputFile";
            this.m_checkEditCompressOutputFile.Properties.Caption = "Compress output file";
            this.m_checkEditCompressOutputFile.Size = new System.Drawing.Size(568, 19);
            this.m_checkEditCompressOutputFile.TabIndex = 8;
            // 
            // m_checkEditCreateLogReportFile
            // 
            this.m_checkEditCreateLogReportFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditCreateLogReportFile.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditCreateLogReportFile.Name = "m_checkEditCreateLogReportFile";
            this.m_checkEditCreateLogReportFile.Properties.Caption = "Create log report file";
            this.m_checkEditCreateLogReportFile.Size = new System.Drawing.Size(568, 19);
            this.m_checkEditCreateLogReportFile.TabIndex = 6;
            // 
            // m_checkEditCreateSummaryFile
            // 
            this.m_checkEditCreateSummaryFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditCreateSummaryFile.Location = new System.Drawing.Point(3, 28);
            this.m_checkEditCreateSummaryFile.Name = "m_checkEditCreateSummaryFile";
            this.m_checkEditCreateSummaryFile.Properties.Caption = "Create summary file";
            this.m_checkEditCreateSummaryFile.Size = new System.Drawing.Size(568, 19);
            this.m_checkEditCreateSummaryFile.TabIndex = 7;
            // 
            // m_checkEditUse2bytesFormat
            // 
            this.m_checkEditUse2bytesFormat.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditUse2bytesFormat.Name = "m_checkEditUse2bytesFormat";
            this.m_checkEditUse2bytesFormat.Properties.AutoWidth = true;
            this.m_checkEditUse2bytesFormat.Properties.Caption = "Use 2 bytes data format";
            this.m_checkEditUse2bytesFormat.Size = new System.Drawing.Size(198, 19);
            this.m_checkEditUse2bytesFormat.TabIndex = 7;
            // 
            // m_labelControlDataFormatHelpIcon
            // 
            this.m_labelControlDataFormatHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlDataFormatHelpIcon.Location = new System.Drawing.Point(204, 0);
            this.m_labelControlDataFormatHelpIcon.Margin = new System.Windows.Forms.Padding(0);
            this.m_labelControlDataFormatHelpIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlDataFormatHelpIcon.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlDataFormatHelpIcon.Name = "m_labelControlDataFormatHelpIcon";
            this.m_labelControlDataFormatHelpIcon.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlDataFormatHelpIcon.TabIndex = 8;
            // 
            // m_tableLayoutPanelDataFormat
            // 
            this.m_tableLayoutPanelDataFormat.AutoSize = true;
            this.m_tableLayoutPanelDataFormat.ColumnCount = 2;
            this.m_tableLayoutPanelDataFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDataFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDataFormat.Controls.Add(this.m_labelControlDataFormatHelpIcon, 0, 0);
            this.m_tableLayoutPanelDataFormat.Controls.Add(this.m_checkEditUse2bytesFormat, 0, 0);
            this.m_tableLayoutPanelDataFormat.Location = new System.Drawing.Point(0, 75);
            this.m_tableLayoutPanelDataFormat.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelDataFormat.Name = "m_tableLayoutPanelDataFormat";
            this.m_tableLayoutPanelDataFormat.RowCount = 1;
            this.m_tableLayoutPanelDataFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataFormat.Size = new System.Drawing.Size(224, 25);
            this.m_tableLayoutPanelDataFormat.TabIndex = 9;
            // 
            // HdaCopyOutputOptionsWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "HdaCopyOutputOptionsWizardControl";
            this.Size = new System.Drawing.Size(574, 382);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCompressOutputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateLogReportFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCreateSummaryFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditUse2bytesFormat.Properties)).EndInit();
            this.m_tableLayoutPanelDataFormat.ResumeLayout(false);
            this.m_tableLayoutPanelDataFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCreateLogReportFile;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCreateSummaryFile;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCompressOutputFile;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDataFormat;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataFormatHelpIcon;
        private DevExpress.XtraEditors.CheckEdit m_checkEditUse2bytesFormat;
    }
}
