using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class WaterfallCascadePlotActionBar
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_flowLayoutWaterfallCascadePlot = new System.Windows.Forms.FlowLayoutPanel();
            this.m_dimensionTypeControlX = new ch.AlraBex.Lantaria.Client.Plot.DimensionTypeControl();
            this.m_dimensionTypeControlZ = new ch.AlraBex.Lantaria.Client.Plot.DimensionTypeControl();
            this.m_layoutMatrixControl = new ch.AlraBex.Lantaria.Client.Plot.LayoutMatrixControl();
            this.m_checkButtonProjections = new ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton();
            this.m_plotLayoutNavigationControl = new ch.AlraBex.Lantaria.Client.Plot.PlotLayoutNavigationControl();
            this.m_tableLayoutPanel.SuspendLayout();
            this.m_flowLayoutWaterfallCascadePlot.SuspendLayout();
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
            this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutWaterfallCascadePlot, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_plotLayoutNavigationControl, 1, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(522, 20);
            this.m_tableLayoutPanel.TabIndex = 2;
            // 
            // m_flowLayoutWaterfallCascadePlot
            // 
            this.m_flowLayoutWaterfallCascadePlot.AutoSize = true;
            this.m_flowLayoutWaterfallCascadePlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_flowLayoutWaterfallCascadePlot.Controls.Add(this.m_dimensionTypeControlX);
            this.m_flowLayoutWaterfallCascadePlot.Controls.Add(this.m_dimensionTypeControlZ);
            this.m_flowLayoutWaterfallCascadePlot.Controls.Add(this.m_layoutMatrixControl);
            this.m_flowLayoutWaterfallCascadePlot.Controls.Add(this.m_checkButtonProjections);
            this.m_flowLayoutWaterfallCascadePlot.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_flowLayoutWaterfallCascadePlot.Location = new System.Drawing.Point(0, 0);
            this.m_flowLayoutWaterfallCascadePlot.Margin = new System.Windows.Forms.Padding(0);
            this.m_flowLayoutWaterfallCascadePlot.Name = "m_flowLayoutWaterfallCascadePlot";
            this.m_flowLayoutWaterfallCascadePlot.Size = new System.Drawing.Size(415, 23);
            this.m_flowLayoutWaterfallCascadePlot.TabIndex = 3;
            this.m_flowLayoutWaterfallCascadePlot.SizeChanged += new System.EventHandler(this.OnFlowLayoutWaterfallCascadePlotSizeChanged);
            // 
            // m_dimensionTypeControlX
            // 
            this.m_dimensionTypeControlX.AutoSize = true;
            this.m_dimensionTypeControlX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_dimensionTypeControlX.AxisId = ch.AlraBex.Lantaria.Client.AxisSystem.AxisId.CartesianX;
            this.m_dimensionTypeControlX.Location = new System.Drawing.Point(3, 0);
            this.m_dimensionTypeControlX.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_dimensionTypeControlX.Name = "m_dimensionTypeControlX";
            this.m_dimensionTypeControlX.ParentControl = null;
            this.m_dimensionTypeControlX.Plot = null;
            this.m_dimensionTypeControlX.Size = new System.Drawing.Size(100, 20);
            this.m_dimensionTypeControlX.SubAreaComponentType = ch.AlraBex.Lantaria.Client.AxisSystem.SubAreaComponentType.CorrelationY;
            this.m_dimensionTypeControlX.TabIndex = 0;
            // 
            // m_dimensionTypeControlZ
            // 
            this.m_dimensionTypeControlZ.AutoSize = true;
            this.m_dimensionTypeControlZ.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_dimensionTypeControlZ.AxisId = ch.AlraBex.Lantaria.Client.AxisSystem.AxisId.CartesianZ;
            this.m_dimensionTypeControlZ.Location = new System.Drawing.Point(109, 0);
            this.m_dimensionTypeControlZ.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_dimensionTypeControlZ.Name = "m_dimensionTypeControlZ";
            this.m_dimensionTypeControlZ.ParentControl = null;
            this.m_dimensionTypeControlZ.Plot = null;
            this.m_dimensionTypeControlZ.Size = new System.Drawing.Size(100, 20);
            this.m_dimensionTypeControlZ.SubAreaComponentType = ch.AlraBex.Lantaria.Client.AxisSystem.SubAreaComponentType.CorrelationY;
            this.m_dimensionTypeControlZ.TabIndex = 2;
            // 
            // m_layoutMatrixControl
            // 
            this.m_layoutMatrixControl.AutoSize = true;
            this.m_layoutMatrixControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutMatrixControl.Location = new System.Drawing.Point(215, 0);
            this.m_layoutMatrixControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_layoutMatrixControl.Name = "m_layoutMatrixControl";
            this.m_layoutMatrixControl.ParentControl = null;
            this.m_layoutMatrixControl.Plot = null;
            this.m_layoutMatrixControl.Size = new System.Drawing.Size(53, 20);
            this.m_layoutMatrixControl.TabIndex = 3;
            // 
            // m_checkButtonProjections
            // 
            this.m_checkButtonProjections.AllowFocus = false;
            this.m_checkButtonProjections.Location = new System.Drawing.Point(274, 0);
            this.m_checkButtonProjections.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_checkButtonProjections.Name = "m_checkButtonProjections";
            this.m_checkButtonProjections.Size = new System.Drawing.Size(75, 20);
            this.m_checkButtonProjections.TabIndex = 8;
            this.m_checkButtonProjections.Text = "Projections";
            this.m_checkButtonProjections.CheckedChanged += new System.EventHandler(this.OnCheckButtonProjectionsCheckedChanged);
            // 
            // m_plotLayoutNavigationControl
            // 
            this.m_plotLayoutNavigationControl.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_plotLayoutNavigationControl.AutoSize = true;
            this.m_plotLayoutNavigationControl.Location = new System.Drawing.Point(415, 1);
            this.m_plotLayoutNavigationControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
            this.m_plotLayoutNavigationControl.ParentControl = null;
            this.m_plotLayoutNavigationControl.Plot = null;
            this.m_plotLayoutNavigationControl.Size = new System.Drawing.Size(107, 20);
            this.m_plotLayoutNavigationControl.TabIndex = 6;
            // 
            // WaterfallCascadePlotActionBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "WaterfallCascadePlotActionBar";
            this.Size = new System.Drawing.Size(522, 20);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.m_flowLayoutWaterfallCascadePlot.ResumeLayout(false);
            this.m_flowLayoutWaterfallCascadePlot.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TableLayoutPanel m_tableLayoutPanel;
        private FlowLayoutPanel m_flowLayoutWaterfallCascadePlot;
        private DimensionTypeControl m_dimensionTypeControlX;
        private DimensionTypeControl m_dimensionTypeControlZ;
        private LayoutMatrixControl m_layoutMatrixControl;
        private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
        private ActionBarCheckButton m_checkButtonProjections;
    }
}
