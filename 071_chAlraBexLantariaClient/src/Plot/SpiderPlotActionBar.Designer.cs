using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Winform;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	partial class SpiderPlotActionBar
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			UnsubscribePlotModelEvents();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.m_checkButtonCompensation = new ActionBarCheckButton();
			this.m_checkButtonBaseline = new ActionBarCheckButton();
			this.m_tableLayoutPanel = new TableLayoutPanel();
			this.m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
			this.m_flowLayoutSpiderPlot = new FlowLayoutPanel();
			this.m_plotTimeNavigationControl = new PlotTimeNavigationControl();
			this.m_tableLayoutPanel.SuspendLayout();
			this.m_flowLayoutSpiderPlot.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_checkButtonCompensation
			// 
			this.m_checkButtonCompensation.Anchor = AnchorStyles.Left;
			this.m_checkButtonCompensation.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_checkButtonCompensation.Appearance.Options.UseFont = true;
			this.m_checkButtonCompensation.Location = new Point(3, 0);
			this.m_checkButtonCompensation.Margin = new Padding(3, 0, 3, 3);
			this.m_checkButtonCompensation.Name = "m_checkButtonCompensation";
			this.m_checkButtonCompensation.Size = new Size(100, 20);
			this.m_checkButtonCompensation.TabIndex = 0;
			this.m_checkButtonCompensation.Text = "Slow Roll Compensation";
			// 
			// m_checkButtonBaseline
			// 
			this.m_checkButtonBaseline.Anchor = AnchorStyles.Left;
			this.m_checkButtonBaseline.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_checkButtonBaseline.Appearance.Options.UseFont = true;
			this.m_checkButtonBaseline.Location = new Point(109, 0);
			this.m_checkButtonBaseline.Margin = new Padding(3, 0, 3, 3);
			this.m_checkButtonBaseline.Name = "m_checkButtonBaseline";
			this.m_checkButtonBaseline.Size = new Size(100, 20);
			this.m_checkButtonBaseline.TabIndex = 4;
			this.m_checkButtonBaseline.Text = "Enable Baseline";
			// 
			// m_tableLayoutPanel
			// 
			this.m_tableLayoutPanel.AutoSize = true;
			this.m_tableLayoutPanel.ColumnCount = 3;
			this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.Controls.Add(this.m_plotLayoutNavigationControl, 2, 0);
			this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutSpiderPlot, 0, 0);
			this.m_tableLayoutPanel.Controls.Add(this.m_plotTimeNavigationControl, 1, 0);
			this.m_tableLayoutPanel.Dock = DockStyle.Fill;
			this.m_tableLayoutPanel.Location = new Point(0, 0);
			this.m_tableLayoutPanel.Margin = new Padding(0);
			this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			this.m_tableLayoutPanel.RowCount = 1;
			this.m_tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.m_tableLayoutPanel.Size = new Size(768, 20);
			this.m_tableLayoutPanel.TabIndex = 3;
			// 
			// m_plotLayoutNavigationControl
			// 
			this.m_plotLayoutNavigationControl.Anchor = AnchorStyles.Right;
			this.m_plotLayoutNavigationControl.AutoSize = true;
			this.m_plotLayoutNavigationControl.Location = new Point(661, 1);
			this.m_plotLayoutNavigationControl.Margin = new Padding(0);
			this.m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
			this.m_plotLayoutNavigationControl.ParentControl = null;
			this.m_plotLayoutNavigationControl.Plot = null;
			this.m_plotLayoutNavigationControl.Size = new Size(107, 20);
			this.m_plotLayoutNavigationControl.TabIndex = 7;
			// 
			// m_flowLayoutSpiderPlot
			// 
			this.m_flowLayoutSpiderPlot.AutoSize = true;
			this.m_flowLayoutSpiderPlot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.m_flowLayoutSpiderPlot.Controls.Add(this.m_checkButtonCompensation);
			this.m_flowLayoutSpiderPlot.Controls.Add(this.m_checkButtonBaseline);
			this.m_flowLayoutSpiderPlot.Dock = DockStyle.Top;
			this.m_flowLayoutSpiderPlot.Location = new Point(0, 0);
			this.m_flowLayoutSpiderPlot.Margin = new Padding(0);
			this.m_flowLayoutSpiderPlot.Name = "m_flowLayoutSpiderPlot";
			this.m_flowLayoutSpiderPlot.Size = new Size(330, 23);
			this.m_flowLayoutSpiderPlot.TabIndex = 3;
			this.m_flowLayoutSpiderPlot.SizeChanged += new System.EventHandler(this.OnFlowLayoutSpiderPlotSizeChanged);
			// 
			// m_plotTimeNavigationControl
			// 
			this.m_plotTimeNavigationControl.Dock = DockStyle.Fill;
			this.m_plotTimeNavigationControl.Location = new Point(330, 0);
			this.m_plotTimeNavigationControl.Margin = new Padding(0);
			this.m_plotTimeNavigationControl.MaximumSize = new Size(0, 45);
			this.m_plotTimeNavigationControl.Name = "m_plotTimeNavigationControl";
			this.m_plotTimeNavigationControl.Size = new Size(330, 23);
			this.m_plotTimeNavigationControl.TabIndex = 7;
			this.m_plotTimeNavigationControl.ViewModel = null;
			// 
			// SpiderPlotActionBar
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.m_tableLayoutPanel);
			this.Name = "SpiderPlotActionBar";
			this.Size = new Size(768, 20);
			this.SizeChanged += new System.EventHandler(this.OnSpiderPlotActionBarSizeChanged);
			this.m_tableLayoutPanel.ResumeLayout(false);
			this.m_tableLayoutPanel.PerformLayout();
			this.m_flowLayoutSpiderPlot.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private ActionBarCheckButton m_checkButtonCompensation;
		private ActionBarCheckButton m_checkButtonBaseline;
		private TableLayoutPanel m_tableLayoutPanel;
		private FlowLayoutPanel m_flowLayoutSpiderPlot;
		private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
		private PlotTimeNavigationControl m_plotTimeNavigationControl;
	}
}
