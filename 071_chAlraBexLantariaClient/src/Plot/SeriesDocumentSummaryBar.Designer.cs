using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	partial class SeriesDocumentSummaryBar
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControlSummary = new DevExpress.XtraEditors.LabelControl();
			this.m_qualitydropdown = new DevExpress.XtraEditors.DropDownButton();
			this.m_labelControlItemCount = new DevExpress.XtraEditors.LabelControl();
			this.m_labelControlFilterImage = new DevExpress.XtraEditors.LabelControl();
			this.m_tableLayoutPanelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			this.m_tableLayoutPanelMain.ColumnCount = 5;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlSummary, 0, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_qualitydropdown, 4, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlItemCount, 2, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlFilterImage, 1, 0);
			this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanelMain.Margin = new Padding(0);
			this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.RowCount = 2;
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(454, 63);
			this.m_tableLayoutPanelMain.TabIndex = 0;
			this.m_tableLayoutPanelMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTableLayoutPanelMainMouseClick);
			this.m_tableLayoutPanelMain.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnTableLayoutPanelMainMouseDoubleClick);
			// 
			// m_labelControlSummary
			// 
			this.m_labelControlSummary.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlSummary.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_labelControlSummary.Appearance.ForeColor = System.Drawing.Color.Black;
			this.m_labelControlSummary.Location = new System.Drawing.Point(3, 3);
			this.m_labelControlSummary.Name = "m_labelControlSummary";
			this.m_labelControlSummary.Size = new System.Drawing.Size(44, 13);
			this.m_labelControlSummary.TabIndex = 1;
			this.m_labelControlSummary.Text = "no data";
			this.m_labelControlSummary.UseMnemonic = false;
			// 
			// m_qualitydropdown
			// 
			this.m_qualitydropdown.Image = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.QualityGood;
			this.m_qualitydropdown.Location = new System.Drawing.Point(415, 0);
			this.m_qualitydropdown.Margin = new Padding(0);
			this.m_qualitydropdown.Name = "m_qualitydropdown";
			this.m_qualitydropdown.Size = new System.Drawing.Size(39, 18);
			this.m_qualitydropdown.TabIndex = 3;
			this.m_qualitydropdown.Text = "Quality";
			this.m_qualitydropdown.ToolTip = "Quality";
			// 
			// m_labelControlItemCount
			// 
			this.m_labelControlItemCount.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_labelControlItemCount.Location = new System.Drawing.Point(408, 3);
			this.m_labelControlItemCount.Name = "m_labelControlItemCount";
			this.m_labelControlItemCount.Size = new System.Drawing.Size(0, 13);
			this.m_labelControlItemCount.TabIndex = 4;
			// 
			// m_labelControlFilterImage
			// 
			this.m_labelControlFilterImage.Location = new System.Drawing.Point(384, 0);
			this.m_labelControlFilterImage.Margin = new Padding(0);
			this.m_labelControlFilterImage.MaximumSize = new System.Drawing.Size(20, 20);
			this.m_labelControlFilterImage.MinimumSize = new System.Drawing.Size(20, 20);
			this.m_labelControlFilterImage.Name = "m_labelControlFilterImage";
			this.m_labelControlFilterImage.Size = new System.Drawing.Size(20, 20);
			this.m_labelControlFilterImage.TabIndex = 5;
			// 
			// SeriesDocumentSummaryBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.Name = "SeriesDocumentSummaryBar";
			this.Size = new System.Drawing.Size(454, 63);
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			this.m_tableLayoutPanelMain.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
		private DevExpress.XtraEditors.LabelControl m_labelControlSummary;
		private DevExpress.XtraEditors.DropDownButton m_qualitydropdown;
		private DevExpress.XtraEditors.LabelControl m_labelControlItemCount;
		private DevExpress.XtraEditors.LabelControl m_labelControlFilterImage;

		public void UpdateSummaryBar()
		{
			_controller?.Update(true);
		}
	}
}
