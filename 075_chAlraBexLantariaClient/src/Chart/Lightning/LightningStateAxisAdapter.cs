/*
 * Builds and maintains a vertical LightningChart Y axis that shows the values of a state axis as
 * labelled custom ticks. Initialize creates the axis through InvokeIfRequired and adds it to the
 * view, and on a segmented chart also to a segment. It then rebuilds the ticks from the state
 * values and applies style, title and display range. After that it notifies the chart adapter and
 * subscribes to the state axis events. Dimension changes refresh the title and ticks, and range
 * changes reapply the range. Dispose detaches the events first, then notifies the adapter and
 * removes the axis, logging any exception.
 */
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningStateAxisAdapter : LightningAxisXyAdapter
    {
        private const double AXIS_THICKNESS = 1.0;
        /// <summary>
        /// Created in InitializeInUiThread; every update method below assumes it already exists.
        /// </summary>
        private AxisY _lightningYAxis;
        private readonly ChartStateAxis _chartStateAxis;

        /// <inheritdoc/>
        public override AxisXYBase LightningAxisXy
        {
            get { return _lightningYAxis; }
        }

        /// <inheritdoc/>
        public override Axis Axis
        {
            get { return _chartStateAxis.Axis; }
        }

        /// <summary>
        /// Source of the state values used for ticks and of the dimension and range events this
        /// adapter subscribes to.
        /// </summary>
        public StateAxis StateAxis => _chartStateAxis.StateAxis;

        /// <inheritdoc/>
        public override LantariaAxisOrientation Orientation => LantariaAxisOrientation.Vertical;
        
        /// <summary>
        /// Initializes a new instance of type <see cref="LightningStateAxisAdapter" />.
        /// </summary>
        /// <param name="chartStateAxis">Chart stat axis object.</param>
        /// <param name="chart">Chart object.</param>
        public LightningStateAxisAdapter(ChartStateAxis chartStateAxis, Chart chart)
            : base(chartStateAxis, chart.ChartAdapter.GetLightningChart())
        {
            _chartStateAxis = chartStateAxis;
        }

        /// <inheritdoc/>
        public override void Initialize()
        {
            // Events are registered last, so no handler runs against an axis that has not yet been
            // created.
            InvokeIfRequired(InitializeInUiThread);

            ChartAdapter.HandleAxisAdapterInitialized(this);

            RegisterAxisEvents();
        }

        /// <inheritdoc />
        protected override void UpdateAxisTitle()
        {
            // GetTitle is called on the current thread, and only the assignment to the axis goes
            // through InvokeIfRequired.
            string title = _chartStateAxis.GetTitle();
            InvokeIfRequired(() =>
            {
                BeginUpdate();
                try
                {
                    _lightningYAxis.Title.Text = title;
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            try
            {
                // Events are detached first, so a dimension or range change cannot reach the axis
                // while it is being removed.
                UnregisterAxisEvents();
                ChartAdapter.HandleBeforeAxisAdapterDisposed(this);
                InvokeIfRequired(DisposeInUiThread);
                base.Dispose();
            }
            catch (Exception exception)
            {
                // An exception skips the remaining steps, including base.Dispose, and is only
                // logged.
                _logger.Error(exception);
            }
        }

        
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.LightningStateAxisAdapter_Class);
        private void InitializeInUiThread()
        {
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
                // Unlike the machine axis, this axis keeps its title, which is centered;
                // ApplyStyle and UpdateAxisTitle fill in its font and text.
                _lightningYAxis.Title.HorizontalAlign = YAxisTitleAlignmentHorizontal.Center;
                _lightningYAxis.Title.AllowDragging = false;
                _lightningYAxis.AxisColor = LigthningChartSettings.Default.GlobalAxisColor;
                _lightningYAxis.LabelsColor = _chartStateAxis.Style.LabelColor;
                _lightningYAxis.Units.Text = string.Empty;
                _lightningYAxis.Units.Color = LigthningChartSettings.Default.GlobalAxisColor;
                _lightningYAxis.Units.Font = LightningChartHelper.GetDefaultFont(); 
                _lightningYAxis.Units.AllowDragging = false;
                _lightningYAxis.Units.Visible = false;
                _lightningYAxis.MajorDivTickStyle.Alignment = Alignment.Near;
                _lightningYAxis.MajorDivTickStyle.Color = LigthningChartSettings.Default.GlobalAxisColor;
                _lightningYAxis.MajorDivTickStyle.Visible = true;
                _lightningYAxis.MinorDivTickStyle.Visible = false;
                _lightningYAxis.LabelsFont = LightningChartHelper.GetDefaultFont();
                _lightningYAxis.CustomTicksEnabled = true;
                _lightningYAxis.AutoFormatLabels = false;
                _lightningYAxis.AllowAutoYFit = true;
                _lightningYAxis.AutoDivSpacing = false;
                _lightningYAxis.ZoomingEnabled = false;
                _lightningYAxis.PanningEnabled = false;
                
                int positionIndex = _chartStateAxis.ChartPositionIndex;
                // A negative position index keeps the axis out of every segment. A non-negative
                // index on a segmented chart requires the Cartesian 2D adapter, and any other
                // adapter type throws.
                if (ChartAxis.Chart.IsSegmented && positionIndex >= 0)
                {
                    if(ChartAxis.Chart.ChartAdapter is not LightningCartesian2DChartAdapter lightningAdapter)
                        throw new NotSupportedException($"{(global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.LightningStateAxisAdapter_NotSupportedMultiAxisSegments)}{typeof(LightningCartesian2DChartAdapter)}");

                    lightningAdapter.AddAxisToSegments(_lightningYAxis, positionIndex);
                }

                LightningChart.ViewXY.YAxes.Add(_lightningYAxis);

                // Runs ticks, then style (which also sets the title), then range. All three run
                // inside the update opened above, and each opens its own nested update.
                UpdateCustomTicks();
                ApplyStyle();
                ApplyRange();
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

                // Uses the same condition as adding to segments, so an axis with a negative index
                // is only removed from the view's Y axes.
                if (ChartAxis.Chart.IsSegmented && _chartStateAxis.ChartPositionIndex >= 0)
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

        private void UpdateCustomTicks()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    // Clearing first stops repeated calls from duplicating ticks each time a
                    // dimension is added or removed.
                    _lightningYAxis.CustomTicks.Clear();
                    foreach (ILantariaStateValue stateValue in StateAxis.StateValues)
                    {
                        // One grid-style tick per state value, placed at its numeric value and
                        // labelled with its Name. For example, a value whose GetNumericValue
                        // returns 2 yields a tick at 2.
                        _lightningYAxis.CustomTicks.Add(
                            new CustomAxisTick(
                                _lightningYAxis, 
                                stateValue.GetNumericValue(), 
                                stateValue.Name, 
                                10,
                                true, 
                                LigthningChartSettings.Default.GlobalGridColor, 
                                CustomTickStyle.Grid));
                    }

                    // Called once, after the whole list has been rebuilt, rather than once per
                    // added tick.
                    _lightningYAxis.InvalidateCustomTicks();
                }
                finally
                {
                    EndUpdate();
                }

            });
        }

        private void ApplyStyle()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    // An axis with a negative position index stays in the view's Y axes but is
                    // hidden.
                    _lightningYAxis.Visible = _chartStateAxis.ChartPositionIndex >= 0;

                    _lightningYAxis.Title.Font = LightningChartHelper.GetDefaultFont();
                    _lightningYAxis.Title.Shadow.Style = TextShadowStyle.Off;
                    _lightningYAxis.Title.Color = Color.Black;
                    _lightningYAxis.LabelsColor = _chartStateAxis.Style.LabelColor;
                }
                finally
                {
                    EndUpdate();
                }
            });

            // Runs after the style block has closed, and UpdateAxisTitle opens its own update.
            UpdateAxisTitle();
        }
        
        private void ApplyRange()
        {
            // The range is computed before the UI invocation. The same bounds also become the
            // revert range, so reverting returns the axis to this span.
            var range = AxisScaleHelper.GetStateAxisDisplayRange(_chartStateAxis.StateAxis);

            InvokeIfRequired(() =>
            {
                // Uses the Immediate update pair, unlike the other update methods in this class.
                ImmediateBeginUpdate();

                try
                {
                    LightningAxisXy.SetRange(range.Min, range.Max);
                    LightningAxisXy.RangeRevertMinimum = range.Min;
                    LightningAxisXy.RangeRevertMaximum = range.Max;
                    LightningAxisXy.RangeRevertEnabled = true;
                }
                finally
                {
                    ImmediateEndUpdate();
                }
            });
        }

        private void RegisterAxisEvents()
        {
            // With no state axis, nothing is attached, and title, ticks and range are set only
            // during initialization.
            if (StateAxis != null)
            {
                StateAxis.DimensionAdded += OnAxisDimensionAdded;
                StateAxis.DimensionRemoved += OnAxisDimensionRemoved;
                StateAxis.RangeChanged += OnAxisRangeChanged;
            }
        }

        private void UnregisterAxisEvents()
        {
            if (StateAxis != null)
            {
                StateAxis.DimensionAdded -= OnAxisDimensionAdded;
                StateAxis.DimensionRemoved -= OnAxisDimensionRemoved;
                StateAxis.RangeChanged -= OnAxisRangeChanged;
            }
        }

        /// <summary>
        /// Both dimension handlers do the same work: the title is recomputed through GetTitle and
        /// the ticks are rebuilt from StateValues.
        /// </summary>
        private void OnAxisDimensionAdded(Axis sender, ch.AlraBex.Lantaria.EventArgs<IDimension> args)
        {
            UpdateAxisTitle();
            UpdateCustomTicks();
        }

        private void OnAxisDimensionRemoved(Axis sender, ch.AlraBex.Lantaria.EventArgs<IDimension> args)
        {
            UpdateAxisTitle();
            UpdateCustomTicks();
        }

        /// <summary>
        /// A range change only reapplies the display range and revert range; ticks and title stay
        /// unchanged.
        /// </summary>
        private void OnAxisRangeChanged(object sender, EventArgs eventArgs)
        {
            ApplyRange();
        }
    }
}
