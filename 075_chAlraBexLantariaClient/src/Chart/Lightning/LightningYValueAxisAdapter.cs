/*
 * Binds a chart value axis to a Lightning vertical axis and keeps the two in step. Initialize
 * builds the AxisY, adds it to the segments and to YAxes, draws alarm limits, creates a vertical
 * scrollbar and a reset-zoom annotation, and applies range and style before subscribing to events.
 * Alarm regions become dashed constant lines plus a value-range palette on the first point-line
 * series, and they are rebuilt whenever the value axis reports changed regions. The scrollbar maps
 * the zoom range onto a fixed 0–1000 scale in both directions. Its screen position is recomputed
 * after every render, and Dispose detaches handlers and removes everything Initialize added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using CartesianChart = ch.AlraBex.Lantaria.Client.Chart.CartesianChart;
using ScrollEventArgs = Arction.WinForms.Charting.ScrollEventArgs;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning;

public class LightningYValueAxisAdapter : LightningValueAxisAdapter, IAlarmLimitsTooltipProvider
{
    #region Constants

    /// <summary>
    /// Used while alarm limits are drawn, so the palette-coloured axis band is visible;
    /// RemoveAlarmLimits puts the thickness back to 1.
    /// </summary>
    private const int AXIS_WITH_ALARMS_THICKNESS = 5;

    private const int LABEL_TICKS_GAP_WITHOUT_SCROLLBAR = 5;
    /// <summary>
    /// With alarm limits shown, UpdateScrollbar adds the axis thickness to this value, giving 10 +
    /// 5 = 15 pixels.
    /// </summary>
    private const int LABEL_TICKS_GAP_WITH_SCROLLBAR = 10;

    #endregion

    #region Private fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningYValueAxisAdapter));

    private AxisY _lightningYAxis;

    /// <summary>
    /// Holds only the lines DrawAlarmLimits created, so RemoveAlarmLimits can take exactly these
    /// out of the chart's shared ConstantLines collection.
    /// </summary>
    private readonly List<ConstantLine> _alarmLimitsConstantLines = new List<ConstantLine>();

    private VerticalScrollBar _verticalScrollBar;
    private AnnotationXY _scrollResetZoomAnnotation;

    private readonly AlarmLimitsToolTip _alarmLimitsToolTip;

    /// <summary>
    /// Set to true only after DrawAlarmLimits has attached the palette. It decides whether the
    /// tooltip is shown, whether RefreshAlarmLimits removes old limits first and how wide the label
    /// gap is.
    /// </summary>
    private bool _alarmLimitsVisible;

    /// <summary>
    /// Last applied scrollbar geometry; UpdateVerticalScrollbarPosition returns early when left,
    /// top and height all match it, which stops the post-render handler from invalidating the chart
    /// again and again.
    /// </summary>
    private int _left;
    private int _height;
    private int _top;

    #endregion

    #region Public properties

    public override AxisXYBase LightningAxisXy => _lightningYAxis;

    public override LantariaAxisOrientation Orientation => LantariaAxisOrientation.Vertical;

    IEnumerable<FixedLimitAlarmRegionInfo> IAlarmLimitsTooltipProvider.FixedLimitAlarmRegions => ChartValueAxis.FixedLimitAlarmRegions;

    ValueMode IAlarmLimitsTooltipProvider.ValueMode => ValueAxis.ValueMode;

    Unit IAlarmLimitsTooltipProvider.Unit => ValueAxis.Unit;

    RectifierFamily IAlarmLimitsTooltipProvider.RectifierFamily => ValueAxis.RectifierFamily;

    /// <summary>
    /// The range returned depends on ValueMode; any mode other than EngineeringUnits or Fsd throws
    /// NotSupportedException.
    /// </summary>
    IReadOnlyFloatRange IAlarmLimitsTooltipProvider.FullDisplayRange
    {
        get
        {
            switch (ValueAxis.ValueMode)
            {
                case ValueMode.EngineeringUnits:
                    return ValueAxis.FullDisplayRange;
                case ValueMode.Fsd:
                    return ValueAxis.FdrFullDisplayRange;
                default:
                    throw new NotSupportedException($"Unsupported value: {ValueAxis.ValueMode}");
            }
        }
    }
    #endregion

    #region Private properties

    /// <summary>
    /// Direct cast, so it throws InvalidCastException if the base holds a different axis type.
    /// </summary>
    private ChartValueAxis ChartValueAxis => (ChartValueAxis)ChartValueAxisBase;

    #endregion

    #region Constructors

    public LightningYValueAxisAdapter(ChartValueAxis chartValueAxis, Chart chart)
        : base(chartValueAxis, chart)
    {
        // The tooltip reads regions, unit, value mode, rectifier family and full display range
        // back through this adapter's explicit IAlarmLimitsTooltipProvider members.
        _alarmLimitsToolTip = new AlarmLimitsToolTip(this);
    }

    #endregion

    #region Public methods

    public override void Initialize()
    {
        // Every chart object is created inside one BeginUpdate/EndUpdate pair on the chart's
        // thread; event subscriptions follow outside the invoke, once the objects exist.
        InvokeIfRequired(() =>
        {
            BeginUpdate();
            try
            {
                _lightningYAxis = new AxisY(LightningChart.ViewXY)
                {
                    ValueType = AxisValueType.Number,
                    AllowScaling = false,
                    AllowScrolling = false,
                    MajorGrid =
                    {
                        Color = LigthningChartSettings.Default.GlobalGridColor,
                        Pattern = LigthningChartSettings.Default.GlobalGridLinePattern,
                        Visible = true
                    },
                    AxisThickness = 1,
                    Title = { Highlight = Arction.WinForms.Charting.Highlight.None, HorizontalAlign = YAxisTitleAlignmentHorizontal.Right, AllowDragging = false },
                    AxisColor = LigthningChartSettings.Default.GlobalAxisColor,
                    LabelsColor = ChartValueAxis.Style.LabelColor,
                    Units =
                    {
                        Text = string.Empty,
                        Color = LigthningChartSettings.Default.GlobalAxisColor,
                        Font = LightningChartHelper.GetDefaultFont(),
                        AllowDragging = false,
                        Visible = false,
                    },
                    MajorDivTickStyle =
                    {
                        Alignment = Arction.WinForms.Charting.Alignment.Near,
                        Color = LigthningChartSettings.Default.GlobalAxisColor,
                        Visible = true,
                    },
                    MinorDivTickStyle =
                    {
                        Visible = false
                    },
                    LabelsFont = LightningChartHelper.GetDefaultFont(),
                };

                var position = ChartValueAxis.ChartPositionIndex;
                // A negative position index means the axis is not placed. It is not added to
                // segments here, and ApplyStyle hides it.
                if (ChartAxis.Chart.IsSegmented && position >= 0)
                {
                    var adapter = ChartAxis.Chart.ChartAdapter as LightningCartesian2DChartAdapter;
                    if (adapter == null)
                    {
                        // A segmented chart must be driven by the Cartesian 2D adapter; any other
                        // adapter type is rejected.
                        throw new NotSupportedException($"Expected axis {typeof(LightningCartesian2DChartAdapter)}");
                    }
                    adapter.AddAxisToSegments(_lightningYAxis, position);
                }

                LightningChart.ViewXY.YAxes.Add(_lightningYAxis);

                RefreshAlarmLimits();

                // Creates the scrollbar and annotation that UpdateScrollbar, the scroll handlers
                // and Dispose use afterwards.
                InitializeVerticalScrollBar();

                ApplyRangeAndZoomRange();
                ApplyStyle();
            }
            finally
            {
                EndUpdate();
            }
        });

        RegisterLightningAxisEvents();

        RegisterVerticalScrollBarEvents();

        RegisterChartValueAxisEvents();

        // Each render calls UpdateVerticalScrollbarPosition, because the axis area is known only
        // after layout.
        LightningChart.AfterRendering += OnLightningChartAfterRendering;

        base.Initialize();

        // The chart adapter is told only after the base initialisation has completed.
        ChartAdapter.HandleAxisAdapterInitialized(this);
    }

    public override void Dispose()
    {
        try
        {
            // The chart adapter is told first, while the axis is still part of the chart.
            ChartAdapter.HandleBeforeAxisAdapterDisposed(this);

            _alarmLimitsToolTip?.Dispose();
            LightningChart.AfterRendering -= OnLightningChartAfterRendering;
            // Any exception from here on is logged by the catch below and swallowed, and the steps
            // after the failing one do not run.
            _scrollResetZoomAnnotation.MouseDown -= OnScrollResetZoomAnnotationMouseDown;

            UnregisterVerticalScrollBarEvents();

            UnregisterLightningAxisEvents();

            UnregisterChartValueAxisEvents();

            InvokeIfRequired(() =>
            {
                BeginUpdate();
                try
                {
                    RemoveAlarmLimits();
                    LightningChart.ViewXY.YAxes.Remove(_lightningYAxis);
                    LightningChart.VerticalScrollBars.Remove(_verticalScrollBar);
                    LightningChart.ViewXY.Annotations.Remove(_scrollResetZoomAnnotation);

                    if (ChartAxis.Chart.IsSegmented && ChartValueAxis.ChartPositionIndex >= 0)
                    {
                        var adapter = ChartAxis.Chart.ChartAdapter as LightningCartesian2DChartAdapter;
                        if (adapter == null)
                        {
                            // This return leaves only the lambda; the finally still ends the
                            // update and base.Dispose still runs.
                            return;
                        }
                        adapter.RemoveAxisFromSegments(_lightningYAxis);
                    }
                }
                finally
                {
                    EndUpdate();
                }
            });

            base.Dispose();
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    #endregion

    #region Protected methods

    protected override void ApplyStyle()
    {
        InvokeIfRequired(() =>
        {
            BeginUpdate();
            try
            {
                // Axes without a chart position (negative index) stay in YAxes but are hidden.
                _lightningYAxis.Visible = ChartValueAxis.ChartPositionIndex >= 0;

                _lightningYAxis.Title.Font = LightningChartHelper.GetDefaultFont();
                _lightningYAxis.Title.Shadow.Style = TextShadowStyle.None;
                _lightningYAxis.Title.Color = System.Drawing.Color.Black;
                _lightningYAxis.LabelsColor = ChartValueAxis.Style.LabelColor;
            }
            finally
            {
                EndUpdate();
            }
        });

        // Runs after the invoke, so the title is refreshed outside the style update batch.
        UpdateAxisTitle();
    }

    protected override void SetLightningAxisTitle()
    {
        // The title is built on the calling thread; only the assignment is marshalled to the
        // chart's thread.
        var title = ChartValueAxis.GetTitle();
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

    protected override void UpdateScrollbar(bool showScrollbar, IReadOnlyFloatRange range, IReadOnlyFloatRange zoomRange)
    {
        _verticalScrollBar.Visible = showScrollbar;
        _scrollResetZoomAnnotation.Visible = showScrollbar;

        if (showScrollbar)
        {
            // Handlers are detached so that setting LargeChange and Value below does not reach
            // OnVerticalScrollBarScroll and push a view range back into the axis. The finally
            // block reattaches them.
            UnregisterVerticalScrollBarEvents();
            
            try
            {
                // Maps the ranges onto 0–1000. With range 0..100 and zoom 20..45, LargeChange =
                // round(25·999/100)+1 = 251 and value = round(20·999/100) = 200.
                _verticalScrollBar.LargeChange = (ulong)Math.Round((zoomRange.Max - zoomRange.Min) * 999 / (range.Max - range.Min)) + 1;

                var value = (ulong)Math.Round((zoomRange.Min - range.Min) * 999 / (range.Max - range.Min));
                if (LightningAxisXy.Reversed)
                {
                    _verticalScrollBar.Value = value;
                }
                else
                {
                    // When the axis is not reversed, high values sit at the top, so the thumb
                    // offset is measured from the other end: 1000 − 251 − 200 = 549 for the
                    // example above.
                    _verticalScrollBar.Value = 1000 - _verticalScrollBar.LargeChange - value;
                }
            }
            finally
            {
                RegisterVerticalScrollBarEvents();
            }

            // The scrollbar lies over the axis area, so labels move further out, and further again
            // by the axis thickness when the alarm band is shown.
            var ticksGap = _alarmLimitsVisible ? LABEL_TICKS_GAP_WITH_SCROLLBAR + (int)LightningAxisXy.AxisThickness : LABEL_TICKS_GAP_WITH_SCROLLBAR;
            LightningAxisXy.LabelTicksGap = ticksGap;
        }
        else
        {
            LightningAxisXy.LabelTicksGap = LABEL_TICKS_GAP_WITHOUT_SCROLLBAR;
        }
    }

    #endregion

    #region Private methods

    private void RegisterLightningAxisEvents()
    {
        _lightningYAxis.MouseOverOn += OnLightningYAxisMouseOverOn;
        _lightningYAxis.MouseOverOff += OnLightningYAxisMouseOverOff;
    }

    private void UnregisterLightningAxisEvents()
    {
        _lightningYAxis.MouseOverOn -= OnLightningYAxisMouseOverOn;
        _lightningYAxis.MouseOverOff -= OnLightningYAxisMouseOverOff;
    }

    private void RegisterVerticalScrollBarEvents()
    {
        _verticalScrollBar.Scroll += OnVerticalScrollBarScroll;
        _verticalScrollBar.MouseUp += OnVerticalScrollBarMouseUp;
    }

    private void UnregisterVerticalScrollBarEvents()
    {
        _verticalScrollBar.Scroll -= OnVerticalScrollBarScroll;
        _verticalScrollBar.MouseUp -= OnVerticalScrollBarMouseUp;
    }

    private void InitializeVerticalScrollBar()
    {
        // The scrollbar is sized and placed by UpdateVerticalScrollbarPosition after each render.
        _verticalScrollBar = new VerticalScrollBar(LightningChart) { Alignment = VerticalScrollBarAlignment.Right };

        LightningChartHelper.InitializeScrollbar(_verticalScrollBar, SCROLLBAR_NORMALIZED_LENGTH, 90f);

        LightningChart.VerticalScrollBars.Add(_verticalScrollBar);

        LightningChartHelper.InitializeScrollbarResetZoomAnnotation(out _scrollResetZoomAnnotation, 16, 90d);

        LightningChart.ViewXY.Annotations.Add(_scrollResetZoomAnnotation);
        // This handler is detached directly in Dispose, not through
        // UnregisterVerticalScrollBarEvents.
        _scrollResetZoomAnnotation.MouseDown += OnScrollResetZoomAnnotationMouseDown;
    }

    private void UpdateVerticalScrollbarPosition()
    {
        // A hidden scrollbar is not repositioned, and the cached geometry stays as it was.
        if (!_verticalScrollBar.Visible)
        {
            return;
        }

        LightningChart.InvokeIfRequired(() =>
        {
            var axisRect = _lightningYAxis.GetActiveAxisArea();
            // Puts the 16-pixel bar at the axis area's right edge, inside the axis band. For
            // example, X = 40, Width = 60 and thickness 5 give left = 40 + 60 − 16 − 5 = 79.
            var left = axisRect.X + axisRect.Width - 16 - (int)LightningAxisXy.AxisThickness;

            _lightningYAxis.GetGraphSegmentTopAndHeight(out var top, out float height);

            if (left == _left && _height == (int)height && _top == (int)top)
            {
                return;
            }

            _left = left;
            _height = (int)height;
            _top = (int)top;

            // The handler is detached so the rendering caused by this update does not re-enter.
            // The next render after Invalidate finds the cached geometry unchanged and returns
            // early.
            LightningChart.AfterRendering -= OnLightningChartAfterRendering;
            ImmediateBeginUpdate();
            try
            {
                _verticalScrollBar.Offset = new PointIntXY(_verticalScrollBar, _left, (int)top);
                // The bar is 16 pixels shorter than the segment to leave a 16×16 square below it,
                // where the reset-zoom annotation is centred at (left + 8, top + height − 8).
                _verticalScrollBar.Size = new SizeDoubleXY(16, _height - 16);

                _scrollResetZoomAnnotation.LocationScreenCoords.X = _left + 8;
                _scrollResetZoomAnnotation.LocationScreenCoords.Y = _top + _height - 8;

                LightningChart.Invalidate();
            }
            finally
            {
                ImmediateEndUpdate();
                LightningChart.AfterRendering += OnLightningChartAfterRendering;
            }
        });
    }

    private void DrawAlarmLimits(IEnumerable<FixedLimitAlarmRegionInfo> alarmRegions)
    {
        var steps = new List<PaletteStep>();
        // Steps are built from the top down: max holds the previous region's lower bound and
        // starts at +infinity, so any gap above a region gets a filler step.
        var max = float.PositiveInfinity;

        foreach (var fixedLimitAlarmRegion in alarmRegions)
        {
            // The constant line marks the region's lower bound and takes the colour of the
            // lower-bound transition severity. It is tied to the first X axis.
            var constantLine = new ConstantLine(LightningChart.ViewXY, LightningChart.ViewXY.XAxes[0], _lightningYAxis)
            {
                Value = fixedLimitAlarmRegion.Range.Min
            };
            constantLine.LineStyle = new LineStyle
            {
                Pattern = LinePattern.Dash,
                Color = fixedLimitAlarmRegion.LowerBoundAlarmTransitionSeverity.GetColor(),
                PatternScale = 1,
                Width = 2
            };
            constantLine.AllowMoveByUser = false;
            constantLine.LimitYToStackSegment = true;
            // Line is bound to this axis's index in YAxes; the axis is added to YAxes before
            // RefreshAlarmLimits in Initialize, so at that point the index is this axis's.
            constantLine.AssignYAxisIndex = LightningChart.ViewXY.YAxes.IndexOf(_lightningYAxis);
            _alarmLimitsConstantLines.Add(constantLine);

            var step = new PaletteStep();
            // Gaps between regions are painted Severity1. For regions 80..100 then 0..20, the
            // steps are (∞, S1), (100, region), (80, S1), (20, region), and the palette minimum is
            // 0.
            if ((max - fixedLimitAlarmRegion.Range.Max) > float.Epsilon)
            {
                var fillerStep = new PaletteStep
                {
                    MaxValue = max,
                    Color = SeverityLevel.Severity1.GetColor()
                };
                steps.Add(fillerStep);
            }

            step.Color = fixedLimitAlarmRegion.AlarmRegionSeverity.GetColor();
            max = fixedLimitAlarmRegion.Range.Min;
            step.MaxValue = fixedLimitAlarmRegion.Range.Max;
            steps.Add(step);
        }

        // RefreshAlarmLimits calls this only when Any() is true, so Last() always has an element.
        // The last region's minimum becomes the palette's lower end.
        var palette = new ValueRangePalette
        {
            MinValue = alarmRegions.Last().Range.Min,
            ShowMinValueLegendLabel = false,
            Steps = steps,
            Type = PaletteType.Uniform
        };

        InvokeIfRequired(() =>
        {
            // Free-form charts keep their series in FreeformPointLineSeries, other charts in
            // PointLineSeries; the palette goes on the first one found.
            var pointSeries = ChartAdapter.Chart as CartesianChart is { IsFreeFormChart: true }
                ? LightningChart.ViewXY.FreeformPointLineSeries.AsEnumerable<PointLineSeriesBase>()
                : LightningChart.ViewXY.PointLineSeries.AsEnumerable<PointLineSeriesBase>();
            var series = pointSeries.FirstOrDefault();
            // The axis palette takes its colours from a series; with no point-line series nothing
            // is drawn and _alarmLimitsVisible stays false, so the collected lines are
            // discarded.
            if (series == null)
            {
                _alarmLimitsConstantLines.Clear();
                return;
            }

            BeginUpdate();
            try
            {
                _lightningYAxis.UsePalette = true;
                LightningChart.ViewXY.ConstantLines.AddRange(_alarmLimitsConstantLines);
                series.ValueRangePalette = palette;
                _lightningYAxis.PaletteSeries = series;
                _alarmLimitsVisible = true;
                _lightningYAxis.AxisThickness = AXIS_WITH_ALARMS_THICKNESS;
            }
            finally
            {
                EndUpdate();
            }
        });
    }

    private void RefreshAlarmLimits()
    {
        // Old limits are removed only if they were drawn. A draw that found no series has already
        // cleared its lines.
        if (_alarmLimitsVisible)
        {
            RemoveAlarmLimits();
        }

        var alarmLimits = ChartValueAxis.FixedLimitAlarmRegions;
        if (alarmLimits.Any())
        {
            DrawAlarmLimits(alarmLimits);
        }
    }

    private void RemoveAlarmLimits()
    {
        InvokeIfRequired(() =>
        {
            _lightningYAxis.UsePalette = false;
            _lightningYAxis.AxisThickness = 1;
            // Only this adapter's lines are removed; constant lines from other axes stay in the
            // chart.
            LightningChart.ViewXY.ConstantLines.RemoveAll(c => _alarmLimitsConstantLines.Contains(c));
            _alarmLimitsConstantLines.Clear();
            _alarmLimitsVisible = false;
        });
    }

    #endregion

    #region Private methods

    private void RegisterChartValueAxisEvents()
    {
        ChartValueAxis.FixedLimitAlarmRegionsChanged += OnChartValueAxisFixedLimitAlarmRegionsChanged;
    }

    private void UnregisterChartValueAxisEvents()
    {
        ChartValueAxis.FixedLimitAlarmRegionsChanged -= OnChartValueAxisFixedLimitAlarmRegionsChanged;
    }

    #endregion

    #region Private event handlers

    private void OnVerticalScrollBarScroll(object sender, ScrollEventArgs scrollEventArgs)
    {
        // Thumb dragging and the thumb's final position are ignored here. MouseUp notifies the
        // plot model when the mouse is released.
        if (scrollEventArgs.Type == ScrollBarScrollType.ThumbTrack ||
            scrollEventArgs.Type == ScrollBarScrollType.ThumbPosition)
        {
            return;
        }

        // Without a valid zoom range there is no window width to scroll.
        var zoomRange = ChartValueAxis.ZoomRange;
        if (!zoomRange.IsValid)
        {
            return;
        }

        var range = Range;

        double scrollValue;
        if (LightningAxisXy.Reversed)
        {
            scrollValue = scrollEventArgs.NewValue;
        }
        else
        {
            // This reverses the mapping in UpdateScrollbar. With LargeChange 251 and NewValue 549,
            // scrollValue is 200, so preferredMin ≈ 0 + 200·100/999 ≈ 20.02 and preferredMax ≈
            // 45.02.
            scrollValue = 1000 - _verticalScrollBar.LargeChange - scrollEventArgs.NewValue;
        }

        var preferredMin = range.Min + scrollValue * (range.Max - range.Min) / 999;
        // Both ends are clamped into the full range. Near the top, the clamp on the maximum can
        // make the window narrower than the zoom width.
        if (preferredMin < range.Min)
        {
            preferredMin = range.Min;
        }

        var preferredMax = preferredMin + (zoomRange.Max - zoomRange.Min);
        if (preferredMax > range.Max)
        {
            preferredMax = range.Max;
        }

        ChartValueAxis.ValueAxis.SetViewRange((float)preferredMin, (float)preferredMax, true);
    }

    private void OnVerticalScrollBarMouseUp(object sender, MouseEventArgs mouseEventArgs)
    {
        // After the mouse is released, the plot model is told that the zoom constraints have
        // changed.
        ValueAxis.PlotModel.HandleZoomSmartLoaderConstraintsChanged();
    }

    private void OnChartValueAxisFixedLimitAlarmRegionsChanged(ChartValueAxis chartValueAxis, EventArgs args)
    {
        RefreshAlarmLimits();
    }

    private void OnLightningYAxisMouseOverOn(object sender, MouseEventArgs e)
    {
        // The tooltip appears only while alarm limits are drawn; Hide below runs regardless.
        if (_alarmLimitsVisible)
        {
            _alarmLimitsToolTip.Show();
        }
    }

    private void OnLightningYAxisMouseOverOff(object sender, MouseEventArgs e)
    {
        _alarmLimitsToolTip.Hide();
    }

    private void OnLightningChartAfterRendering(object sender, AfterRenderingEventArgs afterRenderingEventArgs)
    {
        UpdateVerticalScrollbarPosition();
    }

    #endregion
}
