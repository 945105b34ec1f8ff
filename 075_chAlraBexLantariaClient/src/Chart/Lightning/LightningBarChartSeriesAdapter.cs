/*
 * Mirrors a single-value bar series from the client's chart model onto a LightningChart bar
 * series, with one vertical line collection per fixed-limit alarm region drawn just beside the
 * bar. The constructor hooks model, chart-adapter, chart-control, value-axis and render events and
 * builds the Lightning series through InvokeInChartControlWithBeginEndUpdate. Later changes to
 * value, style, selection, visibility, bar thickness or axis range reach the Lightning objects
 * through those handlers, with y values clamped to the value axis. Mouse handling raises
 * MouseEnter/MouseLeave and toggles selection, and the tooltip-provider members feed an
 * AlarmLimitsToolTip. Dispose unhooks every event before removing the Lightning objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningBarChartSeriesAdapter : LightningChartSeriesAdapter, IBarChartSeriesAdapter, IAlarmLimitsTooltipProvider
    {
        #region Constants

        /// <summary>
        /// Horizontal shift of every alarm segment relative to the stored x value; with a bar at x
        /// = 2 the segment is drawn at x = 1.7.
        /// </summary>
        const float ALARM_BAR_XOFFSET = -0.3f;

        #endregion

        #region Fields

        readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningBarChartSeriesAdapter));
        /// <summary>
        /// Value axis of the series' single data dimension; its Range both clamps bar values in
        /// GetValue and clips alarm segments in InitializeAlarmRange.
        /// </summary>
        readonly ch.AlraBex.Lantaria.Client.AxisSystem.ValueAxis m_yAxis;
        readonly BarChartSeries m_barChartSeries;

        /// <summary>
        /// Chart axis wrapping m_yAxis; stays null when the bar chart has no matching axis, and
        /// then the Lightning series is never created and the render hook is not registered.
        /// </summary>
        ChartValueAxis m_yChartAxis;
        Arction.WinForms.Charting.SeriesXY.BarSeries m_lightningBarSeries;
        /// <summary>
        /// Last x and y passed in; kept so alarm segments can be placed at the bar's x and so an
        /// axis range change can re-clamp y without a new value.
        /// </summary>
        float m_xValue;
        float m_yValue;
        bool m_alarmStateVisible;
        /// <summary>
        /// Hover state, so MouseEnter and MouseLeave fire once per transition rather than on every
        /// mouse move.
        /// </summary>
        bool m_isMouseOverSeries;
        AlarmLimitsToolTip m_alarmLimitsToolTip;
        /// <summary>
        /// Regions from the last InitializeAlarmRange call, handed to the tooltip through the
        /// provider interface.
        /// </summary>
        IEnumerable<ch.AlraBex.Lantaria.Client.AxisSystem.FixedLimitAlarmRegionInfo> m_alarmRegionInfos;
        /// <summary>
        /// Alarm line collections owned by this adapter; each is removed from the view when alarm
        /// ranges are rebuilt and on Dispose.
        /// </summary>
        readonly List<Arction.WinForms.Charting.SeriesXY.LineCollection> m_lightningAlarmRanges;

        #endregion

        #region Constructors

        /// <summary>
        /// The order of setup matters: InitializeLightningSeries assigns m_yChartAxis, which
        /// RegisterLightningChartEvents checks, and m_yAxis must be set before RegisterYAxisEvents
        /// subscribes to it.
        /// </summary>
        public LightningBarChartSeriesAdapter(BarChartSeries barChartSeries, ChartControl chartControl) : base(chartControl)
        {
            if (barChartSeries == null)
                throw new ArgumentNullException(nameof(barChartSeries));

            m_barChartSeries = barChartSeries;
            m_yAxis = m_barChartSeries.SingleDataDimension.ValueAxis;
            m_lightningAlarmRanges = new List<Arction.WinForms.Charting.SeriesXY.LineCollection>();

            RegisterBarChartSeriesEvents();
            RegisterChartAdapterEvents();
            InitializeLightningSeries();
            RegisterChartControlEvents();
            RegisterYAxisEvents();
            RegisterLightningChartEvents();
        }

        #endregion

        #region Events

        public event ch.AlraBex.Lantaria.EventHandler<IBarChartSeriesAdapter, EventArgs> MouseEnter;
        public event ch.AlraBex.Lantaria.EventHandler<IBarChartSeriesAdapter, EventArgs> MouseLeave;

        #endregion

        #region Properties

        protected override ChartSeries ChartSeries => m_barChartSeries;

        IEnumerable<ch.AlraBex.Lantaria.Client.AxisSystem.FixedLimitAlarmRegionInfo> IAlarmLimitsTooltipProvider.FixedLimitAlarmRegions => m_alarmRegionInfos;

        ch.AlraBex.Lantaria.Client.AxisSystem.ValueMode IAlarmLimitsTooltipProvider.ValueMode => m_barChartSeries.SingleDataDimension.ValueMode;

        ch.AlraBex.Lantaria.Unit IAlarmLimitsTooltipProvider.Unit => m_barChartSeries.SingleDataDimension.Unit;

        ch.AlraBex.Lantaria.RectifierFamily IAlarmLimitsTooltipProvider.RectifierFamily => m_barChartSeries.SingleDataDimension.Rectifier?.Family;

        /// <summary>
        /// Range the tooltip uses: the data dimension's display range in engineering units, a fixed
        /// 0 to 100 in Fsd mode, and NotSupportedException for any other mode.
        /// </summary>
        global::ch.AlraBex.Lantaria.Common.Configuration.Range.IReadOnlyFloatRange IAlarmLimitsTooltipProvider.FullDisplayRange
        {
            get
            {
                var dataDimension = m_barChartSeries.SingleDataDimension;
                switch (dataDimension.ValueMode)
                {
                    case ch.AlraBex.Lantaria.Client.AxisSystem.ValueMode.EngineeringUnits:
                        return dataDimension.FullDisplayRange;
                    case ch.AlraBex.Lantaria.Client.AxisSystem.ValueMode.Fsd:
                        return new global::ch.AlraBex.Lantaria.Common.Configuration.Range.FloatRange(0.0f, 100.0f);
                    default:
                        throw new NotSupportedException($"Value mode {dataDimension.ValueMode} is not supported.");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores both values, but only a non-negative x appends a bar point; y is clamped by
        /// GetValue and a null label becomes an empty string. Each call appends a new value, and
        /// SetYValue and OnYAxisRangeChanged act only while the series holds exactly one value.
        /// </summary>
        public void SetValuePair(float xValue, float yValue, string labelText = null)
        {
            m_xValue = xValue;
            m_yValue = yValue;
            if (m_xValue >= 0)
                InvokeInChartControlWithBeginEndUpdate(() =>
                {
                    m_lightningBarSeries.AddValue(m_xValue, GetValue(m_yValue), labelText ?? string.Empty, false);
                    if (!string.IsNullOrEmpty(labelText))
                        UpdateLabelPosition();
                });
        }

        public void SetXValue(float xValue)
        {
            m_xValue = xValue;

            // The cast truncates toward zero, so x = 2.7 puts the bar at 2, while alarm segments
            // use the unrounded 2.7 plus the offset, giving 2.4.
            var pointIndex = (int)m_xValue;
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Moves the first bar value, then moves both ends of each alarm segment so the
                // segments stay vertical next to the bar.
                m_lightningBarSeries.Values[0].Location = pointIndex;
                foreach (var lightningAlarmRange in m_lightningAlarmRanges)
                {
                    lightningAlarmRange.Lines[0].AX = m_xValue + ALARM_BAR_XOFFSET;
                    lightningAlarmRange.Lines[0].BX = m_xValue + ALARM_BAR_XOFFSET;
                    lightningAlarmRange.InvalidateData();
                }
            });
        }

        public void SetYValue(float yValue, string labelText = null)
        {
            m_yValue = yValue;

            // With zero or several values the new y is stored but not drawn; OnYAxisRangeChanged
            // applies the same check.
            if (m_lightningBarSeries.ValuesCount != 1)
                return;

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Keeps the current location and replaces only the clamped value and the label
                // text.
                m_lightningBarSeries.SetValue(0, m_lightningBarSeries.Values[0].Location, GetValue(m_yValue), labelText ?? string.Empty, false);
                if (!string.IsNullOrEmpty(labelText))
                    UpdateLabelPosition();
            });
        }

        /// <summary>
        /// Rebuilds the alarm segments from scratch: the previous collections are detached from the
        /// view, then each region becomes one vertical segment at the bar's x, clipped to the value
        /// axis range. For example, region 80 to 150 on an axis of 0 to 100 draws from 80 to 100.
        /// </summary>
        public void InitializeAlarmRange(IEnumerable<ch.AlraBex.Lantaria.Client.AxisSystem.FixedLimitAlarmRegionInfo> alarmRegionInfos, bool visible)
        {
            m_alarmStateVisible = visible;

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                var lightningView = ChartAdapter.LightningChart.ViewXY;

                if (m_lightningAlarmRanges.Any())
                {
                    foreach (var lightningAlarmRange in m_lightningAlarmRanges)
                    {
                        lightningView.LineCollections.Remove(lightningAlarmRange);
                    }

                    m_lightningAlarmRanges.Clear();
                }

                foreach (var alarmRegionInfo in alarmRegionInfos)
                {
                    var min = alarmRegionInfo.Range.Min;
                    var max = alarmRegionInfo.Range.Max;
                    var axisRange = m_yAxis.Range;

                    if (min < axisRange.Min)
                        min = axisRange.Min;

                    if (max > axisRange.Max)
                        max = axisRange.Max;

                    // Binds to the first X axis and to the Lightning Y axis at
                    // m_yChartAxis.AxisIndex, so m_yChartAxis must have been found during
                    // initialisation.
                    var lightningAlarmRange = new Arction.WinForms.Charting.SeriesXY.LineCollection(lightningView, lightningView.XAxes[0], lightningView.YAxes[m_yChartAxis.AxisIndex])
                    {
                        Behind = true,
                        LineStyle =
                    {
                        Color = alarmRegionInfo.AlarmRegionSeverity.GetColor(),
                        Width = 5
                    },
                        Lines = new[]
                    {
                        new Arction.WinForms.Charting.SegmentLine(m_xValue + ALARM_BAR_XOFFSET, min, m_xValue + ALARM_BAR_XOFFSET, max)
                    },
                        Highlight = Arction.WinForms.Charting.Highlight.None,
                        ShowInLegendBox = false,
                        Visible = m_alarmStateVisible && m_barChartSeries.Visible
                    };

                    // Hovering a segment shows the alarm-limits tooltip and leaving it hides the
                    // tooltip.
                    lightningAlarmRange.MouseOverOn += OnLineCollectionMouseOverOn;
                    lightningAlarmRange.MouseOverOff += OnLineCollectionMouseOverOff;

                    lightningView.LineCollections.Add(lightningAlarmRange);
                    m_lightningAlarmRanges.Add(lightningAlarmRange);
                }
            });

            // The regions and a new tooltip are assigned after the chart update is queued, and a
            // fresh AlarmLimitsToolTip is created on every call.
            m_alarmRegionInfos = alarmRegionInfos;
            m_alarmLimitsToolTip = new AlarmLimitsToolTip(this);
        }

        /// <summary>
        /// Segments are shown only when this flag and the model series' visibility are both true.
        /// </summary>
        public void SetAlarmLimitsVisibility(bool visible)
        {
            m_alarmStateVisible = visible;
            UpdateAlarmLimitsVisibility();
        }

        /// <summary>
        /// Unsubscribes every handler first so none runs during teardown. The Lightning objects are
        /// then cleared and removed only while the model series still belongs to a chart.
        /// Exceptions are logged and not rethrown, both outside and inside the chart-thread action.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                m_alarmLimitsToolTip?.Dispose();
                UnregisterYAxisEvents();
                UnregisterChartControlEvents();
                UnregisterChartAdapterEvents();
                UnregisterBarChartSeriesEvents();
                UnregisterLightningChartEvents();

                InvokeInChartControlWithBeginEndUpdate(() =>
                {
                    try
                    {
                        if (m_lightningBarSeries != null)
                        {
                            var chartSeries = m_barChartSeries;
                            if (chartSeries?.Chart != null)
                            {
                                m_lightningBarSeries.Clear();
                                LightningChart.ViewXY.BarSeries.Remove(m_lightningBarSeries);

                                m_lightningAlarmRanges
                                    .ForEach(lightningAlarmRange =>
                                    {
                                        lightningAlarmRange.MouseOverOn -= OnLineCollectionMouseOverOn;
                                        lightningAlarmRange.MouseOverOff -= OnLineCollectionMouseOverOff;
                                        LightningChart.ViewXY.LineCollections.Remove(lightningAlarmRange);
                                    });

                                m_lightningAlarmRanges.Clear();
                                m_lightningBarSeries = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }

                });
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        void InitializeLightningSeries()
        {
            // SingleOrDefault yields null when no chart axis wraps m_yAxis and throws if more than
            // one does.
            m_yChartAxis = m_barChartSeries.BarChart.YChartAxes
                .OfType<ChartValueAxis>()
                .SingleOrDefault(a => a.ValueAxis == m_yAxis);

            if (m_yChartAxis == null)
                return;

            var lightningYAxis = (Arction.WinForms.Charting.Axes.AxisY)m_yChartAxis.AxisAdapter.GetLightningAxisXy();
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // The tiled backslash bitmap at half alpha is used only when ApplyChartSeriesStyle
                // selects bitmap fill for dashed styles. Labels are rotated 90 degrees and start
                // outside the bar, and the title is the data's name.
                m_lightningBarSeries = new Arction.WinForms.Charting.SeriesXY.BarSeries(ChartAdapter.LightningChart.ViewXY, ChartAdapter.LightningChart.ViewXY.XAxes[0], lightningYAxis)
                {
                    BarThickness = ((LightningBarChartAdapter)ChartAdapter).BarThickness,
                    Fill =
                    {
                        Bitmap =
                        {
                            Image = ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.BackSlash,
                            ImageAlpha = 128,
                            Layout = Arction.WinForms.Charting.BitmapFillLayout.Tile
                        }
                    },
                    LabelStyle =
                    {
                        Angle = 90,
                        Color = System.Drawing.Color.Black,
                        Distance = 4,
                        Highlight = Arction.WinForms.Charting.Highlight.None,
                        AllowUserInteraction = false,
                        AllowDragging = false,
                        Outside = true,
                        Shadow = { Style = Arction.WinForms.Charting.TextShadowStyle.Off },
                        VerticalAlign = default(Arction.WinForms.Charting.BarsTitleVerticalAlign)
                    },
                    Highlight = Arction.WinForms.Charting.Highlight.None,
                    Title = {Text = m_barChartSeries.SingleDataDimension.SingleData.Name}
                };

                ChartAdapter.LightningChart.ViewXY.BarSeries.Add(m_lightningBarSeries);
                ApplyChartSeriesStyle();
            });
        }

        /// <summary>
        /// Clamps only on the side matching the value's sign. On an axis from -10 to 50, 70 becomes
        /// 50 and -20 becomes -10. On an axis from 10 to 50, a value of 5 is positive, so it is
        /// returned unchanged.
        /// </summary>
        float GetValue(float realValue)
        {
            var rawRange = m_yAxis.Range;

            if (realValue > 0 && realValue > rawRange.Max)
                return rawRange.Max;

            if (realValue < 0 && realValue < rawRange.Min)
                return rawRange.Min;

            return realValue;
        }

        /// <summary>
        /// Decides whether the last value's label sits outside the bar. It returns early when there
        /// are no values, the text is blank or the value is NaN.
        /// </summary>
        void UpdateLabelPosition()
        {
            var lastValueIndex = m_lightningBarSeries.ValuesCount - 1;
            if (lastValueIndex == -1)
                return;

            var barSeriesValue = m_lightningBarSeries.Values[lastValueIndex];
            if (string.IsNullOrWhiteSpace(barSeriesValue.Text))
                return;

            if (double.IsNaN(barSeriesValue.Value))
                return;

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Text width is measured because the label is rotated 90 degrees, so its width
                // becomes its vertical extent.
                var size = ((LightningBarChartAdapter)m_yChartAxis.Chart.ChartAdapter).LightningChart
                    .MeasureText(barSeriesValue.Text, m_lightningBarSeries.LabelStyle.Font);

                var lightningAxisXy = (Arction.WinForms.Charting.Axes.AxisY)((LightningBarYAxisAdapter)m_yChartAxis.AxisAdapter).LightningAxisXy;
                var coordOfValue = lightningAxisXy.ValueToCoord(barSeriesValue.Value, false);
                var coordOfYMax = lightningAxisXy.ValueToCoord(m_yChartAxis.Range.Max, false);
                // Pixel coordinates grow downward, so the label goes outside when the bar top
                // minus the label width still lies below the axis maximum. For example, with the
                // bar top at 200 px, the axis top at 20 px and a 150 px label, 50 > 20 gives
                // outside.
                var outside = Arction.WinForms.Charting.DpiHelper.DipToPx(coordOfValue, true) - size.X >
                              Arction.WinForms.Charting.DpiHelper.DipToPx(coordOfYMax, true);

                // Assigns only when the value changes, since this runs after every render.
                if (m_lightningBarSeries.LabelStyle.Outside != outside)
                    m_lightningBarSeries.LabelStyle.Outside = outside;
            });
        }

        /// <summary>
        /// The bar is visible only when the model series is visible and its data has a non-negative
        /// chart position index. Fill and gradient share one colour, with bitmap fill for dashed
        /// styles.
        /// </summary>
        void ApplyChartSeriesStyle()
        {
            var color = m_barChartSeries.Style.BarColor;

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                m_lightningBarSeries.Visible = m_barChartSeries.Visible && (m_barChartSeries.SingleDataDimension.SingleData.ChartPositionIndex >= 0);
                m_lightningBarSeries.Fill.Color = color;
                m_lightningBarSeries.Fill.GradientColor = color;
                m_lightningBarSeries.Fill.Style = m_barChartSeries.Style.IsDashed ? Arction.WinForms.Charting.RectFillStyle.Bitmap : Arction.WinForms.Charting.RectFillStyle.ColorOnly;
                // The selected border takes precedence and returns early, so the normal border is
                // applied only to unselected series.
                if (m_barChartSeries.Selected)
                {
                    m_lightningBarSeries.BorderColor = m_barChartSeries.Style.SelectedBorderColor;
                    m_lightningBarSeries.BorderWidth = m_barChartSeries.Style.SelectedBorderWidth;
                    return;
                }

                m_lightningBarSeries.BorderColor = m_barChartSeries.Style.BorderColor;
                m_lightningBarSeries.BorderWidth = m_barChartSeries.Style.BorderWidth;
            });
        }

        void UpdateAlarmLimitsVisibility()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                foreach (var lightningAlarmRange in m_lightningAlarmRanges)
                {
                    lightningAlarmRange.Visible = m_alarmStateVisible && m_barChartSeries.Visible;
                }
            });
        }

        /// <summary>
        /// Register and unregister methods come in matching pairs that add and remove the same
        /// handlers on the same sources.
        /// </summary>
        void RegisterBarChartSeriesEvents()
        {
            if (m_barChartSeries == null)
                return;

            m_barChartSeries.VisibleStateChanged += OnBarChartSeriesVisibleStateChanged;
            m_barChartSeries.SelectedStateChanged += OnBarChartSeriesSelectedStateChanged;
            m_barChartSeries.Style.StyleChanged += OnBarChartSeriesStyleChanged;
        }

        void UnregisterBarChartSeriesEvents()
        {
            if (m_barChartSeries == null)
                return;

            m_barChartSeries.VisibleStateChanged -= OnBarChartSeriesVisibleStateChanged;
            m_barChartSeries.SelectedStateChanged -= OnBarChartSeriesSelectedStateChanged;
            m_barChartSeries.Style.StyleChanged -= OnBarChartSeriesStyleChanged;
        }

        void RegisterChartAdapterEvents()
        {
            ((LightningBarChartAdapter)ChartAdapter).BarThicknessChanged += OnChartAdpapterBarThicknessChanged;
        }

        void UnregisterChartAdapterEvents()
        {
            ((LightningBarChartAdapter)ChartAdapter).BarThicknessChanged -= OnChartAdpapterBarThicknessChanged;
        }

        void RegisterChartControlEvents()
        {
            // The model series may not yet be attached to a chart with a control, and then no
            // mouse handlers are added.
            var chartControl = m_barChartSeries?.Chart?.ChartControl;
            if (chartControl == null)
                return;

            chartControl.MouseMove += OnChartControlMouseMove;
            chartControl.MouseClick += OnChartControlMouseClick;
        }

        void UnregisterChartControlEvents()
        {
            var chartControl = m_barChartSeries?.Chart?.ChartControl;
            if (chartControl == null)
                return;

            chartControl.MouseMove -= OnChartControlMouseMove;
            chartControl.MouseClick -= OnChartControlMouseClick;
        }

        void RegisterYAxisEvents()
        {
            m_yAxis.RangeChanged += OnYAxisRangeChanged;
        }

        void UnregisterYAxisEvents()
        {
            m_yAxis.RangeChanged -= OnYAxisRangeChanged;
        }

        /// <summary>
        /// The render hook re-checks the label position after each LightningChart render. It is
        /// skipped when no chart axis matched.
        /// </summary>
        void RegisterLightningChartEvents()
        {
            if (m_yChartAxis == null)
                return;

            ((LightningBarChartAdapter)m_yChartAxis.Chart.ChartAdapter).LightningChart.AfterRendering += OnLightningChartAfterRendering;
        }

        void UnregisterLightningChartEvents()
        {
            if (m_yChartAxis == null)
                return;

            ((LightningBarChartAdapter)m_yChartAxis.Chart.ChartAdapter).LightningChart.AfterRendering -= OnLightningChartAfterRendering;
        }

        void NotifyMouseEnter()
            => MouseEnter?.Invoke(this, EventArgs.Empty);

        void NotifyMouseLeave()
            => MouseLeave?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Visibility affects the bar, its alarm segments and the chart adapter's bar-thickness
        /// calculation, so all three are refreshed.
        /// </summary>
        void OnBarChartSeriesVisibleStateChanged(object sender, EventArgs e)
        {
            ApplyChartSeriesStyle();
            UpdateAlarmLimitsVisibility();
            ((LightningBarChartAdapter)ChartAdapter).RequestRecalculateBarThickness();
        }

        void OnBarChartSeriesSelectedStateChanged(object sender, EventArgs e)
        {
            ApplyChartSeriesStyle();
        }

        void OnBarChartSeriesStyleChanged(object sender, EventArgs e)
        {
            ApplyChartSeriesStyle();
        }

        /// <summary>
        /// Copies the adapter's recalculated thickness onto this bar series on the chart thread.
        /// </summary>
        void OnChartAdpapterBarThicknessChanged(LightningBarChartAdapter lightningBarChartAdapter, EventArgs args)
        {
            InvokeInChartControlWithBeginEndUpdate(() => { m_lightningBarSeries.BarThickness = lightningBarChartAdapter.BarThickness; });
        }

        /// <summary>
        /// Only hits on this adapter's LightningChart count. Enter is raised on the first move over
        /// the bar and leave on the first move onto another part of that chart. When the hit is on
        /// another chart object the method returns early and the hover state is left unchanged.
        /// </summary>
        void OnChartControlMouseMove(object sender, MouseEventArgs args)
        {
            var chartControl = ((BarChartSeries)ChartSeries).Chart.ChartControl;
            if (chartControl == null)
                return;

            var hitResult = chartControl.HitTest(ChartSeries.Chart);
            if (!Equals(hitResult.ChartObject, LightningChart))
                return;

            if (m_lightningBarSeries.Equals(hitResult.ChartElementObject))
            {
                if (m_isMouseOverSeries)
                    return;

                m_isMouseOverSeries = true;
                NotifyMouseEnter();
            }
            else if (m_isMouseOverSeries)
            {
                m_isMouseOverSeries = false;
                NotifyMouseLeave();
            }
        }

        /// <summary>
        /// Only left clicks on the LightningChart are handled. A click on anything other than a
        /// data point deselects this series, a click on its own bar toggles selection, and a click
        /// on another bar deselects it unless Ctrl alone is held. Errors are logged.
        /// </summary>
        void OnChartControlMouseClick(object sender, ChartControlMouseEventArgs args)
        {
            try
            {
                if (args.MouseEventArgs.Button != MouseButtons.Left)
                    return;
                if (ChartSeries?.Chart?.ChartControl == null)
                    return;
                if (!Equals(args.HitTestResult.ChartObject, LightningChart))
                    return;
                if (args.HitTestResult.ChartElement != ch.AlraBex.Lantaria.Client.Plot.LantariaChartElement.DataPoint)
                {
                    ChartSeries.Selected = false;
                    return;
                }
                if (Equals(args.HitTestResult.ChartElementObject, m_lightningBarSeries))
                    ChartSeries.Selected = !ChartSeries.Selected;
                else if (Control.ModifierKeys != Keys.Control)
                    ChartSeries.Selected = false;

            }

            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Re-clamps the stored y against the new axis range and then recomputes whether the label
        /// fits above the bar.
        /// </summary>
        void OnYAxisRangeChanged(object sender, EventArgs eventArgs)
        {
            if (m_lightningBarSeries.ValuesCount != 1)
                return;

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                m_lightningBarSeries.Values[0].Value = GetValue(m_yValue);
            });

            UpdateLabelPosition();
        }

        /// <summary>
        /// Null-conditional because the tooltip exists only after InitializeAlarmRange has run.
        /// </summary>
        void OnLineCollectionMouseOverOff(object sender, MouseEventArgs e)
        {
            m_alarmLimitsToolTip?.Hide();
        }

        void OnLineCollectionMouseOverOn(object sender, MouseEventArgs e)
        {
            m_alarmLimitsToolTip?.Show();
        }

        /// <summary>
        /// Rendering can change axis pixel mapping, so the label placement is recomputed after each
        /// frame.
        /// </summary>
        void OnLightningChartAfterRendering(object sender, Arction.WinForms.Charting.AfterRenderingEventArgs e)
        {
            UpdateLabelPosition();
        }
        #endregion
    }
}
