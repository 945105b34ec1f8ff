/*
 * Builds a WinForms action bar for a polar waveform plot: a one-row table holds a flow panel (with
 * the radial dimension-type control and the layout control), a time navigation control and a
 * layout navigation control. The constructor fixes the radial axis settings and tooltips.
 * Initialize must be called next: it hands the plot and view model to the child controls, sets the
 * grouping tooltip and subscribes to plot model events. Every subscribed event leads to
 * ApplyModelToView, and Dispose removes the same handlers. The flow panel's size drives the bar's
 * size, which in turn resizes the table through ChangeSizeOfContainer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using DevExpress.Utils;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// A <see cref="UserControl"/> that provides the action bar for polar waveform plots.
    /// </summary>   
    public class PolarWaveformPlotActionBar : CalculatedSizeActionBar
    {
        /// <summary>
        /// Null until Initialize runs. UnsubscribePlotModelEvents reads it with ?., so Dispose also
        /// works on a bar that was never initialized, whereas SubscribePlotModelEvents and
        /// ApplyModelToView dereference it directly.
        /// </summary>
        [CanBeNull]
        public PolarWaveformPlotActionBarViewModel ActionBarViewModel { get; set; }

        public PolarWaveformPlotActionBar()
        {
            InitializeComponent();
            // These assignments must follow InitializeComponent, which sets AxisId to CartesianX
            // and SubAreaComponentType to Main; placed before it, they would be overwritten by
            // those values.
            m_dimensionTypeControlRadial.AxisId = AxisId.PolarAmplitude;
            m_dimensionTypeControlRadial.SubAreaComponentType = SubAreaComponentType.PolarAmplitude;
            m_dimensionTypeControlRadial.ParentControl = this;
            m_layoutControl.ParentControl = this;
            m_plotLayoutNavigationControl.ParentControl = this;
            // The shared time navigation control gets tooltips that refer to the previous and next
            // waveform.
            m_plotTimeNavigationControl.PreviousDataToolTip = Resources.PlotTimeNavigationControl_DisplayPreviousWaveform;
            m_plotTimeNavigationControl.NextDataToolTip = Resources.PlotTimeNavigationControl_DisplayNextWaveform;
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        internal void Initialize([NotNull] [ValidatedNotNull] PolarWaveformPlot polarWaveformPlot, 
                                 [NotNull] [ValidatedNotNull] PolarWaveformPlotActionBarViewModel polarWaveformPlotActionBarViewModel)
        {
            ActionBarViewModel = polarWaveformPlotActionBarViewModel;
            m_layoutControl.Plot = polarWaveformPlot;
            m_dimensionTypeControlRadial.Plot = polarWaveformPlot;// As the radial dimension type must stay always the default, we only initialize the Radial component type control.
            m_plotLayoutNavigationControl.Plot = polarWaveformPlot;
            m_plotTimeNavigationControl.ViewModel = ActionBarViewModel.PlotTimeNavigationControlViewModel;
            m_plotTimeNavigationControl.ViewModel.InterpolateDataItems = true;
            // The tooltip is applied once before subscribing, so it matches the current model even
            // if no event ever fires; it needs ActionBarViewModel from the first assignment,
            // because the queued delegate reads it.
            ApplyModelToView();
            SubscribePlotModelEvents();
        }

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        /// <param name="disposing">
        /// True to release managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Runs for both values of disposing, so the plot model's events stop referencing this
            // bar's handlers either way.
            UnsubscribePlotModelEvents();
            if (disposing)
            {               
                components?.Dispose();               
            }
            base.Dispose(disposing);
        }

        private void ApplyModelToView()
        {
            // Queued through BeginInvokeInMainThread, so the tooltip is set on the main thread and
            // the model is read when the delegate runs, not when this method was called.
            this.BeginInvokeInMainThread(() =>
            {
                //If we are in overlaid mode and it's not possible to switch to grouping mode, we assign a tooltip to the Grouping button
                if ((ActionBarViewModel.PlotModel.DisplayMode != PlotDisplayMode.Overlaid) || ActionBarViewModel.PlotModel.CanGroupAll(out var groupingConflicts))
                {
                    // An empty tooltip is used whenever the mode is not Overlaid, or when
                    // CanGroupAll reports that grouping is possible.
                    m_layoutControl.GroupingComboBoxInfoToolTip = string.Empty;
                    return;
                }
                
                // Only the first reported conflict is shown; with three conflicts, the other two
                // do not appear in the tooltip.
                m_layoutControl.GroupingComboBoxInfoToolTip = groupingConflicts.First();
            });
        }

        private void SubscribePlotModelEvents()
        {
            // Without a plot model, no handlers are attached.
            if (ActionBarViewModel.PlotModel == null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.DisplayModeChanged += OnPlotModelDisplayModeChanged;
            // A change in analysis parameter support reuses the display-mode handler, since both
            // only reapply the tooltip.
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelDisplayModeChanged;
            // The three overlaid axis-system variants (grouped by physical quantity, one per
            // curve, single) share one handler for additions, one for removals and one for
            // removing all.
            ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
            ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
            ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
            ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.AllOverlaidSingleAxisSystemElementsRemoved += OnPlotModelAllOverlaidAxisSystemElementsRemoved;
        }

        /// <summary>
        /// Must mirror SubscribePlotModelEvents event for event; a handler added there but not
        /// removed here stays attached after Dispose.
        /// </summary>
        private void UnsubscribePlotModelEvents()
        {
            if (ActionBarViewModel?.PlotModel == null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.DisplayModeChanged -= OnPlotModelDisplayModeChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelDisplayModeChanged;
            ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
            ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
            ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
            ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
            ActionBarViewModel.PlotModel.AllOverlaidSingleAxisSystemElementsRemoved -= OnPlotModelAllOverlaidAxisSystemElementsRemoved;
        }

        /// <summary>
        /// Passes this bar and the table to the inherited ChangeSizeOfContainer each time the bar's
        /// size changes.
        /// </summary>
        private void OnPolarWaveformPlotActionBarSizeChanged(object sender, EventArgs e)
        {
            ChangeSizeOfContainer(this, m_tableLayoutPanel);
        }

        private void OnPlotModelDisplayModeChanged(object sender, EventArgs eventArgs)
        {
            ApplyModelToView();
        }

        private void OnPlotModelOverlaidAxisSystemElementsRemoved(object sender, AxisSystemElementsRemovedEventArgs axisSystemElementsRemovedEventArgs)
        {
            ApplyModelToView();
        }

        private void OnPlotModelOverlaidAxisSystemElementsAdded(object sender, AxisSystemElementsAddedEventArgs axisSystemElementsAddedEventArgs)
        {
            ApplyModelToView();
        }

        private void OnPlotModelAllOverlaidAxisSystemElementsRemoved(object sender, EventArgs e)
        {
            ApplyModelToView();
        }

        private void OnFlowLayoutPolarWaveformPlotSizeChanged(object sender, EventArgs e)
        {
            // As the radial and layout controls auto-size, the flow panel grows or shrinks and the
            // bar copies its size; that size change then raises
            // OnPolarWaveformPlotActionBarSizeChanged.
            Size = new Size(m_flowLayoutPolarWaveformPlot.Width, m_flowLayoutPolarWaveformPlot.Height);
        }

        /// <summary>
        /// Places the flow panel in column 0, time navigation in column 1 and layout navigation in
        /// column 2 of the single row. Layout stays suspended while the children are configured and
        /// is resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanel = new TableLayoutPanel();
            m_flowLayoutPolarWaveformPlot = new FlowLayoutPanel();
            m_dimensionTypeControlRadial = new DimensionTypeControl();
            m_layoutControl = new LayoutControl();
            m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
            m_plotTimeNavigationControl = new PlotTimeNavigationControl();
            m_tableLayoutPanel.SuspendLayout();
            m_flowLayoutPolarWaveformPlot.SuspendLayout();
            SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            m_tableLayoutPanel.AutoSize = true;
            m_tableLayoutPanel.ColumnCount = 3;
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.Controls.Add(m_flowLayoutPolarWaveformPlot, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_plotLayoutNavigationControl, 2, 0);
            m_tableLayoutPanel.Controls.Add(m_plotTimeNavigationControl, 1, 0);
            m_tableLayoutPanel.Dock = DockStyle.Fill;
            m_tableLayoutPanel.Location = new Point(0, 0);
            m_tableLayoutPanel.Margin = new Padding(0);
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.RowCount = 1;
            m_tableLayoutPanel.RowStyles.Add(new RowStyle());
            m_tableLayoutPanel.Size = new Size(701, 20);
            m_tableLayoutPanel.TabIndex = 3;
            // 
            // m_flowLayoutPolarWaveformPlot
            // 
            m_flowLayoutPolarWaveformPlot.AutoSize = true;
            m_flowLayoutPolarWaveformPlot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_flowLayoutPolarWaveformPlot.Controls.Add(m_dimensionTypeControlRadial);
            m_flowLayoutPolarWaveformPlot.Controls.Add(m_layoutControl);
            m_flowLayoutPolarWaveformPlot.Dock = DockStyle.Top;
            m_flowLayoutPolarWaveformPlot.Location = new Point(0, 0);
            m_flowLayoutPolarWaveformPlot.Margin = new Padding(0);
            m_flowLayoutPolarWaveformPlot.Name = "m_flowLayoutPolarWaveformPlot";
            m_flowLayoutPolarWaveformPlot.Size = new Size(297, 23);
            m_flowLayoutPolarWaveformPlot.TabIndex = 3;
            m_flowLayoutPolarWaveformPlot.SizeChanged += OnFlowLayoutPolarWaveformPlotSizeChanged;
            // 
            // m_dimensionTypeControlRadial
            // 
            m_dimensionTypeControlRadial.Anchor = AnchorStyles.Left;
            m_dimensionTypeControlRadial.AutoSize = true;
            m_dimensionTypeControlRadial.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_dimensionTypeControlRadial.AxisId = AxisId.CartesianX;
            m_dimensionTypeControlRadial.Location = new Point(3, 0);
            m_dimensionTypeControlRadial.Margin = new Padding(3, 0, 3, 3);
            m_dimensionTypeControlRadial.Name = "m_dimensionTypeControlRadial";
            m_dimensionTypeControlRadial.ParentControl = null;
            m_dimensionTypeControlRadial.Plot = null;
            m_dimensionTypeControlRadial.Size = new Size(100, 20);
            m_dimensionTypeControlRadial.SubAreaComponentType = SubAreaComponentType.Main;
            m_dimensionTypeControlRadial.TabIndex = 0;
            // 
            // m_layoutControl
            // 
            m_layoutControl.Anchor = AnchorStyles.Left;
            m_layoutControl.AutoSize = true;
            m_layoutControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_layoutControl.GroupingComboBoxInfoToolTip = "";
            m_layoutControl.Location = new Point(109, 0);
            m_layoutControl.Margin = new Padding(3, 0, 3, 3);
            m_layoutControl.Name = "m_layoutControl";
            m_layoutControl.ParentControl = null;
            m_layoutControl.Plot = null;
            m_layoutControl.Size = new Size(160, 20);
            m_layoutControl.TabIndex = 2;
            // 
            // m_plotLayoutNavigationControl
            // 
            m_plotLayoutNavigationControl.Anchor = AnchorStyles.Right;
            m_plotLayoutNavigationControl.AutoSize = true;
            m_plotLayoutNavigationControl.Location = new Point(594, 1);
            m_plotLayoutNavigationControl.Margin = new Padding(0);
            m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
            m_plotLayoutNavigationControl.ParentControl = null;
            m_plotLayoutNavigationControl.Plot = null;
            m_plotLayoutNavigationControl.Size = new Size(107, 20);
            m_plotLayoutNavigationControl.TabIndex = 6;
            // 
            // m_plotTimeNavigationControl
            // 
            m_plotTimeNavigationControl.AutoSize = true;
            m_plotTimeNavigationControl.Dock = DockStyle.Fill;
            m_plotTimeNavigationControl.Location = new Point(297, 0);
            m_plotTimeNavigationControl.Margin = new Padding(0);
            m_plotTimeNavigationControl.MaximumSize = new Size(0, 45);
            m_plotTimeNavigationControl.Name = "m_plotTimeNavigationControl";
            m_plotTimeNavigationControl.Size = new Size(297, 23);
            m_plotTimeNavigationControl.TabIndex = 9;
            m_plotTimeNavigationControl.ViewModel = null;
            // 
            // PolarWaveformPlotActionBar
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanel);
            Name = "PolarWaveformPlotActionBar";
            Size = new Size(701, 20);
            SizeChanged += OnPolarWaveformPlotActionBarSizeChanged;
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            m_flowLayoutPolarWaveformPlot.ResumeLayout(false);
            m_flowLayoutPolarWaveformPlot.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Disposed with ?. in Dispose, so a null container is tolerated.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its AxisId and SubAreaComponentType are replaced in the constructor with the polar
        /// amplitude values.
        /// </summary>
        private DimensionTypeControl m_dimensionTypeControlRadial;
        private LayoutControl m_layoutControl;
        private TableLayoutPanel m_tableLayoutPanel;
        private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
        private PlotTimeNavigationControl m_plotTimeNavigationControl;
        private FlowLayoutPanel m_flowLayoutPolarWaveformPlot;
    }
}
