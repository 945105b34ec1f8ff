namespace ch.AlraBex.Lantaria.Client.Plot
{
	partial class BarPlotActionBar
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
			this.m_layoutControl = new LayoutControl();
			this.m_popupControlContainerLayout = new DevExpress.XtraBars.PopupControlContainer(this.components);
			this.m_checkButtonCompensation = new ActionBarCheckButton();
			this.m_checkButtonBaseline = new ActionBarCheckButton();
			this.m_plotTimeNavigationControl = new PlotTimeNavigationControl();
			this.m_flowLayoutBarPlot = new System.Windows.Forms.FlowLayoutPanel();
			this.m_tableLayoutSpliter = new System.Windows.Forms.TableLayoutPanel();
			this.m_layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_popupControlContainerLayout)).BeginInit();
			this.m_flowLayoutBarPlot.SuspendLayout();
			this.m_tableLayoutSpliter.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_plotLayoutNavigationControl
			// 
			this.m_plotLayoutNavigationControl.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.m_plotLayoutNavigationControl.AutoSize = true;
			this.m_plotLayoutNavigationControl.Location = new System.Drawing.Point(332, 27);
			this.m_plotLayoutNavigationControl.Margin = new System.Windows.Forms.Padding(0);
			this.m_plotLayoutNavigationControl.Name = nameof(m_plotLayoutNavigationControl);
			this.m_plotLayoutNavigationControl.ParentControl = null;
			this.m_plotLayoutNavigationControl.Plot = null;
			this.m_plotLayoutNavigationControl.Size = new System.Drawing.Size(107, 20);
			this.m_plotLayoutNavigationControl.TabIndex = 7;
			// 
			// m_layoutControl
			// 
			this.m_layoutControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_layoutControl.AutoSize = true;
			this.m_layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_layoutControl.Controls.Add(this.m_popupControlContainerLayout);
			this.m_layoutControl.GroupingComboBoxInfoToolTip = "";
			this.m_layoutControl.Location = new System.Drawing.Point(3, 0);
			this.m_layoutControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_layoutControl.Name = nameof(m_layoutControl);
			this.m_layoutControl.ParentControl = null;
			this.m_layoutControl.Plot = null;
			this.m_layoutControl.Size = new System.Drawing.Size(160, 26);
			this.m_layoutControl.TabIndex = 6;
			// 
			// m_popupControlContainerLayout
			// 
			this.m_popupControlContainerLayout.AutoSize = true;
			this.m_popupControlContainerLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_popupControlContainerLayout.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_popupControlContainerLayout.Location = new System.Drawing.Point(3, 23);
			this.m_popupControlContainerLayout.Name = nameof(m_popupControlContainerLayout);
			this.m_popupControlContainerLayout.Size = new System.Drawing.Size(0, 0);
			this.m_popupControlContainerLayout.TabIndex = 6;
			this.m_popupControlContainerLayout.Visible = false;
			// 
			// m_checkButtonCompensation
			// 
			this.m_checkButtonCompensation.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_checkButtonCompensation.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.Name, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_checkButtonCompensation.Appearance.Options.UseFont = true;
			this.m_checkButtonCompensation.Location = new System.Drawing.Point(3, 29);
			this.m_checkButtonCompensation.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_checkButtonCompensation.Name = nameof(m_checkButtonCompensation);
			this.m_checkButtonCompensation.Size = new System.Drawing.Size(100, 20);
			this.m_checkButtonCompensation.TabIndex = 0;
			this.m_checkButtonCompensation.Text = "Compensation";
			this.m_checkButtonCompensation.CheckedChanged += new System.EventHandler(this.OnCheckButtonCompensationCheckChanged);
			// 
			// m_checkButtonBaseline
			// 
			this.m_checkButtonBaseline.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_checkButtonBaseline.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.Name, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_checkButtonBaseline.Appearance.Options.UseFont = true;
			this.m_checkButtonBaseline.Location = new System.Drawing.Point(3, 52);
			this.m_checkButtonBaseline.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_checkButtonBaseline.Name = nameof(m_checkButtonBaseline);
			this.m_checkButtonBaseline.Size = new System.Drawing.Size(100, 20);
			this.m_checkButtonBaseline.TabIndex = 4;
			this.m_checkButtonBaseline.Text = "Baseline";
			this.m_checkButtonBaseline.CheckedChanged += new System.EventHandler(this.OnCheckButtonBaselineCheckedChanged);
			// 
			// m_plotTimeNavigationControl
			// 
			this.m_plotTimeNavigationControl.AutoSize = true;
			this.m_plotTimeNavigationControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_plotTimeNavigationControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_plotTimeNavigationControl.Location = new System.Drawing.Point(169, 0);
			this.m_plotTimeNavigationControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.m_plotTimeNavigationControl.MaximumSize = new System.Drawing.Size(0, 45);
			this.m_plotTimeNavigationControl.Name = nameof(m_plotTimeNavigationControl);
			this.m_plotTimeNavigationControl.Size = new System.Drawing.Size(160, 45);
			this.m_plotTimeNavigationControl.TabIndex = 7;
			this.m_plotTimeNavigationControl.ViewModel = null;
			// 
			// m_flowLayoutBarPlot
			// 
			this.m_flowLayoutBarPlot.AutoSize = true;
			this.m_flowLayoutBarPlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_flowLayoutBarPlot.Controls.Add(this.m_layoutControl);
			this.m_flowLayoutBarPlot.Controls.Add(this.m_checkButtonCompensation);
			this.m_flowLayoutBarPlot.Controls.Add(this.m_checkButtonBaseline);
			this.m_flowLayoutBarPlot.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_flowLayoutBarPlot.Location = new System.Drawing.Point(0, 0);
			this.m_flowLayoutBarPlot.Margin = new System.Windows.Forms.Padding(0);
			this.m_flowLayoutBarPlot.Name = nameof(m_flowLayoutBarPlot);
			this.m_flowLayoutBarPlot.Size = new System.Drawing.Size(166, 75);
			this.m_flowLayoutBarPlot.TabIndex = 3;
			this.m_flowLayoutBarPlot.SizeChanged += new System.EventHandler(this.OnFlowLayoutBarPlotSizeChanged);
			// 
			// m_tableLayoutSpliter
			// 
			this.m_tableLayoutSpliter.AutoSize = true;
			this.m_tableLayoutSpliter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutSpliter.ColumnCount = 3;
			this.m_tableLayoutSpliter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableLayoutSpliter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableLayoutSpliter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutSpliter.Controls.Add(this.m_flowLayoutBarPlot, 0, 0);
			this.m_tableLayoutSpliter.Controls.Add(this.m_plotLayoutNavigationControl, 2, 0);
			this.m_tableLayoutSpliter.Controls.Add(this.m_plotTimeNavigationControl, 1, 0);
			this.m_tableLayoutSpliter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutSpliter.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutSpliter.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutSpliter.Name = nameof(m_tableLayoutSpliter);
			this.m_tableLayoutSpliter.RowCount = 1;
			this.m_tableLayoutSpliter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutSpliter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.m_tableLayoutSpliter.Size = new System.Drawing.Size(439, 75);
			this.m_tableLayoutSpliter.TabIndex = 3;
			// 
			// BarPlotActionBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.m_tableLayoutSpliter);
			this.Name = nameof(BarPlotActionBar);
			this.Size = new System.Drawing.Size(439, 75);
			this.SizeChanged += new System.EventHandler(this.OnBarPlotActionBarSizeChanged);
			this.m_layoutControl.ResumeLayout(false);
			this.m_layoutControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_popupControlContainerLayout)).EndInit();
			this.m_flowLayoutBarPlot.ResumeLayout(false);
			this.m_flowLayoutBarPlot.PerformLayout();
			this.m_tableLayoutSpliter.ResumeLayout(false);
			this.m_tableLayoutSpliter.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ActionBarCheckButton m_checkButtonCompensation;
		private ActionBarCheckButton m_checkButtonBaseline;
		private PlotTimeNavigationControl m_plotTimeNavigationControl;
		private LayoutControl m_layoutControl;
		private DevExpress.XtraBars.PopupControlContainer m_popupControlContainerLayout;
		private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
		private System.Windows.Forms.FlowLayoutPanel m_flowLayoutBarPlot;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutSpliter;
	}
}
