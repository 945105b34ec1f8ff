/*
 * Hosts the action bar for a spectrogram plot: two axis dimension selectors, a layout matrix
 * control and a Projections toggle in a flow panel, with a layout navigation control at the right.
 * The constructor makes this bar the parent of the child controls. Initialize then passes them the
 * plot, copies the model's projection visibility into the toggle and subscribes to its change
 * event. Toggle clicks go to the view model, and model changes come back through ApplyModelToView.
 * Dispose drops the subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpectrogramPlotActionBar : XtraUserControl
    {
        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrogramPlotActionBar));

        public SpectrogramPlotActionBar()
        {
            InitializeComponent();
            m_dimensionTypeControlX.ParentControl = this;
            m_dimensionTypeControlZ.ParentControl = this;
            m_plotLayoutNavigationControl.ParentControl = this;
            m_layoutMatrixControl.ParentControl = this;
        }

        public SpectrogramPlotActionBarViewModel ActionBarViewModel { get; set; }

        public void Initialize(SpectrogramPlot spectrogramPlot, SpectrogramPlotActionBarViewModel spectrogramPlotActionBarViewModel)
        {
            ActionBarViewModel = spectrogramPlotActionBarViewModel;
            m_layoutMatrixControl.Plot = spectrogramPlot;
            m_dimensionTypeControlX.Plot = spectrogramPlot;
            m_dimensionTypeControlZ.Plot = spectrogramPlot;
            m_plotLayoutNavigationControl.Plot = spectrogramPlot;
            // The toggle is synced before subscribing, so the first sync comes from this call
            // rather than from an event.
            ApplyModelToView();
            SubscribePlotModelEvents();
        }

        protected override void Dispose(bool disposing)
        {
            // Runs even when Initialize never ran, which is why UnsubscribePlotModelEvents
            // tolerates a null view model.
            UnsubscribePlotModelEvents();
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ApplyModelToView()
        {
            // The handler is detached so that setting Checked from the model does not call
            // SetProjectionsVisible and echo the change back.
            m_checkButtonProjections.CheckedChanged -= OnCheckButtonProjectionsCheckedChanged;
            m_checkButtonProjections.Checked = ActionBarViewModel.PlotModel.ProjectionsVisible;
            m_checkButtonProjections.CheckedChanged += OnCheckButtonProjectionsCheckedChanged;
        }

        private void SubscribePlotModelEvents()
        {
            if (ActionBarViewModel.PlotModel == null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.ProjectionsVisibleChanged += OnPlotModelProjectionsVisibleChanged;
        }

        private void UnsubscribePlotModelEvents()
        {
            if (ActionBarViewModel?.PlotModel == null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.ProjectionsVisibleChanged -= OnPlotModelProjectionsVisibleChanged;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The toggle takes the selector's height so the flow row lines up.
            m_checkButtonProjections.Height = m_dimensionTypeControlX.Height;
        }

        private void OnCheckButtonProjectionsCheckedChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log(nameof(SpectrogramPlotActionBar), nameof(OnCheckButtonProjectionsCheckedChanged), m_checkButtonProjections.Checked);
            this.ExecuteTask(() =>
            {
                ActionBarViewModel.SetProjectionsVisible(m_checkButtonProjections.Checked);
            }, _logger, null, true, null);
        }

        private void OnPlotModelProjectionsVisibleChanged(SpectrogramPlotModel sender, EventArgs args)
        {
            ApplyModelToView();
        }

        private void OnFlowLayoutSpectrogramPlotSizeChanged(object sender, EventArgs e)
        {
            // The bar takes the size of the auto-sizing flow panel, growing or shrinking as its
            // child controls resize.
            Size = new Size(m_flowLayoutSpectrogramPlot.Width, m_flowLayoutSpectrogramPlot.Height);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            m_flowLayoutSpectrogramPlot = new System.Windows.Forms.FlowLayoutPanel();
            m_dimensionTypeControlZ = new DimensionTypeControl();
            m_dimensionTypeControlX = new DimensionTypeControl();
            m_layoutMatrixControl = new LayoutMatrixControl();
            m_checkButtonProjections = new ActionBarCheckButton();
            m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
            m_tableLayoutPanel.SuspendLayout();
            m_flowLayoutSpectrogramPlot.SuspendLayout();
            SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            m_tableLayoutPanel.AutoSize = true;
            m_tableLayoutPanel.ColumnCount = 2;
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.Controls.Add(m_flowLayoutSpectrogramPlot, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_plotLayoutNavigationControl, 1, 0);
            m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanel.Location = new Point(0, 0);
            m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.RowCount = 1;
            m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanel.Size = new Size(615, 20);
            m_tableLayoutPanel.TabIndex = 2;
            // 
            // m_flowLayoutSpectrogramPlot
            // 
            m_flowLayoutSpectrogramPlot.AutoSize = true;
            m_flowLayoutSpectrogramPlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_flowLayoutSpectrogramPlot.Controls.Add(m_dimensionTypeControlZ);
            m_flowLayoutSpectrogramPlot.Controls.Add(m_dimensionTypeControlX);
            m_flowLayoutSpectrogramPlot.Controls.Add(m_layoutMatrixControl);
            m_flowLayoutSpectrogramPlot.Controls.Add(m_checkButtonProjections);
            m_flowLayoutSpectrogramPlot.Dock = System.Windows.Forms.DockStyle.Top;
            m_flowLayoutSpectrogramPlot.Location = new Point(0, 0);
            m_flowLayoutSpectrogramPlot.Margin = new System.Windows.Forms.Padding(0);
            m_flowLayoutSpectrogramPlot.Name = "m_flowLayoutSpectrogramPlot";
            m_flowLayoutSpectrogramPlot.Size = new Size(508, 23);
            m_flowLayoutSpectrogramPlot.TabIndex = 3;
            m_flowLayoutSpectrogramPlot.SizeChanged += OnFlowLayoutSpectrogramPlotSizeChanged;
            // 
            // m_dimensionTypeControlZ
            // 
            m_dimensionTypeControlZ.AutoSize = true;
            m_dimensionTypeControlZ.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_dimensionTypeControlZ.AxisId = AxisId.CartesianZ;
            m_dimensionTypeControlZ.Location = new Point(3, 0);
            m_dimensionTypeControlZ.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_dimensionTypeControlZ.Name = "m_dimensionTypeControlZ";
            m_dimensionTypeControlZ.ParentControl = null;
            m_dimensionTypeControlZ.Plot = null;
            m_dimensionTypeControlZ.Size = new Size(100, 20);
            m_dimensionTypeControlZ.SubAreaComponentType = SubAreaComponentType.SpectrogramMain;
            m_dimensionTypeControlZ.TabIndex = 2;
            // 
            // m_dimensionTypeControlX
            // 
            m_dimensionTypeControlX.AutoSize = true;
            m_dimensionTypeControlX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_dimensionTypeControlX.AxisId = AxisId.CartesianX;
            m_dimensionTypeControlX.Location = new Point(109, 0);
            m_dimensionTypeControlX.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_dimensionTypeControlX.Name = "m_dimensionTypeControlX";
            m_dimensionTypeControlX.ParentControl = null;
            m_dimensionTypeControlX.Plot = null;
            m_dimensionTypeControlX.Size = new Size(100, 20);
            m_dimensionTypeControlX.SubAreaComponentType = SubAreaComponentType.SpectrogramMain;
            m_dimensionTypeControlX.TabIndex = 0;
            // 
            // m_layoutMatrixControl
            // 
            m_layoutMatrixControl.AutoSize = true;
            m_layoutMatrixControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_layoutMatrixControl.Location = new Point(215, 0);
            m_layoutMatrixControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_layoutMatrixControl.Name = "m_layoutMatrixControl";
            m_layoutMatrixControl.ParentControl = null;
            m_layoutMatrixControl.Plot = null;
            m_layoutMatrixControl.Size = new Size(53, 20);
            m_layoutMatrixControl.TabIndex = 3;
            // 
            // m_checkButtonProjections
            // 
            m_checkButtonProjections.AllowFocus = false;
            m_checkButtonProjections.Location = new Point(274, 0);
            m_checkButtonProjections.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_checkButtonProjections.Name = "m_checkButtonProjections";
            m_checkButtonProjections.Size = new Size(75, 20);
            m_checkButtonProjections.TabIndex = 7;
            m_checkButtonProjections.Text = "Projections";
            m_checkButtonProjections.CheckedChanged += OnCheckButtonProjectionsCheckedChanged;
            //
            // m_plotLayoutNavigationControl
            //
            m_plotLayoutNavigationControl.Anchor = System.Windows.Forms.AnchorStyles.Right;
            m_plotLayoutNavigationControl.AutoSize = true;
            m_plotLayoutNavigationControl.Location = new Point(508, 1);
            m_plotLayoutNavigationControl.Margin = new System.Windows.Forms.Padding(0);
            m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
            m_plotLayoutNavigationControl.ParentControl = null;
            m_plotLayoutNavigationControl.Plot = null;
            m_plotLayoutNavigationControl.Size = new Size(107, 20);
            m_plotLayoutNavigationControl.TabIndex = 6;
            // 
            // SpectrogramPlotActionBar
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanel);
            Name = "SpectrogramPlotActionBar";
            Size = new Size(615, 20);
            Load += OnLoad;
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            m_flowLayoutSpectrogramPlot.ResumeLayout(false);
            m_flowLayoutSpectrogramPlot.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        /// <summary>
        /// Disposed in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutSpectrogramPlot;
        private DimensionTypeControl m_dimensionTypeControlX;
        private DimensionTypeControl m_dimensionTypeControlZ;
        private LayoutMatrixControl m_layoutMatrixControl;
        private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
        private ActionBarCheckButton m_checkButtonProjections;
    }
}
