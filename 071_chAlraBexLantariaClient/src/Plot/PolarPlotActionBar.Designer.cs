using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	partial class PolarPlotActionBar
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private DimensionTypeControl m_dimensionTypeControlX;
		private LayoutControl m_layoutControl;
		private TableLayoutPanel m_tableLayoutPanel;
		private ActionBarCheckButton m_checkButtonTrends;
		private ActionBarCheckButton m_checkButtonCompensation;
		private ActionBarCheckButton m_checkButtonBaseline;
		private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
		private FlowLayoutPanel m_flowLayoutPolarPlot;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.m_flowLayoutPolarPlot = new System.Windows.Forms.FlowLayoutPanel();
			this.m_dimensionTypeControlX = new ch.AlraBex.Lantaria.Client.Plot.DimensionTypeControl();
			this.m_layoutControl = new ch.AlraBex.Lantaria.Client.Plot.LayoutControl();
			this.m_checkButtonTrends = new ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton();
			this.m_checkButtonCompensation = new ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton();
			this.m_checkButtonBaseline = new ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton();
			this.m_plotLayoutNavigationControl = new ch.AlraBex.Lantaria.Client.Plot.PlotLayoutNavigationControl();
			this.m_tableLayoutPanel.SuspendLayout();
			this.m_flowLayoutPolarPlot.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanel
			// 
			this.m_tableLayoutPanel.AutoSize = true;
			this.m_tableLayoutPanel.ColumnCount = 2;
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutPolarPlot, 0, 0);
			this.m_tableLayoutPanel.Controls.Add(this.m_plotLayoutNavigationControl, 1, 0);
			this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			this.m_tableLayoutPanel.RowCount = 1;
			this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanel.Size = new System.Drawing.Size(701, 20);
			this.m_tableLayoutPanel.TabIndex = 3;
			// 
			// m_flowLayoutPolarPlot
			// 
			this.m_flowLayoutPolarPlot.AutoSize = true;
			this.m_flowLayoutPolarPlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_flowLayoutPolarPlot.Controls.Add(this.m_dimensionTypeControlX);
			this.m_flowLayoutPolarPlot.Controls.Add(this.m_layoutControl);
			this.m_flowLayoutPolarPlot.Controls.Add(this.m_checkButtonTrends);
			this.m_flowLayoutPolarPlot.Controls.Add(this.m_checkButtonCompensation);
			this.m_flowLayoutPolarPlot.Controls.Add(this.m_checkButtonBaseline);
			this.m_flowLayoutPolarPlot.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_flowLayoutPolarPlot.Location = new System.Drawing.Point(0, 0);
			this.m_flowLayoutPolarPlot.Margin = new System.Windows.Forms.Padding(0);
			this.m_flowLayoutPolarPlot.Name = "m_flowLayoutPolarPlot";
			this.m_flowLayoutPolarPlot.Size = new System.Drawing.Size(594, 23);
			this.m_flowLayoutPolarPlot.TabIndex = 3;
			this.m_flowLayoutPolarPlot.SizeChanged += new System.EventHandler(this.OnFlowLayoutPolarPlotSizeChanged);
			// 
			// m_dimensionTypeControlX
			// 
			this.m_dimensionTypeControlX.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_dimensionTypeControlX.AutoSize = true;
			this.m_dimensionTypeControlX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_dimensionTypeControlX.AxisId = ch.AlraBex.Lantaria.Client.AxisSystem.AxisId.CartesianX;
			this.m_dimensionTypeControlX.Location = new System.Drawing.Point(0, 0);
			this.m_dimensionTypeControlX.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_dimensionTypeControlX.Name = "m_dimensionTypeControlX";
			this.m_dimensionTypeControlX.ParentControl = null;
			this.m_dimensionTypeControlX.Plot = null;
			this.m_dimensionTypeControlX.Size = new System.Drawing.Size(100, 20);
			this.m_dimensionTypeControlX.SubAreaComponentType = ch.AlraBex.Lantaria.Client.AxisSystem.SubAreaComponentType.Main;
			this.m_dimensionTypeControlX.TabIndex = 0;
			this.m_dimensionTypeControlX.Load += new System.EventHandler(this.OnLoad);
			// 
			// m_layoutControl
			// 
			this.m_layoutControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_layoutControl.AutoSize = true;
			this.m_layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_layoutControl.GroupingComboBoxInfoToolTip = "";
			this.m_layoutControl.Location = new System.Drawing.Point(107, 0);
			this.m_layoutControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_layoutControl.Name = "m_layoutControl";
			this.m_layoutControl.ParentControl = null;
			this.m_layoutControl.Plot = null;
			this.m_layoutControl.Size = new System.Drawing.Size(160, 20);
			this.m_layoutControl.TabIndex = 2;
			// 
			// m_checkButtonTrends
			// 
			this.m_checkButtonTrends.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_checkButtonTrends.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_checkButtonTrends.Appearance.Options.UseFont = true;
			this.m_checkButtonTrends.Location = new System.Drawing.Point(274, 0);
			this.m_checkButtonTrends.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_checkButtonTrends.Name = "m_checkButtonTrends";
			this.m_checkButtonTrends.Size = new System.Drawing.Size(75, 20);
			this.m_checkButtonTrends.TabIndex = 3;
			this.m_checkButtonTrends.Text = "Trends";
			this.m_checkButtonTrends.CheckedChanged += new System.EventHandler(this.OnCheckButtonTrendsCheckedChanged);
			// 
			// m_checkButtonCompensation
			// 
			this.m_checkButtonCompensation.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_checkButtonCompensation.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_checkButtonCompensation.Appearance.Options.UseFont = true;
			this.m_checkButtonCompensation.Location = new System.Drawing.Point(356, 0);
			this.m_checkButtonCompensation.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_checkButtonCompensation.Name = "m_checkButtonCompensation";
			this.m_checkButtonCompensation.Size = new System.Drawing.Size(100, 20);
			this.m_checkButtonCompensation.TabIndex = 5;
			this.m_checkButtonCompensation.Text = "Compensation";
			this.m_checkButtonCompensation.CheckedChanged += new System.EventHandler(this.OnCheckButtonCompensationCheckChanged);
			// 
			// m_checkButtonBaseline
			// 
			this.m_checkButtonBaseline.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_checkButtonBaseline.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_checkButtonBaseline.Appearance.Options.UseFont = true;
			this.m_checkButtonBaseline.Location = new System.Drawing.Point(463, 0);
			this.m_checkButtonBaseline.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_checkButtonBaseline.Name = "m_checkButtonBaseline";
			this.m_checkButtonBaseline.Size = new System.Drawing.Size(100, 20);
			this.m_checkButtonBaseline.TabIndex = 6;
			this.m_checkButtonBaseline.Text = "Baseline";
			this.m_checkButtonBaseline.CheckedChanged += new System.EventHandler(this.OnCheckButtonBaselineCheckedChanged);
			// 
			// m_plotLayoutNavigationControl
			// 
			this.m_plotLayoutNavigationControl.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.m_plotLayoutNavigationControl.AutoSize = true;
			this.m_plotLayoutNavigationControl.Location = new System.Drawing.Point(594, 1);
			this.m_plotLayoutNavigationControl.Margin = new System.Windows.Forms.Padding(0);
			this.m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
			this.m_plotLayoutNavigationControl.ParentControl = null;
			this.m_plotLayoutNavigationControl.Plot = null;
			this.m_plotLayoutNavigationControl.Size = new System.Drawing.Size(107, 20);
			this.m_plotLayoutNavigationControl.TabIndex = 6;
			// 
			// PolarPlotActionBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tableLayoutPanel);
			this.Name = "PolarPlotActionBar";
			this.Size = new System.Drawing.Size(701, 20);
			this.m_tableLayoutPanel.ResumeLayout(false);
			this.m_tableLayoutPanel.PerformLayout();
			this.m_flowLayoutPolarPlot.ResumeLayout(false);
			this.m_flowLayoutPolarPlot.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
