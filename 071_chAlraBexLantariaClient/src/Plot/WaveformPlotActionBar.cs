using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class WaveformPlotActionBar : CalculatedSizeActionBar
    {
        private readonly Logger _logger = LoggerProvider.GetLogger("WaveformPlotActionBar");
        private TableLayoutPanel m_tableLayoutPanel;
        private FlowLayoutPanel m_flowLayoutWaveformPlot;
        private LayoutControl m_layoutControl;
        private ComboBox m_comboBoxBaselineMode;
        private PlotTimeNavigationControl m_plotTimeNavigationControl;
        private PlotLayoutNavigationControl m_plotLayoutNavigationControl;

        public WaveformPlotActionBarViewModel ActionBarViewModel { get; set; }

        public WaveformPlotActionBar()
        {
            InitializeComponent();
            m_layoutControl.ParentControl = this;
            m_plotLayoutNavigationControl.ParentControl = this;
            m_plotTimeNavigationControl.PreviousDataToolTip = Resources.PlotTimeNavigationControl_DisplayPreviousWaveform;
            m_plotTimeNavigationControl.NextDataToolTip = Resources.PlotTimeNavigationControl_DisplayNextWaveform;
        }

        internal void Initialize(WaveformPlot waveformPlot, WaveformPlotActionBarViewModel waveformPlotActionBarViewModel)
        {
            ActionBarViewModel = waveformPlotActionBarViewModel;
            m_layoutControl.Plot = waveformPlot;
            m_plotLayoutNavigationControl.Plot = waveformPlot;
            m_plotTimeNavigationControl.ViewModel = ActionBarViewModel.PlotTimeNavigationControlViewModel;
            ApplyModelToView();
            SubscribePlotModelEvents();
        }

        protected override void Dispose(bool disposing)
        {
            UnsubscribePlotModelEvents();
            base.Dispose(disposing);
        }

        private void ApplyModelToView()
        {
            this.BeginInvokeInMainThread(() =>
            {
                m_comboBoxBaselineMode.Visible = ActionBarViewModel.PlotModel.SupportsBaseline;
                m_comboBoxBaselineMode.SelectedIndexChanged -= OnComboBoxBaselineModeSelectedIndexChanged;
                m_comboBoxBaselineMode.SelectedItem = ActionBarViewModel.PlotModel.BaselineMode;
                m_comboBoxBaselineMode.SelectedIndexChanged += OnComboBoxBaselineModeSelectedIndexChanged;
            });
        }

        private void SubscribePlotModelEvents()
        {
            if (ActionBarViewModel?.PlotModel == null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.BaselineModeChanged += OnPlotModelChanged;
            ActionBarViewModel.PlotModel.SupportsBaselineChanged += OnPlotModelChanged;
            ActionBarViewModel.PlotModel.DisplayModeChanged += OnPlotModelChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelChanged;
        }

        private void UnsubscribePlotModelEvents()
        {
            if (ActionBarViewModel?.PlotModel == null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.BaselineModeChanged -= OnPlotModelChanged;
            ActionBarViewModel.PlotModel.SupportsBaselineChanged -= OnPlotModelChanged;
            ActionBarViewModel.PlotModel.DisplayModeChanged -= OnPlotModelChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelChanged;
        }

        private void OnPlotModelChanged(object sender, EventArgs e)
        {
            ApplyModelToView();
        }

        private void OnComboBoxBaselineModeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(m_comboBoxBaselineMode.SelectedItem is BaselineMode baselineMode))
            {
                return;
            }

            this.ExecuteTask(() => { ActionBarViewModel.SetBaselineMode(baselineMode); }, _logger, "Error setting baseline mode");
        }

        private void OnFlowLayoutWaveformPlotSizeChanged(object sender, EventArgs e)
        {
            Size = new Size(m_tableLayoutPanel.Width, m_flowLayoutWaveformPlot.Height);
        }

        private void InitializeComponent()
        {
            m_tableLayoutPanel = new TableLayoutPanel();
            m_flowLayoutWaveformPlot = new FlowLayoutPanel();
            m_layoutControl = new LayoutControl();
            m_comboBoxBaselineMode = new ComboBox();
            m_plotTimeNavigationControl = new PlotTimeNavigationControl();
            m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
            m_tableLayoutPanel.SuspendLayout();
            m_flowLayoutWaveformPlot.SuspendLayout();
            SuspendLayout();
            m_tableLayoutPanel.AutoSize = true;
            m_tableLayoutPanel.ColumnCount = 3;
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanel.Controls.Add(m_flowLayoutWaveformPlot, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_plotTimeNavigationControl, 1, 0);
            m_tableLayoutPanel.Controls.Add(m_plotLayoutNavigationControl, 2, 0);
            m_tableLayoutPanel.Dock = DockStyle.Fill;
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.RowCount = 1;
            m_tableLayoutPanel.RowStyles.Add(new RowStyle());
            m_tableLayoutPanel.Size = new Size(674, 20);
            m_flowLayoutWaveformPlot.AutoSize = true;
            m_flowLayoutWaveformPlot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_flowLayoutWaveformPlot.Controls.Add(m_layoutControl);
            m_flowLayoutWaveformPlot.Controls.Add(m_comboBoxBaselineMode);
            m_flowLayoutWaveformPlot.Dock = DockStyle.Top;
            m_flowLayoutWaveformPlot.Margin = new Padding(0);
            m_flowLayoutWaveformPlot.Name = "m_flowLayoutWaveformPlot";
            m_flowLayoutWaveformPlot.SizeChanged += OnFlowLayoutWaveformPlotSizeChanged;
            m_layoutControl.Anchor = AnchorStyles.Left;
            m_layoutControl.AutoSize = true;
            m_layoutControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_layoutControl.Margin = new Padding(3, 0, 3, 3);
            m_layoutControl.Name = "m_layoutControl";
            m_layoutControl.Size = new Size(160, 20);
            m_comboBoxBaselineMode.DropDownStyle = ComboBoxStyle.DropDownList;
            m_comboBoxBaselineMode.Items.AddRange(new object[] { BaselineMode.Off, BaselineMode.Overlaid, BaselineMode.Deviation });
            m_comboBoxBaselineMode.Format += (sender, e) => e.Value = e.ListItem is BaselineMode mode ? BaselineModeExtension.ToString(mode) : e.Value;
            m_comboBoxBaselineMode.Margin = new Padding(3, 0, 3, 3);
            m_comboBoxBaselineMode.Name = "m_comboBoxBaselineMode";
            m_comboBoxBaselineMode.Size = new Size(100, 20);
            m_plotTimeNavigationControl.AutoSize = true;
            m_plotTimeNavigationControl.Dock = DockStyle.Fill;
            m_plotTimeNavigationControl.Margin = new Padding(0);
            m_plotTimeNavigationControl.MaximumSize = new Size(0, 45);
            m_plotTimeNavigationControl.Name = "m_plotTimeNavigationControl";
            m_plotLayoutNavigationControl.Anchor = AnchorStyles.Right;
            m_plotLayoutNavigationControl.AutoSize = true;
            m_plotLayoutNavigationControl.Margin = new Padding(0);
            m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanel);
            Name = "WaveformPlotActionBar";
            Size = new Size(674, 20);
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            m_flowLayoutWaveformPlot.ResumeLayout(false);
            m_flowLayoutWaveformPlot.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
