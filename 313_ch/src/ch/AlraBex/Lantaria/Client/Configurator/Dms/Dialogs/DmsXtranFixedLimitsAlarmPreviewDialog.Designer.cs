namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs

{

    partial class DmsXtranFixedLimitsAlarmPreviewDialog

    {

        /// <summary>

        /// Required designer variable.

        /// </summary>

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel m_tblMainLayout;

        private DevExpress.XtraEditors.SimpleButton m_btnClose;

        private Controls.DmsXtranFixedLimitsAlarmPreview m_graphPreview;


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

        #region Windows Form Designer generated code


        /// <summary>

        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

        /// </summary>

        private void InitializeComponent()

        {

            this.m_tblMainLayout = new System.Windows.Forms.TableLayoutPanel();

            this.m_btnClose = new DevExpress.XtraEditors.SimpleButton();

            this.m_graphPreview = new Controls.DmsXtranFixedLimitsAlarmPreview();

            this.m_tblMainLayout.SuspendLayout();

            this.SuspendLayout();

            // 

            // m_tblMainLayout

            // 

            this.m_tblMainLayout.ColumnCount = 2;

            this.m_tblMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 100F));

            this.m_tblMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());

            this.m_tblMainLayout.Controls.Add(this.m_btnClose, 1, 1);

            this.m_tblMainLayout.Controls.Add(this.m_graphPreview, 0, 0);

            this.m_tblMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;

            this.m_tblMainLayout.Location = new System.Drawing.Point(0, 0);

            this.m_tblMainLayout.Name = "m_tblMainLayout";

            this.m_tblMainLayout.RowCount = 2;

            this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());

            this.m_tblMainLayout.Size = new System.Drawing.Size(792, 470);

            this.m_tblMainLayout.TabIndex = 0;

            // 

            // m_btnClose

            // 

            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            this.m_btnClose.Location = new System.Drawing.Point(714, 444);

            this.m_btnClose.Name = "m_btnClose";

            this.m_btnClose.Size = new System.Drawing.Size(75, 23);

            this.m_btnClose.TabIndex = 0;

            this.m_btnClose.Text = "Close";

            // 

            // m_graphPreview

            // 

            this.m_tblMainLayout.SetColumnSpan(this.m_graphPreview, 2);

            this.m_graphPreview.Dock = System.Windows.Forms.DockStyle.Fill;

            this.m_graphPreview.Location = new System.Drawing.Point(3, 3);

            this.m_graphPreview.Name = "m_graphPreview";

            this.m_graphPreview.Size = new System.Drawing.Size(786, 435);

            this.m_graphPreview.TabIndex = 1;

            // 

            // DmsXtranFixedLimitsAlarmPreviewDialog

            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(792, 470);

            this.Controls.Add(this.m_tblMainLayout);

            this.Name = "DmsXtranFixedLimitsAlarmPreviewDialog";

            this.Text = "DMS Xtran fixed limits alarm preview";

            this.m_tblMainLayout.ResumeLayout(false);

            this.ResumeLayout(false);

        }


        #endregion

    }

}
