namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class CorrelationPlotGeneralPropertiesPane
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.CheckEdit m_checkEditShowTrends;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCompensation;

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
            this.m_checkEditShowTrends = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditCompensation = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditShowTrends.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCompensation.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // m_tableLayoutPanelMain
            //
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 4;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));

            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditShowTrends, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditCompensation, 1, 0);

            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 1;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(470, 25);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            //
            // m_checkEditShowTrends
            //
            this.m_checkEditShowTrends.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditShowTrends.Name = "m_checkEditShowTrends";
            this.m_checkEditShowTrends.Properties.Caption = "Show Trends";
            this.m_checkEditShowTrends.Size = new System.Drawing.Size(75, 19);
            this.m_checkEditShowTrends.TabIndex = 0;
            //
            // m_checkEditCompensation
            //
            this.m_checkEditCompensation.Location = new System.Drawing.Point(120, 3);
            this.m_checkEditCompensation.Name = "m_checkEditCompensation";
            this.m_checkEditCompensation.Properties.Caption = "Compensation";
            this.m_checkEditCompensation.Size = new System.Drawing.Size(102, 19);
            this.m_checkEditCompensation.TabIndex = 1;
            this.m_checkEditCompensation.Visible = false;
            //
            // CorrelationPlotGeneralPropertiesPane
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "CorrelationPlotGeneralPropertiesPane";
            this.Size = new System.Drawing.Size(470, 25);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditShowTrends.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCompensation.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
