using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CorbitPlotActionBar : CalculatedSizeActionBar
    {
        private TableLayoutPanel m_tableLayoutPanel;
        private FlowLayoutPanel m_flowLayoutCorbitPlot;
        private LayoutControl m_layoutControl;
        private PlotLayoutNavigationControl m_plotLayoutNavigationControl;

        public CorbitPlotActionBarViewModel ActionBarViewModel { get; set; }

        public CorbitPlotActionBar()
        {
            InitializeComponent();
            m_layoutControl.ParentControl = this;
            m_plotLayoutNavigationControl.ParentControl = this;
        }

        internal void Initialize(CorbitPlot corbitPlot, CorbitPlotActionBarViewModel corbitPlotActionBarViewModel)
        {
            ActionBarViewModel = corbitPlotActionBarViewModel;
            m_layoutControl.Plot = corbitPlot;
            m_plotLayoutNavigationControl.Plot = corbitPlot;
        }

        private void OnFlowLayoutCorbitPlotSizeChanged(object sender, EventArgs e)
        {
            Size = new Size(m_tableLayoutPanel.Width, m_flowLayoutCorbitPlot.Height);
        }

        private void InitializeComponent()
        {
            m_tableLayoutPanel = new TableLayoutPanel();
            m_flowLayoutCorbitPlot = new FlowLayoutPanel();
            m_layoutControl = new LayoutControl();
            m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
            m_tableLayoutPanel.SuspendLayout();
            m_flowLayoutCorbitPlot.SuspendLayout();
            SuspendLayout();
            m_tableLayoutPanel.AutoSize = true;
            m_tableLayoutPanel.ColumnCount = 2;
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanel.Controls.Add(m_flowLayoutCorbitPlot, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_plotLayoutNavigationControl, 1, 0);
            m_tableLayoutPanel.Dock = DockStyle.Fill;
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.RowCount = 1;
            m_tableLayoutPanel.RowStyles.Add(new RowStyle());
            m_tableLayoutPanel.Size = new Size(674, 20);
            m_flowLayoutCorbitPlot.AutoSize = true;
            m_flowLayoutCorbitPlot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_flowLayoutCorbitPlot.Controls.Add(m_layoutControl);
            m_flowLayoutCorbitPlot.Dock = DockStyle.Top;
            m_flowLayoutCorbitPlot.Margin = new Padding(0);
            m_flowLayoutCorbitPlot.Name = "m_flowLayoutCorbitPlot";
            m_flowLayoutCorbitPlot.SizeChanged += OnFlowLayoutCorbitPlotSizeChanged;
            m_layoutControl.Anchor = AnchorStyles.Left;
            m_layoutControl.AutoSize = true;
            m_layoutControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_layoutControl.Margin = new Padding(3, 0, 3, 3);
            m_layoutControl.Name = "m_layoutControl";
            m_layoutControl.Size = new Size(160, 20);
            m_plotLayoutNavigationControl.Anchor = AnchorStyles.Right;
            m_plotLayoutNavigationControl.AutoSize = true;
            m_plotLayoutNavigationControl.Margin = new Padding(0);
            m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanel);
            Name = "CorbitPlotActionBar";
            Size = new Size(674, 20);
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            m_flowLayoutCorbitPlot.ResumeLayout(false);
            m_flowLayoutCorbitPlot.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
