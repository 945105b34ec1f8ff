using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform;

partial class CopyOutputOptionsWizardControl
{
    private System.ComponentModel.IContainer components;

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
        m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        m_checkEditCreateLogReportFile = new DevExpress.XtraEditors.CheckEdit();
        m_compressionOptionsControl = new CompressionOptionsControl();
        m_checkEditCreateSummaryFile = new DevExpress.XtraEditors.CheckEdit();
        m_tableLayoutPanelMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_checkEditCreateLogReportFile.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditCreateSummaryFile.Properties).BeginInit();
        SuspendLayout();
        // 
        // m_tableLayoutPanelMain
        // 
        m_tableLayoutPanelMain.AutoSize = true;
        m_tableLayoutPanelMain.ColumnCount = 1;
        m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelMain.Controls.Add(m_checkEditCreateLogReportFile, 0, 0);
        m_tableLayoutPanelMain.Controls.Add(m_compressionOptionsControl, 0, 2);
        m_tableLayoutPanelMain.Controls.Add(m_checkEditCreateSummaryFile, 0, 1);
        m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        m_tableLayoutPanelMain.Name = nameof(m_tableLayoutPanelMain);
        m_tableLayoutPanelMain.RowCount = 4;
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        m_tableLayoutPanelMain.Size = new System.Drawing.Size(574, 382);
        m_tableLayoutPanelMain.TabIndex = 0;
        // 
        // m_checkEditCreateLogReportFile
        // 
        m_checkEditCreateLogReportFile.Dock = System.Windows.Forms.DockStyle.Fill;
        m_checkEditCreateLogReportFile.Location = new System.Drawing.Point(3, 3);
        m_checkEditCreateLogReportFile.Name = nameof(m_checkEditCreateLogReportFile);
        m_checkEditCreateLogReportFile.Properties.Caption = Resource.OutputOptions_CreateLogReportFile;
        m_checkEditCreateLogReportFile.Size = new System.Drawing.Size(568, 19);
        m_checkEditCreateLogReportFile.TabIndex = 6;
        // 
        // m_compressionOptionsControl
        // 
        m_compressionOptionsControl.AutoSize = true;
        m_compressionOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
        m_compressionOptionsControl.Location = new System.Drawing.Point(0, 50);
        m_compressionOptionsControl.Margin = new System.Windows.Forms.Padding(0);
        m_compressionOptionsControl.Name = nameof(m_compressionOptionsControl);
        m_compressionOptionsControl.Size = new System.Drawing.Size(574, 126);
        m_compressionOptionsControl.TabIndex = 0;
        m_compressionOptionsControl.CompressionModeChanged += OnCompressionOptionsControlCompressionModeChanged;
        // 
        // m_checkEditCreateSummaryFile
        // 
        m_checkEditCreateSummaryFile.Dock = System.Windows.Forms.DockStyle.Fill;
        m_checkEditCreateSummaryFile.Location = new System.Drawing.Point(3, 28);
        m_checkEditCreateSummaryFile.Name = nameof(m_checkEditCreateSummaryFile);
        m_checkEditCreateSummaryFile.Properties.Caption = Resource.OutputOptions_CreateSummaryFile;
        m_checkEditCreateSummaryFile.Size = new System.Drawing.Size(568, 19);
        m_checkEditCreateSummaryFile.TabIndex = 7;
        // 
        // CopyOutputOptionsWizardControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(m_tableLayoutPanelMain);
        Name = nameof(CopyOutputOptionsWizardControl);
        Size = new System.Drawing.Size(574, 382);
        m_tableLayoutPanelMain.ResumeLayout(false);
        m_tableLayoutPanelMain.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_checkEditCreateLogReportFile.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditCreateSummaryFile.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
    private CompressionOptionsControl m_compressionOptionsControl;
    private DevExpress.XtraEditors.CheckEdit m_checkEditCreateLogReportFile;
    private DevExpress.XtraEditors.CheckEdit m_checkEditCreateSummaryFile;
}
