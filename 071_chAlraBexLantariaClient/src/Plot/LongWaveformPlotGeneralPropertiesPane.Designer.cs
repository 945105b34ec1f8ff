namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class LongWaveformPlotGeneralPropertiesPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelUpper;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPoints;
        private DevExpress.XtraEditors.CheckEdit m_checkEditShowPoints;
        private DevExpress.XtraEditors.LabelControl m_labelControlPointsHelpIcon;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelLower;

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
            this.m_tableLayoutPanelUpper = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelPoints = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditShowPoints = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlPointsHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelLower = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelUpper.SuspendLayout();
            this.m_tableLayoutPanelPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditShowPoints.Properties)).BeginInit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            //
            // m_tableLayoutPanelUpper
            //
            this.m_tableLayoutPanelUpper.AutoSize = true;
            this.m_tableLayoutPanelUpper.ColumnCount = 4;
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelUpper.Controls.Add(this.m_tableLayoutPanelPoints, 0, 0);
            this.m_tableLayoutPanelUpper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelUpper.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelUpper.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelUpper.Name = "m_tableLayoutPanelUpper";
            this.m_tableLayoutPanelUpper.RowCount = 2;
            this.m_tableLayoutPanelUpper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelUpper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelUpper.Size = new System.Drawing.Size(524, 25);
            this.m_tableLayoutPanelUpper.TabIndex = 0;
            //
            // m_tableLayoutPanelPoints
            //
            this.m_tableLayoutPanelPoints.ColumnCount = 3;
            this.m_tableLayoutPanelPoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelPoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelPoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelPoints.Controls.Add(this.m_checkEditShowPoints, 0, 0);
            this.m_tableLayoutPanelPoints.Controls.Add(this.m_labelControlPointsHelpIcon, 1, 0);
            this.m_tableLayoutPanelPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelPoints.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelPoints.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelPoints.Name = "m_tableLayoutPanelPoints";
            this.m_tableLayoutPanelPoints.RowCount = 1;
            this.m_tableLayoutPanelPoints.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelPoints.Size = new System.Drawing.Size(131, 25);
            this.m_tableLayoutPanelPoints.TabIndex = 3;
            //
            // m_checkEditShowPoints
            //
            this.m_checkEditShowPoints.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditShowPoints.Name = "m_checkEditShowPoints";
            this.m_checkEditShowPoints.Properties.AutoWidth = true;
            this.m_checkEditShowPoints.Properties.Caption = "Show";
            this.m_checkEditShowPoints.Size = new System.Drawing.Size(51, 19);
            this.m_checkEditShowPoints.TabIndex = 1;
            //
            // m_labelControlPointsHelpIcon
            //
            this.m_labelControlPointsHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlPointsHelpIcon.Location = new System.Drawing.Point(57, 0);
            this.m_labelControlPointsHelpIcon.Margin = new System.Windows.Forms.Padding(0);
            this.m_labelControlPointsHelpIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlPointsHelpIcon.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlPointsHelpIcon.Name = "m_labelControlPointsHelpIcon";
            this.m_labelControlPointsHelpIcon.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlPointsHelpIcon.TabIndex = 2;
            //
            // m_tableLayoutPanelMain
            //
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelLower, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelUpper, 0, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(524, 76);
            this.m_tableLayoutPanelMain.TabIndex = 5;
            //
            // m_tableLayoutPanelLower
            //
            this.m_tableLayoutPanelLower.AutoSize = true;
            this.m_tableLayoutPanelLower.ColumnCount = 3;
            this.m_tableLayoutPanelLower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelLower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tableLayoutPanelLower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelLower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelLower.Location = new System.Drawing.Point(0, 25);
            this.m_tableLayoutPanelLower.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelLower.Name = "m_tableLayoutPanelLower";
            this.m_tableLayoutPanelLower.RowCount = 1;
            this.m_tableLayoutPanelLower.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelLower.Size = new System.Drawing.Size(524, 51);
            this.m_tableLayoutPanelLower.TabIndex = 13;
            //
            // LongWaveformPlotGeneralPropertiesPane
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "LongWaveformPlotGeneralPropertiesPane";
            this.Size = new System.Drawing.Size(524, 76);
            this.m_tableLayoutPanelUpper.ResumeLayout(false);
            this.m_tableLayoutPanelPoints.ResumeLayout(false);
            this.m_tableLayoutPanelPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditShowPoints.Properties)).EndInit();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
