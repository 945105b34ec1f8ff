/*
 * Draws a data cursor on a LightningChart XY view. A dashed vertical line marks the cursor's X
 * position. When a Y dimension is given, each matching Y axis also gets a dashed horizontal line
 * and a small rectangle tracker. The constructor works out which Y axes and dimensions take part:
 * none, one for a plain chart, or one per segment that plots the same series.
 * UpdateVerticalAndHorizontalLine moves the lines from model values. When the user drags a line,
 * the handlers clamp it and pass the value to the abstract UpdateVerticalDataCursor or
 * UpdateHorizontalDataCursor on a background task; a one-slot semaphore drops updates that
 * overlap. HorizontalLines, _trackerAnnotations, _yAxes and _yDimensions are parallel arrays, so
 * the same index always refers to the same Y axis.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.Interfaces;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView;

public abstract class LightningSingleCartesianCursorViewBase
    : LightningSingleCursorViewBase,
        ISingleCartesianCursorViewBase
{
    /// <summary>
    /// Shared by all instances; Dispose and UpdateVerticalAndHorizontalLine log caught exceptions
    /// here instead of rethrowing them.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger();

    /// <summary>
    /// One-slot semaphore tested with WaitOne(0): if a background data-cursor update is still
    /// running, a new drag event's update is skipped rather than queued.
    /// </summary>
    private readonly Semaphore _updateSemaphore;
    /// <summary>
    /// Taken inside the semaphore so that the abstract update methods never run at the same time
    /// for this view.
    /// </summary>
    private readonly object _updateLock;

    /// <summary>
    /// Parallel to _yAxes, HorizontalLines and _trackerAnnotations by index; both arrays are empty
    /// when no Y dimension was given.
    /// </summary>
    private readonly IDimension[] _yDimensions;
    private readonly AxisY[]? _yAxes;
    private bool _snapToPoints;
    private AnnotationXY[]? _trackerAnnotations;
    /// <summary>
    /// These two flags record whether the lines are currently in the chart's collections; the
    /// visibility setters use them so the lines are never added twice.
    /// </summary>
    private bool _horizontalLinesVisible;
    private bool _verticalLineVisible;
    protected IDimension? YDimension;

    /// <summary>
    /// XAxis always comes from the chart's X axis; YAxis is the given Y chart axis, or else the
    /// chart's first Y axis.
    /// </summary>
    protected readonly AxisX XAxis;
    protected readonly AxisY YAxis;

    /// <summary>
    /// Optional X bounds, applied only while the user drags the vertical line; null means no bound
    /// on that side.
    /// </summary>
    public double? MinValueAtXAxis { get; set; }

    public double? MaxValueAtXAxis { get; set; }

    /// <summary>
    /// The setter pushes the new value into VerticalLine, so it relies on the constructor having
    /// created the line.
    /// </summary>
    public bool SnapToPoints
    {
        get => _snapToPoints;
        set
        {
            if (value == _snapToPoints)
                return;

            _snapToPoints = value;
            ApplySnapToPointsToVerticalLine();
        }
    }

    /// <summary>
    /// When true, horizontal lines are shown even if the data cursor's series is not this view's
    /// series.
    /// </summary>
    public bool DisplayHorizontalLineOnAllCharts { get; set; }

    /// <summary>
    /// Reports support only when every horizontal line allows both user interaction and moving; if
    /// there are no lines (null or empty), it reports true.
    /// </summary>
    public override bool IsSecondaryMouseTrackingSupported
    {
        get
        {
            if (HorizontalLines != null && HorizontalLines.Any())
            {
                return HorizontalLines.All(l =>
                    l is { AllowMoveByUser: true, AllowUserInteraction: true }
                );
            }

            return true;
        }
        set
        {
            foreach (var horizontalLine in HorizontalLines!)
            {
                horizontalLine.AllowUserInteraction = value;
                horizontalLine.AllowMoveByUser = true;
            }
        }
    }

    /// <summary>
    /// Created in the constructor and never cleared, which is why later code dereferences it with
    /// "!".
    /// </summary>
    internal LineSeriesCursor? VerticalLine { get; private set; }

    /// <summary>
    /// Null when there is no Y dimension; otherwise it holds one line per entry in _yAxes.
    /// </summary>
    private ConstantLine[]? HorizontalLines { get; set; }

    /// <summary>
    /// Write-only. It adds or removes the cursor from the chart only when the value actually
    /// changes, so repeated calls do not add duplicates.
    /// </summary>
    private bool VerticalLineVisible
    {
        set
        {
            if (_verticalLineVisible == value)
                return;

            _verticalLineVisible = value;

            if (value)
            {
                AddVerticalLine();
            }
            else
            {
                RemoveVerticalLine();
            }
        }
    }

    protected LightningSingleCartesianCursorViewBase(SingleDataCursor dataCursor, IDimension? yDimension, CartesianChart chart, AxisSystemData axisSystemData, ChartAxis? yChartAxis)
        : base(dataCursor, chart, axisSystemData)
    {
        // Initial count 1 and maximum 1, so at most one background update can hold it.
        _updateSemaphore = new Semaphore(1, 1);
        _updateLock = new object();
        YDimension = yDimension;
        XAxis = (AxisX)chart.XChartAxis.AxisAdapter.GetLightningAxisXy();
        YAxis = (AxisY)(yChartAxis ?? chart.YChartAxes.FirstOrDefault())?.AxisAdapter.GetLightningAxisXy()!;

        // With no Y dimension, only the vertical line is built; the empty arrays mean no
        // horizontal lines and no Y-axis subscriptions.
        if (YDimension == null)
        {
            _yDimensions = new IDimension[0];
            _yAxes = new AxisY[0];
        }
        else if (chart.IsSegmented)
        {
            // On a segmented chart, every Y chart axis holding a dimension of the same series
            // takes part. For example, a series plotted on three segments gives three dimensions
            // and three axes, and later three horizontal lines.
            var yChartAxes = chart.YChartAxes
                .Where(a => a.Axis.Dimensions.Any(d => d.AxisSystemData.Series == YDimension.AxisSystemData.Series))
                .ToArray();
            // First cannot fail here, because the Where above kept only axes that contain such a
            // dimension.
            _yDimensions = yChartAxes
                .Select(a => a.Axis.Dimensions.First(d => d.AxisSystemData.Series == YDimension.AxisSystemData.Series))
                .ToArray();
            _yAxes = yChartAxes.Select(a => (AxisY)a.AxisAdapter.GetLightningAxisXy()).ToArray();
        }
        else
        {
            // On a plain chart there is exactly one pair: YDimension on YAxis.
            _yDimensions = new[] { YDimension };
            _yAxes = new[] { YAxis };
        }

        // The chart objects are created and added inside one begin/end update batch. Horizontal
        // lines and Y-axis range subscriptions exist only when a Y dimension is present.
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            InitializeVerticalLine(Color);
            if (YDimension != null)
            {
                InitializeHorizontalLines(Color);
                RegisterYAxesEvents();
            }
        });
    }

    /// <summary>
    /// Same add/remove-on-change pattern as VerticalLineVisible; it adds or removes the lines
    /// together with their trackers.
    /// </summary>
    private bool HorizontalLinesVisible
    {
        set
        {
            if (_horizontalLinesVisible == value)
                return;

            _horizontalLinesVisible = value;

            if (value)
            {
                AddHorizontalLines();
            }
            else
            {
                RemoveHorizontalLines();
            }
        }
    }

    #region Public methods

    /// <summary>
    /// Repeated calls do nothing because of the IsDisposed check, and any exception is logged
    /// rather than thrown. Event handlers are detached before the chart objects are removed.
    /// </summary>
    public override void Dispose()
    {
        try
        {
            if (IsDisposed)
                return;

            base.Dispose();

            UnregisterYDimensionEvents();
            UnregisterVerticalLineEvents();
            if (YDimension != null) //Impossible de faire un test avec HorizontalLine != null, car il est intialisé par un tableau vide (new ConstantLine[n])
            {
                UnregisterHorizontalLinesEvents();
                UnregisterYAxesEvents();
            }

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                RemoveVerticalLine(); //Il peut arriver que VerticalLine soit égal à null s'il n'y a pas de Y état
                if (HorizontalLines != null) //Il peut arriver que HorizontalLine soit égal à null s'il n'y a pas de Y état
                {
                    RemoveHorizontalLines();
                }
            });
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    #endregion


    protected override void RegisterEvents()
    {
        base.RegisterEvents();
        RegisterYDimensionEvents();
    }

    /// <summary>
    /// Recolors the vertical line, then each horizontal line together with the border of the
    /// tracker at the same index, which relies on the two arrays having equal length.
    /// </summary>
    protected override void HandleColorChange()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            VerticalLine!.LineStyle.Color = Color;
            if (HorizontalLines != null)
            {
                for (var i = 0; i < HorizontalLines.Length; i++)
                {
                    HorizontalLines[i].LineStyle.Color = Color;
                    _trackerAnnotations![i].BorderLineStyle.Color = Color;
                }
            }
        });
    }

    /// <summary>
    /// Works out horizontal-line positions first, outside the chart update, then applies all
    /// visibility and position changes in one immediate update. A null xValue hides the vertical
    /// line. Horizontal lines are shown only when both values are present and the condition below
    /// holds.
    /// </summary>
    protected void UpdateVerticalAndHorizontalLine(
        double? xValue,
        float? yValue
    )
    {
        var isHorizontalLinesVisible = false;
        var horizontalLinesToUpdate = new List<Tuple<ConstantLine, float>>();

        if (xValue != null && yValue != null)
        {
            // Because && binds tighter than ||, this reads as: show on all charts, or the cursor's
            // series is a DataSeries equal to this view's Series.
            if (DisplayHorizontalLineOnAllCharts || SingleDataCursor!.Series is DataSeries ds && Series.Equals(ds))
            {
                try
                {
                    isHorizontalLinesVisible = true;

                    // In the segmented case the yValue argument is not used; each segment reads
                    // its own value at the shared sample index. A segment whose lookup fails is
                    // left out of the list, so its line keeps its previous value while still being
                    // shown.
                    if (Chart.IsSegmented)
                    {
                        GetIndexForSeries1Index(out var axisSystemSampleIndex);

                        for (var i = 0; i < HorizontalLines!.Length; i++)
                        {
                            var yDimension = _yDimensions[i];
                            // The shared sample index is converted into this dimension's own data
                            // index through its AxisSystemData.
                            var dataIndex = yDimension.AxisSystemData.GetAxisSystemDataIndex(axisSystemSampleIndex);

                            if (TryGetYValue(yDimension, dataIndex, out var yValue2))
                            {
                                horizontalLinesToUpdate.Add(new Tuple<ConstantLine, float>(
                                    HorizontalLines[i],
                                    yValue2
                                ));
                            }
                        }
                    }

                    else
                    {
                        // In the plain case the single line takes the caller's yValue directly.
                        horizontalLinesToUpdate.Add(new Tuple<ConstantLine, float>(
                            HorizontalLines![0],
                            yValue.Value
                        ));
                    }
                }
                catch (Exception e)
                {
                    // Any failure hides all horizontal lines, so a partly filled update list is
                    // never applied.
                    isHorizontalLinesVisible = false;

                    _logger.Error(e);
                }
            }
        }
        InvokeInChartControlWithImmediateBeginEndUpdate(() =>
        {
            if (xValue != null)
            {
                VerticalLineVisible = true;
                // While the view is notifying the model, the vertical line's visibility is still
                // updated but its position and the trackers are left as they are.
                if (!IsNotifyingModel)
                {
                    VerticalLine!.ValueAtXAxis = xValue.Value;
                    UpdateTrackersPositionX();
                }
            }

            else
            {
                VerticalLineVisible = false;
            }

            if (isHorizontalLinesVisible)
            {
                HorizontalLinesVisible = true;
                foreach (var tuple in horizontalLinesToUpdate)
                {
                    tuple.Item1.Value = tuple.Item2;
                }
            }

            else
            {
                HorizontalLinesVisible = false;
            }
        });
    }

    /// <summary>
    /// Chooses the lookup by pairing the series kind with the data cursor kind; any other pairing
    /// yields NaN and false.
    /// </summary>
    protected bool GetYValue(out float yValue)
    {
        if (Series is ISeries1Index series && DataCursor is SingleDataCursor1Index)
        {
            return GetYValueFromSeries1Index(series, out yValue);
        }

        if (Series is ISeries2Indexes && DataCursor is SingleDataCursor2Indexes)
        {
            return GetYValueFromSeries2Indexes(out yValue);
        }

        yValue = float.NaN;
        return false;
    }

    /// <summary>
    /// Uses the view's own YDimension and requires the cursor to be a SingleDataCursor1Index; any
    /// other cursor type throws InvalidOperationException.
    /// </summary>
    protected bool GetYValueFromSeries1Index(ISeries1Index series, out float yValue)
    {
        if (YDimension == null)
        {
            yValue = float.NaN;
            return false;
        }

        var singleDataCursor1Index = DataCursor is SingleDataCursor1Index iDc
            ? iDc
            : throw new InvalidOperationException();
        return GetYValueFromSeries1Index(series, singleDataCursor1Index, YDimension, out yValue);
    }

    /// <summary>
    /// An out-of-range cursor index yields NaN and false. So does any exception raised while
    /// converting the index or reading the value.
    /// </summary>
    protected bool GetYValueFromSeries1Index(
        ISeries1Index series1Index,
        SingleDataCursor1Index dataCursor,
        IDimension yDimension,
        out float yValue
    )
    {
        if (yDimension == null)
        {
            yValue = float.NaN;
            return false;
        }

        var axisSystemSampleIndex = dataCursor.GetIndexForSeries(series1Index, out var timestampIndexMode1);
        if (timestampIndexMode1 == IndexMode.OutOfRange)
        {
            yValue = float.NaN;
            return false;
        }

        try
        {
            var axisSystemDataIndex = yDimension.AxisSystemData.GetAxisSystemDataIndex(axisSystemSampleIndex);
            return TryGetYValue(yDimension, axisSystemDataIndex, out yValue);
        }
        catch
        {
            yValue = float.NaN;
            return false;
        }
    }

    /// <summary>
    /// Supports only value dimensions, not state dimensions, and both cursor indexes must be in
    /// range. ValueMode selects the series accessor. An unknown mode throws NotSupportedException,
    /// but the catch below turns it into NaN and false.
    /// </summary>
    protected bool GetYValueFromSeries2Indexes(out float yValue)
    {
        if (YDimension is not IValueDimension yValueDimension)
        {
            yValue = float.NaN;
            return false;
        }

        GetIndexesForSeries2Indexes(
            out var timestampIndexMode1,
            out var axisSystemSampleIndex1,
            out var timestampIndexMode2,
            out var axisSystemSampleIndex2
        );

        if (timestampIndexMode1 == IndexMode.OutOfRange || timestampIndexMode2 == IndexMode.OutOfRange)
        {
            yValue = float.NaN;
            return false;
        }

        bool found;
        try
        {
            switch (yValueDimension.ValueMode)
            {
                case ValueMode.EngineeringUnits:
                    found = ((ISeries2Indexes) Series!).GetValue(
                        axisSystemSampleIndex1,
                        axisSystemSampleIndex2,
                        yValueDimension.SeriesDimension,
                        out yValue
                    );
                    break;

                case ValueMode.Fsd:
                    found = ((ISeries2Indexes) Series!).GetFsdValue(
                        axisSystemSampleIndex1,
                        axisSystemSampleIndex2,
                        yValueDimension.SeriesDimension,
                        out yValue
                    );
                    break;

                case ValueMode.Decibels:
                    found = ((ISeries2Indexes) Series!).GetDecibelValue(
                        axisSystemSampleIndex1,
                        axisSystemSampleIndex2,
                        yValueDimension.SeriesDimension,
                        out yValue
                    );
                    break;

                case ValueMode.DecibelsFsd:
                    found = ((ISeries2Indexes) Series!).GetDecibelFsdValue(
                        axisSystemSampleIndex1,
                        axisSystemSampleIndex2,
                        yValueDimension.SeriesDimension,
                        out yValue
                    );
                    break;

                default:
                    throw new NotSupportedException($"ValueMode==[{yValueDimension.ValueMode}]");
            }
        }
        catch
        {
            yValue = float.NaN;
            found = false;
        }

        return found;
    }

    #region Private methods

    /// <summary>
    /// A value dimension returns its deviation from the baseline when its AxisSystemData is in
    /// Deviation baseline mode, and its plain value otherwise. A state dimension uses TryGetValue.
    /// Any other dimension kind yields NaN and false.
    /// </summary>
    private static bool TryGetYValue(
        IDimension yDimension,
        double axisSystemDataIndex,
        out float yValue
    )
    {
        switch (yDimension)
        {
            case IValueDimension yValueDimension:
            {
                if (yDimension.AxisSystemData.BaselineMode.Equals(BaselineMode.Deviation))
                {
                    return yValueDimension.GetBaselineDeviationValue(axisSystemDataIndex, out yValue);
                }

                return yValueDimension.GetValue(axisSystemDataIndex, out yValue);
            }
            case IStateDimension states:
                return states.TryGetValue(axisSystemDataIndex, out yValue);

            default:
                yValue = float.NaN;
                return false;
        }
    }

    private void AddVerticalLine()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
            Chart.ChartAdapter.GetLightningChart().ViewXY.LineSeriesCursors.Add(VerticalLine!)
        );
    }

    private void RemoveVerticalLine()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
            Chart.ChartAdapter.GetLightningChart().ViewXY.LineSeriesCursors.Remove(VerticalLine!)
        );
    }

    /// <summary>
    /// Lines and trackers are added in the same batch so that they always appear together.
    /// </summary>
    private void AddHorizontalLines()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            var viewXy = Chart.ChartAdapter.GetLightningChart().ViewXY;

            foreach (var horizontalLine in HorizontalLines!)
            {
                viewXy.ConstantLines.Add(horizontalLine);
            }

            foreach (var trackerAnnotation in _trackerAnnotations!)
            {
                viewXy.Annotations.Add(trackerAnnotation);
            }
        });
    }

    private void RemoveHorizontalLines()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            var viewXy = Chart.ChartAdapter.GetLightningChart().ViewXY;

            foreach (var horizontalLine in HorizontalLines!)
            {
                viewXy.ConstantLines.Remove(horizontalLine);
            }

            foreach (var trackerAnnotation in _trackerAnnotations!)
            {
                viewXy.Annotations.Remove(trackerAnnotation);
            }
        });
    }

    /// <summary>
    /// Unit, rectifier, angle-convention and value-mode events are watched on every value dimension
    /// across all segments. Baseline and slow-roll events are watched only on YDimension's
    /// AxisSystemData. Every one of them ends in RefreshView.
    /// </summary>
    private void RegisterYDimensionEvents()
    {
        foreach (var dimension in _yDimensions.OfType<IValueDimension>())
        {
            dimension.UnitChanged += OnYDimensionChanged;
            dimension.RectifierChanged += OnYDimensionChanged;
            dimension.AngleConventionChanged += OnYDimensionChanged;
            dimension.ValueModeChanged += OnYDimensionChanged;
        }

        if (YDimension != null)
        {
            YDimension.AxisSystemData.BaselineModeChanged += OnBaselineModeChanged;
            YDimension.AxisSystemData.BaselineDataChanged += OnBaselineDataChanged;
            YDimension.AxisSystemData.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
            YDimension.AxisSystemData.SlowRollDataChanged += OnSlowRollDataChanged;
        }
    }

    /// <summary>
    /// Must remove exactly the set of handlers that RegisterYDimensionEvents added.
    /// </summary>
    private void UnregisterYDimensionEvents()
    {
        foreach (var dimension in _yDimensions.OfType<IValueDimension>())
        {
            dimension.UnitChanged -= OnYDimensionChanged;
            dimension.RectifierChanged -= OnYDimensionChanged;
            dimension.AngleConventionChanged -= OnYDimensionChanged;
            dimension.ValueModeChanged -= OnYDimensionChanged;
        }

        if (YDimension != null)
        {
            YDimension.AxisSystemData.BaselineModeChanged -= OnBaselineModeChanged;
            YDimension.AxisSystemData.BaselineDataChanged -= OnBaselineDataChanged;
            YDimension.AxisSystemData.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
            YDimension.AxisSystemData.SlowRollDataChanged -= OnSlowRollDataChanged;
        }
    }

    /// <summary>
    /// The mouse events set the primary tracking flag; OnVerticalLinePositionChanged checks that
    /// flag to tell a user drag from a programmatic move.
    /// </summary>
    private void RegisterVerticalLineEvents()
    {
        VerticalLine!.PositionChanged += OnVerticalLinePositionChanged;
        VerticalLine.MouseUp += OnVerticalLineMouseUp;
        VerticalLine.MouseDown += OnVerticalLineMouseDown;
        VerticalLine.MouseOverOff += OnVerticalLineMouseOverOff;
    }

    private void UnregisterVerticalLineEvents()
    {
        VerticalLine!.PositionChanged -= OnVerticalLinePositionChanged;
        VerticalLine.MouseUp -= OnVerticalLineMouseUp;
        VerticalLine.MouseDown -= OnVerticalLineMouseDown;
        VerticalLine.MouseOverOff -= OnVerticalLineMouseOverOff;
    }

    /// <summary>
    /// Same pattern as the vertical line, but driving the secondary tracking flag read by
    /// OnHorizontalLineValueChanged.
    /// </summary>
    private void RegisterHorizontalLinesEvents()
    {
        foreach (var horizontalLine in HorizontalLines!)
        {
            horizontalLine.ValueChanged += OnHorizontalLineValueChanged;
            horizontalLine.MouseUp += OnHorizontalLineMouseUp;
            horizontalLine.MouseDown += OnHorizontalLineMouseDown;
            horizontalLine.MouseOverOff += OnHorizontalLineMouseOverOff;
        }
    }

    private void UnregisterHorizontalLinesEvents()
    {
        foreach (var horizontalLine in HorizontalLines!)
        {
            horizontalLine.ValueChanged -= OnHorizontalLineValueChanged;
            horizontalLine.MouseUp -= OnHorizontalLineMouseUp;
            horizontalLine.MouseDown -= OnHorizontalLineMouseDown;
            horizontalLine.MouseOverOff -= OnHorizontalLineMouseOverOff;
        }
    }

    /// <summary>
    /// When a Y axis range changes, the visibility of that axis's line and tracker is re-evaluated.
    /// </summary>
    private void RegisterYAxesEvents() =>
        _yAxes!.ForEach(a => a.RangeChanged += OnYAxisRangeChanged);

    private void UnregisterYAxesEvents() =>
        _yAxes!.ForEach(a => a.RangeChanged -= OnYAxisRangeChanged);

    /// <summary>
    /// After AddVerticalLine runs, the flag is set directly; setting it through VerticalLineVisible
    /// would add the cursor to the chart a second time.
    /// </summary>
    private void InitializeVerticalLine(Color color)
    {
        VerticalLine = new LineSeriesCursor
        {
            SnapToPoints = SnapToPoints,
            Style = CursorStyle.Vertical,
            LineStyle =
            {
                Pattern = (LinePattern)1431655765,
                PatternScale = 7,
                Width = 1,
                Color = color
            }
        };
        AddVerticalLine();
        _verticalLineVisible = true;

        RegisterVerticalLineEvents();
    }

    /// <summary>
    /// Builds one line and one tracker per Y axis, each bound to XAxis and that Y axis. The lines
    /// start at value 0 with user interaction off, and the visibility flag is set directly, as for
    /// the vertical line.
    /// </summary>
    private void InitializeHorizontalLines(Color color)
    {
        var lightningChart = Chart.ChartAdapter.GetLightningChart();

        HorizontalLines = new ConstantLine[_yAxes!.Length];
        _trackerAnnotations = new AnnotationXY[_yAxes.Length];
        for (var i = 0; i < _yAxes.Length; i++)
        {
            HorizontalLines[i] = new ConstantLine(lightningChart.ViewXY, XAxis, _yAxes[i])
            {
                ShowInLegendBox = false,
                LineStyle =
                {
                    Pattern = (LinePattern)0x55555555,
                    PatternScale = 7,
                    Width = 1,
                    Color = color
                },
                AllowUserInteraction = false,
                AllowMoveByUser = false,
                Value = 0
            };
            _trackerAnnotations[i] = AnnotationHelper.CreateRectangleAnnotation(
                color
                , 14
                , 14
                , 0
                , 0
                , lightningChart.ViewXY,
                XAxis,
                _yAxes[i]);
        }
        AddHorizontalLines();
        _horizontalLinesVisible = true;

        RegisterHorizontalLinesEvents();
    }

    private void ApplySnapToPointsToVerticalLine()
    {
        VerticalLine!.SnapToPoints = SnapToPoints;
    }

    private void OnVerticalLineMouseUp(
        object? sender,
        MouseEventArgs mouseEventArgs
    )
    {
        IsInPrimaryMouseTrackingSession = false;
    }

    private void OnVerticalLineMouseDown(
        object? sender,
        MouseEventArgs mouseEventArgs
    )
    {
        IsInPrimaryMouseTrackingSession = true;
    }

    /// <summary>
    /// Moving off the line also ends the session, so tracking stops even if no mouse-up reaches the
    /// line.
    /// </summary>
    private void OnVerticalLineMouseOverOff(
        object? sender,
        MouseEventArgs mouseEventArgs
    )
    {
        IsInPrimaryMouseTrackingSession = false;
    }

    private void OnHorizontalLineMouseUp(
        object? sender,
        MouseEventArgs mouseEventArgs
    )
    {
        IsInSecondaryMouseTrackingSession = false;
    }

    private void OnHorizontalLineMouseDown(
        object? sender,
        MouseEventArgs mouseEventArgs
    )
    {
        IsInSecondaryMouseTrackingSession = true;
    }

    private void OnHorizontalLineMouseOverOff(
        object? sender,
        MouseEventArgs mouseEventArgs
    )
    {
        IsInSecondaryMouseTrackingSession = false;
    }

    /// <summary>
    /// Trackers always follow the X position; the clamping and the background update run only
    /// during a user drag. For example, with MinValueAtXAxis 2 and a drag to 1.5, the line is set
    /// back to 2. The handler is detached during that set so it does not run again recursively.
    /// </summary>
    private void OnVerticalLinePositionChanged(
        object? sender,
        EventArgs e
    )
    {
        UpdateTrackersPositionX();

        if (!IsInPrimaryMouseTrackingSession)
            return;

        if (MinValueAtXAxis is { } minValueAtXAxis && VerticalLine!.ValueAtXAxis < minValueAtXAxis)
        {
            VerticalLine.PositionChanged -= OnVerticalLinePositionChanged;
            ImmediateBeginUpdate();
            try
            {
                VerticalLine.ValueAtXAxis = minValueAtXAxis;
                UpdateTrackersPositionX();
            }
            finally
            {
                ImmediateEndUpdate();
                VerticalLine.PositionChanged += OnVerticalLinePositionChanged;
            }
        }

        if (MaxValueAtXAxis is { } maxValueAtXAxis && VerticalLine!.ValueAtXAxis > maxValueAtXAxis)
        {
            VerticalLine.PositionChanged -= OnVerticalLinePositionChanged;
            ImmediateBeginUpdate();
            try
            {
                VerticalLine.ValueAtXAxis = maxValueAtXAxis;
                UpdateTrackersPositionX();
            }
            finally
            {
                ImmediateEndUpdate();
                VerticalLine.PositionChanged += OnVerticalLinePositionChanged;
            }
        }

        // Read after clamping, so the background task receives the clamped value.
        var valueAtXAxis = VerticalLine!.ValueAtXAxis;

        MonitoredTask.ExecuteTask(() =>
        {
            if (_updateSemaphore.WaitOne(0))
            {
                try
                {
                    lock (_updateLock)
                    {
                        // The update runs only if the event came from this view's vertical line.
                        if (sender == VerticalLine)
                        {
                            UpdateVerticalDataCursor(valueAtXAxis);
                        }
                    }
                }
                finally
                {
                    _updateSemaphore.Release();
                }
            }
        }, $"{Chart.ChartAdapter.GetType().Name} - {Series}");
    }

    /// <summary>
    /// Every tracker takes the vertical line's X, so each sits where the vertical line crosses its
    /// own horizontal line.
    /// </summary>
    private void UpdateTrackersPositionX()
    {
        foreach (var trackerAnnotation in _trackerAnnotations!)
        {
            trackerAnnotation.LocationAxisValues.X = VerticalLine!.ValueAtXAxis;
        }
    }

    /// <summary>
    /// Visible only while the line's value lies within its axis's Minimum to Maximum, both ends
    /// included. For example, on an axis from 0 to 10, a value of 12 hides both the line and its
    /// tracker.
    /// </summary>
    private void UpdateHorizontalLineAndTrackerVisibility(int index)
    {
        var horizontalLine = HorizontalLines![index];
        var isVisible = horizontalLine.Value >= _yAxes![index].Minimum && horizontalLine.Value <= _yAxes[index].Maximum;
        _trackerAnnotations![index].Visible = isVisible;
        horizontalLine.Visible = isVisible;
    }

    /// <summary>
    /// Finds the line's index by equality, updates its visibility and its tracker's Y, then passes
    /// the value on only during a user drag; a sender that is not one of these lines throws.
    /// Overlapping updates are dropped, as for the vertical line.
    /// </summary>
    private void OnHorizontalLineValueChanged(
        object? sender,
        EventArgs e
    )
    {
        var horizontalLine = (ConstantLine)sender!;
        var index = HorizontalLines!.FindIndex(hl => hl.Equals(horizontalLine));
        if (index == -1)
            throw new InvalidOperationException(@"Impossible to find a matching HorizontalLine");

        UpdateHorizontalLineAndTrackerVisibility(index);
        _trackerAnnotations![index].LocationAxisValues.Y = horizontalLine.Value;

        if (!IsInSecondaryMouseTrackingSession)
            return;

        MonitoredTask.ExecuteTask(() =>
        {
            if (_updateSemaphore.WaitOne(0))
            {
                try
                {
                    lock (_updateLock)
                    {
                        if (HorizontalLines!.Contains(sender))
                        {
                            UpdateHorizontalDataCursor(horizontalLine.Value);
                        }
                    }
                }
                finally
                {
                    _updateSemaphore.Release();
                }
            }
        }, $"{Chart.ChartAdapter.GetType().Name} - {Series}");
    }

    /// <summary>
    /// Subclasses turn the dragged X or Y value into a data-cursor change; these run on a
    /// background task under _updateLock.
    /// </summary>
    protected abstract void UpdateVerticalDataCursor(double xValue);

    protected abstract void UpdateHorizontalDataCursor(double yValue);

    #endregion

    #region YDimension Event Handlers

    /// <summary>
    /// Every Y dimension or baseline change only triggers a redraw through RefreshView.
    /// </summary>
    private void OnYDimensionChanged(object? sender, EventArgs eventArgs) =>
        RefreshView();

    private void OnBaselineModeChanged(
        AxisSystemData sender,
        EventArgs args
    ) =>
        RefreshView();

    private void OnBaselineDataChanged(
        AxisSystemData sender,
        EventArgs eventArgs
    ) =>
        RefreshView();

    private void OnApplySlowRollCompensationChanged(
        AxisSystemData sender,
        EventArgs args
    ) =>
        RefreshView();

    private void OnSlowRollDataChanged(
        AxisSystemData sender,
        EventArgs args
    ) =>
        RefreshView();

    #endregion

    #region Y Axis Event Handlers

    /// <summary>
    /// Maps the axis back to its index; an axis that is not one of _yAxes throws.
    /// </summary>
    private void OnYAxisRangeChanged(
        object sender,
        RangeChangedEventArgs rangeChangedEventArgs
    )
    {
        var axisY = (AxisY)sender;
        var index = _yAxes!.FindIndex(a => a.Equals(axisY));
        if (index == -1)
            throw new InvalidOperationException(@"Impossible to find a matching yAxis");

        UpdateHorizontalLineAndTrackerVisibility(index);
    }

    #endregion
}
