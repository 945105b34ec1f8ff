/*
 * Mirrors a Cartesian2DStateChartSeries into a LightningChart PointLineSeries that sits on the
 * chart's first X axis and on the Y axis wrapping the series' state axis. The constructor finds
 * that axis, builds and styles the series, and then subscribes to the base series' visibility,
 * selection and style events, each of which reapplies the style. The interface methods bring data
 * changes in. They either patch the Lightning point array (append, drop the first point, replace X
 * or Y) or rebuild it from the base series' full value lists. Derived classes supply the
 * conversion between the typed X value and the axis double.
 */
using System.Drawing;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewXY;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning;

/// <summary>
/// TX is the X value type. SetYValues reads X back from the stored axis doubles through
/// AxisValueToTypedValue, so the two abstract conversions have to invert each other.
/// </summary>
public abstract class LightningCartesian2DStateChartSeriesAdapter<TX> : LightningChartSeriesAdapter,
                                                                        ICartesian2DChartSeriesAdapter<TX>
{
    #region Constructors and Destructors

    protected LightningCartesian2DStateChartSeriesAdapter(
        Cartesian2DStateChartSeries<TX> baseSeries,
        ChartControl chartControl) : base(chartControl)
    {
        this.BaseSeries = baseSeries;
        this._yAxis = this.BaseSeries.YCurveDimension.StateAxis;
        // The Graphics object is created before InitializeLightningSeries because that path calls
        // ApplyStyle, which reads the screen DPI from it.
        this._graphics = LightningChart.CreateGraphics();
        this.InitializeLightningSeries();
        // Hooked last, once initialization has run and the initial style has been applied.
        this.RegisterBaseSeriesEvents();
    }

    #endregion

    #region Fields

    /// <summary>
    /// Marker sizes are given in points and scaled by the screen DPI in ApplyStyle. For example, 6
    /// pt at 96 DPI gives 6 * 96 / 72 = 8 pixels.
    /// </summary>
    private const int POINTS_PER_INCH = 72;

    /// <summary>
    /// Breaking value given to the series' DataBreaking in InitializePointLineSeries; it is
    /// protected so derived adapters can use it too.
    /// </summary>
    protected const double DATA_BREAKING_VALUE = double.NaN;

    protected const string DATA_BREAKING_TAG = "BREAK";

    /// <summary>
    /// State axis of the base series' Y curve dimension, captured once. SolveNearestDataPoint looks
    /// for the Y chart axis that wraps it.
    /// </summary>
    private readonly StateAxis _yAxis;

    /// <summary>
    /// Used only to read the DPI. ApplyStyle and Dispose both lock on it, so the DPI is not read
    /// after Dispose has disposed it.
    /// </summary>
    private readonly Graphics _graphics;
   
    /// <summary>
    /// Position of the last left-button press on the series. OnLightningSeriesMouseClick compares
    /// against it to tell a click from a drag.
    /// </summary>
    private Point _lastMouseLeftButtonClickPosition = new(0, 0);
    
    private readonly Logger _logger = LoggerProvider.GetLogger(string.Empty);

    #endregion

    #region Public properties

    protected Cartesian2DStateChartSeries<TX> BaseSeries { get; }
    protected PointLineSeries LightningSeries { get; private set; }

    /// <summary>
    /// Null if the chart adapter's chart is not a CartesianChart, because of the as cast.
    /// </summary>
    protected CartesianChart CartesianChart => this.ChartAdapter.Chart as CartesianChart;

    protected ViewXY LightningViewXy => this.LightningChart.ViewXY;

    /// <summary>
    /// The first X axis: the series is created on it, and the DateTime adapter converts values
    /// through it.
    /// </summary>
    protected AxisX XAxis => this.LightningViewXy.XAxes[0];

    protected override ChartSeries ChartSeries => this.BaseSeries;
    #endregion

    #region Implemented interfaces

    #region ICartesian2DChartSeriesAdapter

    /// <summary>
    /// Finds the series point nearest to the screen position (x, y) and its pixel distance. It
    /// returns false, with the preset distance double.MaxValue and index -1, when there is no
    /// Lightning series, when the Y axis is hidden, or when the axis lies outside the active
    /// segment of a segmented chart.
    /// </summary>
    public bool SolveNearestDataPoint(
        int x,
        int y,
        out double distance,
        out int nearestPointIndex)
    {
        distance = double.MaxValue;
        nearestPointIndex = -1;

        if (this.LightningSeries == null)
        {
            return false;
        }

        // Single throws unless exactly one Y chart axis wraps this series' state axis and, in a
        // segmented chart, the series' chart position.
        var yAxis = (AxisY)((LightningStateAxisAdapter)this.CartesianChart.YChartAxes.Single(yChartAxis => yChartAxis.Axis.Equals(this._yAxis) &&
                                                                                                          (!this.CartesianChart.IsSegmented || this.BaseSeries.Curve.ChartPositionIndex < 0 || yChartAxis.ChartPositionIndex == this.BaseSeries.Curve.ChartPositionIndex)).AxisAdapter).LightningAxisXy;

        // A hidden axis excludes this series from hit testing. So does, in a segmented chart, an
        // axis outside the active segment.
        if (!yAxis.Visible || (this.CartesianChart.IsSegmented && ((LightningCartesian2DChartAdapter)this.CartesianChart.ChartAdapter).ActiveSegment != yAxis.SegmentIndex))
        {
            return false;
        }

        double nearestDataPointX;
        double nearestDataPointY;

        if (!this.LightningSeries.SolveNearestDataPointByCoord(x, y, out nearestDataPointX, out nearestDataPointY, out nearestPointIndex))
        {
            return false;
        }

        // The library returns the nearest point in axis values. Both values are mapped back to
        // pixel coordinates, so the distance is in the same units as x and y.
        var nearestDataPointXCoord = this.XAxis.ValueToCoord(nearestDataPointX);
        var nearestDataPointYCoord = yAxis.ValueToCoord(nearestDataPointY);

        // Euclidean pixel distance. For example, a click at (100, 50) and a point at (103, 54)
        // give sqrt(9 + 16) = 5.
        distance = Math.Sqrt(Math.Pow(x - nearestDataPointXCoord, 2) + Math.Pow( y - nearestDataPointYCoord , 2));

        return true;
    }

    /// <summary>
    /// Replaces only the Y values and keeps the current X positions. X is recovered from each
    /// stored point through AxisValueToTypedValue, and then the series is cleared and refilled. A
    /// count that differs from the current point count is logged and leaves the series unchanged.
    /// </summary>
    public void SetYValues(IEnumerable<float> yValues)
    {
        var yArray = yValues.ToArray();
        var yValuesCount = yArray.Length;

        var points = this.LightningSeries.Points;

        if (yValuesCount != this.LightningSeries.PointCount)
        {
            this._logger.Information("YValuesCount {YValuesCount} does not match lightningSeriesPt count {PointCount}");
            return;
        }

        var xValues = new TX[yValuesCount];

        // i and j advance together, so both index the same point.
        for (int i = 0, j = 0; i < yValuesCount; i++, j++)
        {
            xValues[i] = this.AxisValueToTypedValue(points[j].X);
        }

        this.ClearSeriesAndAddPoints(xValues, yArray);
    }

    /// <summary>
    /// Removes points after the base series has dropped them. The indexes only choose a path.
    /// Removing as many as the series holds clears it. Removing index 0 alone shifts the point
    /// array. Anything else rebuilds from the base series' current values, so the result matches
    /// whatever the base series now holds.
    /// </summary>
    public void RemoveValuePairs(IEnumerable<int> currentOperationIndexes)
    {
        this.InvokeInChartControlWithBeginEndUpdate(() =>
                                                    {
                                                        try
                                                        {
                                                            var operationCount = currentOperationIndexes.Count();
                                                            if (operationCount == this.LightningSeries.PointCount)
                                                            {
                                                                this.ClearSeries();
                                                                return;
                                                            }

                                                            if (operationCount == 1 && currentOperationIndexes.First() == 0)
                                                            {
#region Tail intersection optimization

                                                                // Drops the oldest point without converting any X
                                                                // values. For example, five points become a new
                                                                // four-element array copied from source index 1.
                                                                var removeCount = 1;
                                                                var origPoints = this.LightningSeries.Points;
                                                                var newPoints = new SeriesPoint[this.LightningSeries.PointCount - removeCount];

                                                                Array.Copy(origPoints, removeCount, newPoints, 0, this.LightningSeries.PointCount - removeCount);

                                                                this.SetPointLineSeriesPoints(newPoints);
#endregion

                                                                return;
                                                            }

                                                            this.RebuildSeries();
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this._logger.Error(ex, "");
                                                        }
                                                    });
    }

    public void RemoveAllValues()
    {
        this.ClearSeries();
    }

    /// <summary>
    /// Appends when the new pairs start right after the last existing point, and otherwise rebuilds
    /// from the base series. The pairs are ordered by Index first, so the smallest index decides.
    /// With 10 points, indexes 10 and 11 are appended, while an insert at 4 triggers a rebuild.
    /// </summary>
    public void InsertValuesPairs(IEnumerable<Cartesian2DPointInfo<TX>> pointInfos)
    {
        if (!pointInfos.Any())
        {
            return;
        }

        var orderedPointInfos = pointInfos.OrderBy(p => p.Index).ToArray();

        this.InvokeInChartControlWithBeginEndUpdate(() =>
                                                    {
                                                        try
                                                        {
                                                            // Stops once Dispose has begun; Dispose raises this
                                                            // flag before it removes the series from the view.
                                                            if (this.IsDisposing)
                                                            {
                                                                return;
                                                            }

                                                            if (orderedPointInfos[0].Index == this.LightningSeries.PointCount)
                                                            {
                                                                this.AddPoints(orderedPointInfos.Select(p => p.XValue).ToArray(),
                                                                               orderedPointInfos.Select(p => p.YValue).ToArray());
                                                            }
                                                            else
                                                            {
                                                                this.RebuildSeries();
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this._logger.Error(ex, "");
                                                        }
                                                    });
    }

    /// <summary>
    /// Callers must not route update changes here; any call throws.
    /// </summary>
    public void UpdateValuePairs(List<Cartesian2DPointInfo<TX>> pointInfos)
    {
        throw new NotSupportedException("For this series adapter, new values will never get passed by invalidate change events, because values are changed in place without notification of range change");
    }

    /// <summary>
    /// Replaces all points. When the X and Y counts differ, the series is left empty, because
    /// ClearSeriesAndAddPoints clears before it checks the counts.
    /// </summary>
    public void SetAllValues(IReadOnlyList<TX> xValues, IReadOnlyList<float> yValues, IEnumerable<string> labelValues = null)
    {
        this.ClearSeriesAndAddPoints(xValues, yValues);
    }

    /// <summary>
    /// Counterpart of SetYValues. It keeps each point's Y, replaces its X with the converted new
    /// value and swaps in a whole new point array. A count mismatch is logged and changes nothing.
    /// </summary>
    public void SetXValues(IEnumerable<TX> xValues)
    {
        // Materialized once, before the invoke, so the lambda works on a fixed array.
        var xArray = xValues.ToArray();
        this.InvokeInChartControlWithBeginEndUpdate(() =>
                                                    {
                                                        try
                                                        {
                                                            var points = this.LightningSeries.Points;
                                                            var xValuesCount = xArray.Length;

                                                            if (xValuesCount != points.Length)
                                                            {
                                                                this._logger.Information("X values count {XValuesCount} does not match lightningSeries points count {PointCount}",
                                                                                         xValuesCount,
                                                                                         points.Length);
                                                                return;
                                                            }

                                                            var seriesPoints = new SeriesPoint[xValuesCount];

                                                            for (var i = 0; i < xValuesCount; i++)
                                                            {
                                                                var typedValue = xArray[i];
                                                                var axisValue = this.TypedValueToAxisValue(typedValue);

                                                                seriesPoints[i] = new SeriesPoint(axisValue, points[i].Y);
                                                            }

                                                            this.SetPointLineSeriesPoints(seriesPoints);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this._logger.Error(ex, "");
                                                        }
                                                    });
    }
    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Copies the base series' style, visibility and selection state onto the Lightning series. It
    /// runs at creation and on every visible, selected or style change of the base series.
    /// </summary>
    protected virtual void ApplyStyle()
    {
        float dpiX;
        float dpiY;
        lock (this._graphics)
        {
            // Checked under the same lock Dispose takes before disposing _graphics, so a disposed
            // Graphics is not read.
            if (this.IsDisposing)
            {
                return;
            }
            dpiX = this._graphics.DpiX;
            dpiY = this._graphics.DpiY;
        }

        var style = this.BaseSeries.Style;

        this.InvokeInChartControlWithBeginEndUpdate(() =>
                                                    {
                                                        this.ChartAdapter.BeginUpdate();
                                                        try
                                                        {
                                                            // Shown only when the Y curve dimension has a chart
                                                            // position (index >= 0) and the base series is
                                                            // visible.
                                                            this.LightningSeries.Visible = (this.BaseSeries.YCurveDimension.AxisSystemData.ChartPositionIndex >= 0) && this.ChartSeries.Visible;

                                                            this.LightningSeries.LineVisible = style.LineVisible;
                                                            this.LightningSeries.LineStyle.Color = style.CurveColor;
                                                            // Selection swaps in the selected curve width here
                                                            // and the selected marker size below.
                                                            this.LightningSeries.LineStyle.Width = this.ChartSeries.Selected ? style.SelectedCurveWidth : style.CurveWidth;
                                                            this.LightningSeries.LineStyle.Pattern = style.LinePattern.ToLightningLinePattern();

                                                            var markerSize = this.ChartSeries.Selected ? style.SelectedMarkerSize : style.MarkerSize;
                                                            this.LightningSeries.PointsVisible = style.MarkersVisible;
                                                            this.LightningSeries.PointStyle.Color1 = style.CurveColor;
                                                            this.LightningSeries.PointStyle.GradientFill = GradientFillPoint.Solid;
                                                            // Horizontal and vertical DPI are applied separately
                                                            // to the width and the height.
                                                            this.LightningSeries.PointStyle.Width = markerSize * dpiX / POINTS_PER_INCH;
                                                            this.LightningSeries.PointStyle.Height = markerSize * dpiY / POINTS_PER_INCH;

                                                            // Event marker labels follow the series' visibility
                                                            // and the style's label text color.
                                                            this.LightningSeries.SeriesEventMarkers.ForEach(m =>
                                                                                                            {
                                                                                                                m.Label.Visible = this.LightningSeries.Visible;
                                                                                                                m.Label.Color = this.BaseSeries.Style.LabelTextColor;
                                                                                                            });

                                                            this.LightningSeries.Highlight = Highlight.Off;
                                                        }
                                                        finally
                                                        {
                                                            this.ChartAdapter.EndUpdate();
                                                        }
                                                    });
    }

    /// <summary>
    /// Picks the Lightning Y axis for this curve and then creates the series on it. If no matching
    /// Y chart axis is found, the method returns early and LightningSeries stays null, which
    /// SolveNearestDataPoint checks for.
    /// </summary>
    private void InitializeLightningSeries()
    {
        var yCurveDimension = this.BaseSeries.YCurveDimension;

        AxisY? lightningYAxis = null;

        var isCartesian2DChartSegmented = this.BaseSeries.Cartesian2DChart.IsSegmented;

        // In a segmented chart, a negative chart position makes the lookup go by state axis alone.
        // SingleOrDefault yields null if no axis matches and throws if several do.
        if (isCartesian2DChartSegmented && this.BaseSeries.Curve.ChartPositionIndex < 0)
        {
            var chartAxis = this.BaseSeries.Cartesian2DChart.YChartAxes.SingleOrDefault(a => a.Axis == yCurveDimension.StateAxis);
            lightningYAxis = (AxisY)chartAxis?.AxisAdapter.GetLightningAxisXy();

            if (lightningYAxis == null)
            {
                this._logger.Warning("Lightning axis could not be determined because the curve was added only to a stack segment of the chart, for which the other curves were removed");
                return;
            }
        }
        else
        {
            // Otherwise, among the axes wrapping the state axis, a segmented chart takes the one
            // at the curve's chart position, and a plain chart expects at most one.
            var yCurveDimensionChartAxes = this.BaseSeries.Cartesian2DChart.YChartAxes.Where(a => a.Axis == yCurveDimension.StateAxis);

            var chartAxis = isCartesian2DChartSegmented
                                ? yCurveDimensionChartAxes.SingleOrDefault(a => a.ChartPositionIndex == this.BaseSeries.Curve.ChartPositionIndex)
                                : yCurveDimensionChartAxes.SingleOrDefault();

            if (chartAxis == null)
            {
                // No axis found: return without a series and without logging.
                return;
            }
            lightningYAxis = (AxisY)chartAxis.AxisAdapter.GetLightningAxisXy();
        }

        this.InvokeInChartControlWithBeginEndUpdate(() =>
                                                    {
                                                        try
                                                        {
                                                            this.InitializePointLineSeries(lightningYAxis);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this._logger.Error(ex, "");
                                                        }
                                                    });
    }

    /// <summary>
    /// Creates the series on the first X axis and the given Y axis, applies the style before adding
    /// it to the view, and hooks the mouse events last.
    /// </summary>
    private void InitializePointLineSeries(AxisY lightningYAxis)
    {
        this.LightningSeries = new PointLineSeries(this.LightningViewXy,
                                                   this.LightningViewXy.XAxes[0],
                                                   lightningYAxis);
        this.LightningSeries.LimitYToStackSegment = false;

        // Enable data breaking and set breaking value
        this.LightningSeries.DataBreaking.Enabled = true;
        // With data breaking enabled, points carrying DATA_BREAKING_VALUE split the line rather
        // than being joined to their neighbours.
        this.LightningSeries.DataBreaking.Value = DATA_BREAKING_VALUE;

        this.ApplyStyle();

        this.LightningViewXy.PointLineSeries.Add(this.LightningSeries);

        this.RegisterLightningSeriesEvents();
    }

    protected abstract TX AxisValueToTypedValue(double axisValue);
    protected abstract double TypedValueToAxisValue(TX typedValue);

    /// <summary>
    /// Converts each X through TypedValueToAxisValue and appends all pairs in one call. The loop
    /// runs over yValues.Count, so xValues needs at least that many entries; the callers pass lists
    /// of equal length.
    /// </summary>
    private void AddPoints(IReadOnlyList<TX> xValues, IReadOnlyList<float> yValues)
    {
        var seriesPointsList = new List<SeriesPoint>();

        for (var i = 0; i < yValues.Count; i++)
        {
            var yValue = yValues[i];

            var xValueDouble = this.TypedValueToAxisValue(xValues[i]);

            seriesPointsList.Add(new SeriesPoint(xValueDouble, yValue));
        }

        this.LightningSeries.AddPoints(seriesPointsList.ToArray(), false);
    }

    /// <summary>
    /// Clears, then adds only when the counts match. InvalidateData runs in either case, so the
    /// cleared or refilled data is taken up.
    /// </summary>
    private void ClearSeriesAndAddPoints(IReadOnlyList<TX> xValues, IReadOnlyList<float> yValues)
    {
        this.InvokeInChartControlWithBeginEndUpdate(() =>
                                                    {
                                                        try
                                                        {
                                                            this.ClearSeries();

                                                            if ((xValues.Count == yValues.Count))
                                                            {
                                                                this.AddPoints(xValues, yValues);
                                                            }

                                                            this.LightningSeries.InvalidateData();
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this._logger.Error(ex, "");
                                                        }
                                                    });
    }

    /// <summary>
    /// Swaps in a whole point array and, by default, invalidates the data afterwards. Exceptions
    /// are logged, not rethrown.
    /// </summary>
    private void SetPointLineSeriesPoints(SeriesPoint[] seriesPoints, bool invalidateData = true)
    {
        try
        {
            this.LightningSeries.Points = seriesPoints;
            if (invalidateData)
            {
                this.LightningSeries.InvalidateData();
            }
        }
        catch (Exception ex)
        {
            this._logger.Error(ex, "");
        }
    }

    /// <summary>
    /// Reloads every pair from the base series. This is the fallback for changes the adapter does
    /// not patch in place.
    /// </summary>
    private void RebuildSeries()
    {
        var xValues = this.BaseSeries.GetXValues();
        var yValues = this.BaseSeries.GetYValues();

        this.ClearSeriesAndAddPoints(xValues, yValues);
    }

    /// <summary>
    /// Empties the series and invalidates it, so the cleared state is taken up.
    /// </summary>
    private void ClearSeries()
    {
        this.InvokeInChartControlWithBeginEndUpdate(() =>
                                                    {
                                                        try
                                                        {
                                                            this.LightningSeries.Clear();
                                                            this.LightningSeries.InvalidateData();
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this._logger.Error(ex, "");
                                                        }
                                                    });
    }

    /// <summary>
    /// All three events lead to ApplyStyle.
    /// </summary>
    private void RegisterBaseSeriesEvents()
    {
        if (this.BaseSeries == null)
        {
            return;
        }

        this.BaseSeries.VisibleStateChanged += this.OnBaseSeriesVisibleStateChanged;
        this.BaseSeries.SelectedStateChanged += this.OnBaseSeriesSelectedStateChanged;
        this.BaseSeries.Style.StyleChanged += this.OnBaseSeriesStyleChanged;
    }

    private void UnregisterBaseSeriesEvents()
    {
        if (this.BaseSeries == null)
        {
            return;
        }

        this.BaseSeries.VisibleStateChanged -= this.OnBaseSeriesVisibleStateChanged;
        this.BaseSeries.SelectedStateChanged -= this.OnBaseSeriesSelectedStateChanged;
        this.BaseSeries.Style.StyleChanged -= this.OnBaseSeriesStyleChanged;
    }

    private void RegisterLightningSeriesEvents()
    {
        this.LightningSeries.MouseDown += this.OnLightningSeriesMouseDown;
        this.LightningSeries.MouseClick += this.OnLightningSeriesMouseClick;
    }

    /// <summary>
    /// The null check is needed because initialization can end without creating a series.
    /// </summary>
    private void UnregisterLightningSeriesEvents()
    {
        if (this.LightningSeries == null)
        {
            return;
        }

        this.LightningSeries.MouseDown -= this.OnLightningSeriesMouseDown;
        this.LightningSeries.MouseClick -= this.OnLightningSeriesMouseClick;
    }

    #endregion

    #region Event Handling

    private void OnBaseSeriesVisibleStateChanged(object sender, EventArgs e)
    {
        this.ApplyStyle();
    }

    private void OnBaseSeriesSelectedStateChanged(object sender, EventArgs e)
    {
        this.ApplyStyle();
    }

    private void OnBaseSeriesStyleChanged(object sender, EventArgs e)
    {
        this.ApplyStyle();
    }

    /// <summary>
    /// Records the press position of the left button only.
    /// </summary>
    private void OnLightningSeriesMouseDown(object sender, MouseEventArgs mouseEventArgs)
    {
        if (mouseEventArgs.Button == MouseButtons.Left)
        {
            this._lastMouseLeftButtonClickPosition.X = mouseEventArgs.X;
            this._lastMouseLeftButtonClickPosition.Y = mouseEventArgs.Y;
        }
    }

    /// <summary>
    /// Toggles selection only when the click comes at the same point as the press, so a drag across
    /// the series does not select it. For example, a press at (40, 20) followed by a click at (40,
    /// 20) toggles, while a click at (42, 20) does not.
    /// </summary>
    private void OnLightningSeriesMouseClick(object sender, MouseEventArgs mouseEventArgs)
    {
        if ((mouseEventArgs.Button == MouseButtons.Left) && ((this._lastMouseLeftButtonClickPosition.X == mouseEventArgs.X) && (this._lastMouseLeftButtonClickPosition.Y == mouseEventArgs.Y)))
        {
            this.ChartSeries.Selected = !this.ChartSeries.Selected;
        }
    }

    /// <summary>
    /// Teardown order: the flag is raised first so InsertValuesPairs and ApplyStyle stop, the mouse
    /// handlers are removed, the series leaves the view, the Graphics is disposed under its lock,
    /// and the base series handlers are removed last. Failures are logged, not thrown.
    /// </summary>
    public override void Dispose()
    {
        try
        {
            this.IsDisposing = true;

            this.UnregisterLightningSeriesEvents();

            this.InvokeInChartControlWithBeginEndUpdate(() =>
                                                        {
                                                            try
                                                            {
                                                                if (this.LightningViewXy != null && this.LightningSeries != null)
                                                                {
                                                                    this.LightningViewXy.PointLineSeries.Remove(this.LightningSeries);
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                this._logger.Error(ex, "");
                                                            }
                                                        });

            lock (this._graphics)
            {
                this._graphics.Dispose();
            }

            this.UnregisterBaseSeriesEvents();
        }
        catch (Exception ex)
        {
            this._logger.Error(ex, "");
        }
    }

    #endregion
}
