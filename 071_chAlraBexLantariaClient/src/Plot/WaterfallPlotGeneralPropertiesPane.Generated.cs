/*
 * Builds the pane's designer layout: an outer single-column table holds, in row 0, an inner
 * three-column table with the Show Points check box and a fixed 20-pixel help icon cell, and in
 * row 1 the projections check box. Dispose releases the component container before the base class
 * cleanup.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
	partial class WaterfallPlotGeneralPropertiesPane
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
			// Managed cleanup of the container runs only on the explicit disposing path, not from
			// a finalizer.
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
            this.m_checkEditProjections = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelPoints = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditShowPoints = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlPointsHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelUpper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditProjections.Properties)).BeginInit();
            this.m_tableLayoutPanelPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditShowPoints.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelUpper
            // 
            this.m_tableLayoutPanelUpper.AutoSize = true;
            this.m_tableLayoutPanelUpper.ColumnCount = 1;
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelUpper.Controls.Add(this.m_tableLayoutPanelPoints, 0, 0);
            this.m_tableLayoutPanelUpper.Controls.Add(this.m_checkEditProjections, 0, 1);
            this.m_tableLayoutPanelUpper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelUpper.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelUpper.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelUpper.Name = "m_tableLayoutPanelUpper";
            this.m_tableLayoutPanelUpper.RowCount = 2;
            this.m_tableLayoutPanelUpper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelUpper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelUpper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelUpper.Size = new System.Drawing.Size(524, 50);
            this.m_tableLayoutPanelUpper.TabIndex = 0;
            // 
            // m_checkEditProjections
            // 
            this.m_checkEditProjections.Location = new System.Drawing.Point(3, 28);
            this.m_checkEditProjections.Name = "m_checkEditProjections";
            this.m_checkEditProjections.Properties.AutoWidth = true;
            this.m_checkEditProjections.Properties.Caption = "Waterfall projections";
            this.m_checkEditProjections.Size = new System.Drawing.Size(75, 19);
            this.m_checkEditProjections.TabIndex = 1;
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
            this.m_tableLayoutPanelPoints.Size = new System.Drawing.Size(524, 25);
            this.m_tableLayoutPanelPoints.TabIndex = 7;
            // 
            // m_checkEditShowPoints
            // 
            this.m_checkEditShowPoints.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditShowPoints.Name = "m_checkEditShowPoints";
            this.m_checkEditShowPoints.Properties.AutoWidth = true;
            this.m_checkEditShowPoints.Properties.Caption = "Show Points";
            this.m_checkEditShowPoints.Size = new System.Drawing.Size(51, 19);
            this.m_checkEditShowPoints.TabIndex = 0;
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
            this.m_labelControlPointsHelpIcon.TabIndex = 1;
            // 
            // WaterfallPlotGeneralPropertiesPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelUpper);
            this.Name = "WaterfallPlotGeneralPropertiesPane";
            this.Size = new System.Drawing.Size(524, 50);
            this.m_tableLayoutPanelUpper.ResumeLayout(false);
            this.m_tableLayoutPanelUpper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditProjections.Properties)).EndInit();
            this.m_tableLayoutPanelPoints.ResumeLayout(false);
            this.m_tableLayoutPanelPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditShowPoints.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelUpper;
        private DevExpress.XtraEditors.CheckEdit m_checkEditProjections;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPoints;
        private DevExpress.XtraEditors.CheckEdit m_checkEditShowPoints;
        private DevExpress.XtraEditors.LabelControl m_labelControlPointsHelpIcon;
	}
}
