/*
 * Builds and maintains a vertical LightningChart Y axis for the machine axis of a trend chart. Its
 * range runs from 0 to the chart's MachineAxisLinesCount. Initialize creates and configures the
 * axis through InvokeIfRequired, adds it to the view and, on a segmented chart, to a segment. It
 * then subscribes to the chart's VisibleChanged event and notifies the chart adapter. Each later
 * visibility change recomputes the range. Dispose undoes these steps in reverse order and logs any
 * exception instead of rethrowing it.
 */
using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningMachineAxisAdapter : LightningAxisXyAdapter
    {
        private const double AXIS_THICKNESS = 1.0;
        /// <summary>
        /// Created in InitializeInUiThread and null until then, so LightningAxisXy returns null
        /// before Initialize has run.
        /// </summary>
        private AxisY _lightningYAxis;
        private readonly ChartValueAxis _chartValueAxis;
        
        /// <summary>
        /// The constructor's chart, narrowed to TrendChart. Its MachineAxisLinesCount sets the axis
        /// range, and its VisibleChanged event triggers recalculation.
        /// </summary>
        private readonly TrendChart _chart;

        /// <inheritdoc/>
        public override AxisXYBase LightningAxisXy
        {
            get { return _lightningYAxis; }
        }

        /// <inheritdoc/>
        public override Axis Axis
        {
            get { return _chartValueAxis.Axis; }
        }

        /// <inheritdoc/>
        public override LantariaAxisOrientation Orientation => LantariaAxisOrientation.Vertical;
        
        /// <summary>
        /// Initializes a new instance of type <see cref="LightningMachineAxisAdapter" />.
        /// </summary>
        /// <param name="chartValueAxis">Chart value axis object.</param>
        /// <param name="chart">Chart object.</param>
        public LightningMachineAxisAdapter(ChartValueAxis chartValueAxis, Chart chart)
            : base(chartValueAxis, chart.ChartAdapter.GetLightningChart())
        {
            // The base constructor has already run with the chart's Lightning chart. Any chart
            // that is not a TrendChart is rejected here, because the range depends on
            // MachineAxisLinesCount.
            _chart = chart as TrendChart ?? throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.LightningMachineAxisAdapter_LightningChart_NotSupported);
            _chartValueAxis = chartValueAxis;

        }

        /// <inheritdoc/>
        public override void Initialize()
        {
            // The axis is built and added to the view before the visibility handler is attached
            // and before the chart adapter is notified, so both see a fully configured axis.
            InvokeIfRequired(InitializeInUiThread);


            _chart.VisibleChanged += OnChartVisibleChanged;

            ChartAdapter.HandleAxisAdapterInitialized(this);
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            try
            {
                // Teardown reverses Initialize. The adapter is notified while the axis still
                // exists, then the handler is detached, then the axis is removed from the view.
                ChartAdapter.HandleBeforeAxisAdapterDisposed(this);
                _chart.VisibleChanged -= OnChartVisibleChanged;
                InvokeIfRequired(DisposeInUiThread);
                base.Dispose();
            }
            catch (Exception exception)
            {
                // An exception stops the sequence at the failing step, so later steps such as
                // base.Dispose are skipped. The exception is only logged and never reaches the
                // caller.
                _logger.Error(exception);
            }
        }

        /// <inheritdoc />
        protected override void UpdateAxisTitle()
        {
            // No title for machine axis
        }

        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.LightningMachineAxisAdapter_Class);
        private void InitializeInUiThread()
        {
            // BeginUpdate is paired with EndUpdate in finally, so the update is closed even if
            // configuring the axis throws.
            BeginUpdate();

            try
            {
                _lightningYAxis = new AxisY(LightningChart.ViewXY);
                _lightningYAxis.ValueType = AxisValueType.Number;
                _lightningYAxis.AllowScaling = false;
                _lightningYAxis.AllowScrolling = false;
                _lightningYAxis.MajorGrid.Color = LigthningChartSettings.Default.GlobalGridColor;
                _lightningYAxis.MajorGrid.Pattern = LigthningChartSettings.Default.GlobalGridLinePattern;
                _lightningYAxis.MajorGrid.Visible = true;
                _lightningYAxis.AxisThickness = AXIS_THICKNESS;
                _lightningYAxis.Title.Highlight = Highlight.Off;
                _lightningYAxis.Title.Visible = false;
                _lightningYAxis.Title.AllowDragging = false;
                _lightningYAxis.AxisColor = LigthningChartSettings.Default.GlobalAxisColor;
                _lightningYAxis.LabelsColor = _chartValueAxis.Style.LabelColor;
                _lightningYAxis.Units.Text = string.Empty;
                _lightningYAxis.Units.Color = LigthningChartSettings.Default.GlobalAxisColor;
                _lightningYAxis.Units.Font = LightningChartHelper.GetDefaultFont();
                _lightningYAxis.Units.AllowDragging = false;
                _lightningYAxis.Units.Visible = false;
                _lightningYAxis.MajorDivTickStyle.Alignment = Alignment.Far;
                _lightningYAxis.MajorDivTickStyle.Color = LigthningChartSettings.Default.GlobalAxisColor;
                _lightningYAxis.MajorDivTickStyle.Visible = true;
                _lightningYAxis.MinorDivTickStyle.Visible = false;
                _lightningYAxis.LabelsFont = new System.Drawing.Font(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.LightningMachineAxisAdapter_Font, 7f);
                // Reversed flips the axis direction. Minimum and Maximum start at 0 and receive
                // real values from UpdateAxisRange at the end of this method.
                _lightningYAxis.Reversed = true;
                _lightningYAxis.Maximum = 0;
                _lightningYAxis.Minimum = 0;
                _lightningYAxis.RangeRevertMinimum = 0;
                _lightningYAxis.CustomTicksEnabled = true;
                _lightningYAxis.AutoFormatLabels = false;
                _lightningYAxis.AllowAutoYFit = true;
                _lightningYAxis.AutoDivSpacing = false;
                _lightningYAxis.ZoomingEnabled = false;
                _lightningYAxis.PanningEnabled = false;

                // A negative position index keeps the axis out of every segment. A non-negative
                // index on a segmented chart requires the Cartesian 2D adapter, and any other
                // adapter type throws.
                int positionIndex = _chartValueAxis.ChartPositionIndex;
                if (ChartAxis.Chart.IsSegmented && positionIndex >= 0)
                {
                    if(ChartAxis.Chart.ChartAdapter is not LightningCartesian2DChartAdapter lightningAdapter)
                        throw new NotSupportedException($"{(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.LightningMachineAxisAdapter_NotSupportedMultiAxisSegments)}{typeof(LightningCartesian2DChartAdapter)}");

                    lightningAdapter.AddAxisToSegments(_lightningYAxis, positionIndex);
                }

                LightningChart.ViewXY.YAxes.Add(_lightningYAxis);

                // Runs after the axis is in the view. For example, with MachineAxisLinesCount of 4
                // the axis spans 0 to 4.
                UpdateAxisRange();
            }
            finally 
            {
                EndUpdate();
            }
        }

        private void DisposeInUiThread()
        {
            BeginUpdate();
            try
            {
                LightningChart.ViewXY.YAxes.Remove(_lightningYAxis);

                // Unlike initialization, this check ignores the position index. With a
                // non-Cartesian adapter the method returns early, and the finally block still
                // calls EndUpdate.
                if (ChartAxis.Chart.IsSegmented)
                {
                    if(ChartAxis.Chart.ChartAdapter is not LightningCartesian2DChartAdapter lightningAdapter)
                        return;

                    lightningAdapter.RemoveAxisFromSegments(_lightningYAxis);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private void UpdateAxisRange()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    // The upper bound is read on every call, so a changed MachineAxisLinesCount
                    // appears the next time this runs.
                    _lightningYAxis.SetRange(0, _chart.MachineAxisLinesCount);
                }
                finally
                { 
                    EndUpdate();
                }
               
            });
        }
        

        /// <summary>
        /// Within this class, a visibility change is the only trigger that recomputes the range
        /// after initialization.
        /// </summary>
        private void OnChartVisibleChanged(object sender, EventArgs e)
        {
            UpdateAxisRange();
        }
    }
}
