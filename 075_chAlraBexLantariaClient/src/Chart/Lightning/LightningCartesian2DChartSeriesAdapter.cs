using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewXY;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// Subclasses supply only the conversion between TX and the double used on the Lightning X
    /// axis. Every point written to the series passes through TypedValueToAxisValue, and SetYValues
    /// reads X back through AxisValueToTypedValue.
    /// </summary>
    public abstract class LightningCartesian2DChartSeriesAdapter<TX> : LightningChartSeriesAdapter, ICartesian2DChartSeriesAdapter<TX>, IChartSeriesAdapterWithNearestDataPointDetection
    {
        private readonly Logger _logger = LoggerProvider.GetLogger(typeof(LightningCartesian2DChartSeriesAdapter<TX>).FullName);

        /// <summary>
        /// Marker sizes in the style are in points; ApplyStyle multiplies them by the screen DPI
        /// and divides by this constant to get pixels, e.g. 6 pt at 96 DPI gives 6 * 96 / 72 = 8
        /// px.
        /// </summary>
        private const int POINTS_PER_INCH = 72;

        /// <summary>
        /// Y value of each inserted break point. It has to equal the DataBreaking.Value set in
        /// InitializePointLineSeries (NaN) so that the Lightning series leaves a gap there.
        /// </summary>
        protected const double DATA_BREAKING_VALUE = double.NaN;
        /// <summary>
        /// Tag put on each break point so that RemoveValuePairs, SetYValues, SetXValues and
        /// TranslateIndexWithoutRolloverExtraPoints can locate a three-point rollover group; the
        /// literal "BREAK" used in TranslateIndexWithoutRolloverExtraPoints must stay equal to it.
        /// </summary>
        protected const string DATA_BREAKING_TAG = "BREAK";

        /// <summary>
        /// Value axis of the series' Y curve dimension. Its FullDisplayRange sets the rollover half
        /// cycle, and changes to that range trigger a full rebuild.
        /// </summary>
        private readonly ValueAxis _yAxis;
        /// <summary>
        /// Created from the chart control only to read the screen DPI in ApplyStyle. ApplyStyle and
        /// Dispose both lock on it, so a DPI read never overlaps its disposal.
        /// </summary>
        private readonly Graphics _graphics;

        /// <summary>
        /// True when the Y unit belongs to the angle unit group; only then are rollover extra
        /// points inserted, skipped or translated.
        /// </summary>
        private readonly bool _applyPhaseRollover;
        /// <summary>
        /// Position of the last left mouse-down on the series, compared on click so that a press,
        /// drag and release elsewhere does not toggle selection.
        /// </summary>
        private Point _lastMouseLeftButtonClickPosition = new Point(0, 0);
        /// <summary>
        /// Number of rollover extra points currently in the Lightning series, changed only in steps
        /// of three or reset to zero. LightningSeries.PointCount minus this value is the number of
        /// real data points, which the append, removal and size checks rely on.
        /// </summary>
        private int _phaseRolloverExtraPointsCounter;

        /// <summary>
        /// Maps a typed X value to the double used on the Lightning X axis; every X written to the
        /// series goes through it.
        /// </summary>
        protected abstract double TypedValueToAxisValue(TX typedValue);
        /// <summary>
        /// Inverse of TypedValueToAxisValue, used by SetYValues to recover the typed X values of
        /// the existing points.
        /// </summary>
        protected abstract TX AxisValueToTypedValue(double axisValue);

        protected Cartesian2DChartSeries<TX> BaseSeries { get; }
        /// <summary>
        /// Set once by InitializePointLineSeries; it stays null when construction finds no matching
        /// Y chart axis.
        /// </summary>
        protected PointLineSeriesBase LightningSeries { get; private set; }

        protected ViewXY LightningViewXy => LightningChart.ViewXY;
        protected override ChartSeries ChartSeries => BaseSeries;
        /// <summary>
        /// Every series is created on the view's first X axis, and the nearest-point pixel
        /// conversion uses the same axis.
        /// </summary>
        protected AxisX XAxis => LightningViewXy.XAxes[0];

        protected CartesianChart CartesianChart => ChartAdapter.Chart as CartesianChart;
        protected bool IsFreeFormChart => CartesianChart.IsFreeFormChart;
        /// <summary>
        /// Each of the two casts yields null for the series type that is not in use, so callers
        /// branch on IsFreeFormChart before dereferencing.
        /// </summary>
        protected FreeformPointLineSeries FreeformPointLineSeries => LightningSeries as FreeformPointLineSeries;
        protected PointLineSeries PointLineSeries => LightningSeries as PointLineSeries;

        /// <summary>
        /// Order matters here. The rollover flag, the Y axis and the Graphics must exist before
        /// InitializeLightningSeries, whose ApplyStyle call reads the DPI, and _yAxis must be set
        /// before its range event is hooked.
        /// </summary>
        protected LightningCartesian2DChartSeriesAdapter(Cartesian2DChartSeries<TX> baseSeries, ChartControl chartControl) : base(chartControl)
        {
            BaseSeries = baseSeries ?? throw new ArgumentNullException(nameof(baseSeries));

            _applyPhaseRollover = SystemUnitsProvider.UnitsGroups.Angle.Units.Contains(BaseSeries.YCurveDimension.Unit);
            _yAxis = BaseSeries.YCurveDimension.ValueAxis;
            _graphics = LightningChart.CreateGraphics();

            InitializeLightningSeries();

            RegisterYAxisEvents();
            RegisterBaseSeriesEvents();
        }

        /// <summary>
        /// Picks the cheapest update. It clears the series when every real point is removed and
        /// drops the head when only index 0 goes. Any other removal rebuilds everything from
        /// BaseSeries' current values.
        /// </summary>
        public virtual void RemoveValuePairs(IEnumerable<int> currentOperationIndexes)
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                try
                {
                    // Compares against the real point count, excluding rollover extras; e.g. 5
                    // Lightning points with 3 extras means 2 real points, so removing 2 indexes
                    // clears the series.
                    if (currentOperationIndexes.Count() == LightningSeries.PointCount - _phaseRolloverExtraPointsCounter)
                    {
                        ClearSeries();
                    }
                    else if (currentOperationIndexes.Count() == 1 && currentOperationIndexes.First() == 0)
                    {
                        // Number of Lightning points to drop from the head: the first real point
                        // alone, or that point together with the rollover group that follows it.
                        var valuesCioOffset = 1;

                        var points = GetPointLineSeriesPoints();
                        // When a rollover follows the first point, the layout is [0] real, [1]
                        // wrapped next point, [2] BREAK, [3] wrapped first point, [4] next real
                        // point. In that case the first four entries go and the counter falls by
                        // three.
                        if (_applyPhaseRollover && LightningSeries.PointCount >= 4 && object.Equals(points[2].Tag, DATA_BREAKING_TAG))
                        {
                            _phaseRolloverExtraPointsCounter -= 3;
                            valuesCioOffset = 4;
                        }

                        // Copies the remaining tail into a new array and replaces the points in
                        // one assignment, invalidating the data afterwards.
                        var remainingPoints = new SeriesPoint[LightningSeries.PointCount - valuesCioOffset];
                        Array.Copy(points, valuesCioOffset, remainingPoints, 0, LightningSeries.PointCount - valuesCioOffset);

                        SetPointLineSeriesPoints(remainingPoints, true);
                    }
                    else
                    {
                        RebuildSeries();
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
            });
        }

        /// <summary>
        /// Appends directly only when the lowest inserted index equals the current real point
        /// count, i.e. the insert lands at the end. An insert anywhere else triggers a full rebuild
        /// from BaseSeries. Sorting by Index keeps the appended points in index order. An empty
        /// input returns before anything is dispatched.
        /// </summary>
        public virtual void InsertValuesPairs(IEnumerable<Cartesian2DPointInfo<TX>> pointInfos)
        {
            if (!pointInfos.Any())
            {
                return;
            }

            var orderedPointInfos = pointInfos
                                    .OrderBy(p => p.Index)
                                    .ToArray();

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                try
                {
                    // Once Dispose has set IsDisposing, nothing is added to the series.
                    if (IsDisposing)
                    {
                        return;
                    }

                    // E.g. 3 real points plus 3 extras give PointCount 6, so an insert starting at
                    // index 3 is an append and one starting at index 1 forces a rebuild.
                    if (orderedPointInfos[0].Index == LightningSeries.PointCount - _phaseRolloverExtraPointsCounter)
                    {
                        // AddPoints compares the first new point with the last existing one, so a
                        // rollover across the old/new boundary still gets its extras.
                        AddPoints(orderedPointInfos.Select(p => p.XValue).ToArray(), orderedPointInfos.Select(p => p.YValue).ToArray());
                    }
                    else
                    {
                        RebuildSeries();
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
            });
        }

        /// <summary>
        /// Point-wise updates are not handled by this adapter; callers get NotSupportedException.
        /// </summary>
        public virtual void UpdateValuePairs(List<Cartesian2DPointInfo<TX>> pointInfos)
        {
            throw new NotSupportedException();
        }

        public virtual void RemoveAllValues()
        {
            ClearSeries();
        }

        /// <summary>
        /// Keeps the existing X positions and replaces Y. It collects the X of each real point,
        /// skipping rollover groups, then clears and re-adds all points, which recomputes the
        /// rollover extras for the new Y values.
        /// </summary>
        public virtual void SetYValues(IEnumerable<float> yValues)
        {
            var yArray = yValues.ToArray();
            var yArrayCount = yArray.Length;

            var points = GetPointLineSeriesPoints();
            // The number of new Y values must match the real point count; otherwise the call is
            // logged and ignored.
            if (yArrayCount != LightningSeries.PointCount - _phaseRolloverExtraPointsCounter)
            {
                _logger.Information($"Invalid yArray to Curve conversion");
                return;
            }

            TX[] xArray = new TX[yArrayCount];
            int i = 0;
            int j = 0;
            while (i < yArrayCount)
            {
                // j walks the Lightning points while i counts real points. When the point after j
                // is a BREAK, j sits on the wrapped copy of the next point, so adding 3 lands on
                // the real one; e.g. with one rollover after the first point, i = 1 reads
                // points[4].
                if (_applyPhaseRollover && ((j + 1) < LightningSeries.PointCount) && object.Equals(points[j + 1].Tag, DATA_BREAKING_TAG))
                {
                    j += 3;
                }

                xArray[i] = AxisValueToTypedValue(points[j].X);
                i++;
                j++;
            }

            ClearSeriesAndAddPoints(xArray, yArray);
        }

        /// <summary>
        /// Replaces X positions while keeping every Lightning point's Y, including the wrapped and
        /// break points. The existing array layout is reused rather than recomputing rollovers,
        /// because Y values and therefore the jumps between them stay the same.
        /// </summary>
        public virtual void SetXValues(IEnumerable<TX> xValues)
        {
            var xArray = xValues.ToArray();

            InvokeInChartControlWithBeginEndUpdate(() =>
                                                   {
                                                       try
                                                       {
                                                           var points = GetPointLineSeriesPoints();
                                                           // Expected Lightning point count is the real X
                                                           // values plus the rollover extras; on a mismatch the
                                                           // call is logged and ignored.
                                                           var xArrayCount = xArray.Length + _phaseRolloverExtraPointsCounter;

                                                           if (xArrayCount != points.Length)
                                                           {
                                                               _logger.Information($"Invalid xArray to Curve conversion");
                                                               return;
                                                           }

                                                           var pointsArray = new SeriesPoint[xArrayCount];

                                                           // cioOffset counts the extras already passed, so
                                                           // xArray[i - cioOffset] is the real X value
                                                           // belonging to Lightning index i.
                                                           var cioOffset = 0;
                                                           for (int i = 0; i < xArrayCount; i++)
                                                           {
                                                               var xValue = TypedValueToAxisValue(xArray[i - cioOffset]);
                                                               // When i sits on the wrapped copy of the next point
                                                               // (its successor is the BREAK), the group gets the
                                                               // next X, the midpoint X for the break and the
                                                               // previous X, then i jumps by 3 to the real point.
                                                               // E.g. X values 0 and 10 with a rollover between
                                                               // them give indexes 1 to 4 the X values 10, 5, 0 and
                                                               // 10.
                                                               if (_applyPhaseRollover && ((i + 3) < xArrayCount) && object.Equals(points[i + 1].Tag, DATA_BREAKING_TAG))
                                                               {
                                                                   var previousXValue = TypedValueToAxisValue(xArray[i - cioOffset - 1]);
                                                                   var disruptionPointXValue = (xValue + previousXValue) / 2;

                                                                   pointsArray[i] = new SeriesPoint(xValue, points[i].Y);
                                                                   pointsArray[i + 1] = new SeriesPoint(disruptionPointXValue, DATA_BREAKING_VALUE)
                                                                   {
                                                                       Tag = DATA_BREAKING_TAG
                                                                   };
                                                                   pointsArray[i + 2] = new SeriesPoint(previousXValue, points[i + 2].Y);

                                                                   cioOffset += 3;
                                                                   i += 3;
                                                               }

                                                               // Writes either a plain point or the real point that
                                                               // closes a rollover group, keeping its previous Y.
                                                               pointsArray[i] = new SeriesPoint(xValue, points[i].Y);
                                                           }

                                                           SetPointLineSeriesPoints(pointsArray, true);
                                                       }
                                                       catch (Exception exception)
                                                       {
                                                           _logger.Error(exception);
                                                       }
                                                   });
        }

        /// <summary>
        /// Replaces the whole series from the given lists. ClearSeriesAndAddPoints recomputes the
        /// rollover extras and adds nothing when the two counts differ.
        /// </summary>
        public virtual void SetAllValues(IReadOnlyList<TX> xValues, IReadOnlyList<float> yValues, IEnumerable<string> labelValues = null)
        {
            ClearSeriesAndAddPoints(xValues, yValues);
        }

        // Following approach from https://customerz.lightningchart.com/standalone/index.html?example=ExampleSeriesXYPointLineNearestDataPoint980M0.htm
        public bool SolveNearestDataPoint(int x, int y, out double distance, out int nearestPointIndex)
        {
            // These are the values returned on every false path: maximum distance and index -1.
            distance = double.MaxValue;
            nearestPointIndex = -1;

            // Single throws unless exactly one Y chart axis matches this series' axis and, in a
            // segmented chart, the series' chart position.
            var yAxis = (AxisY)((LightningYValueAxisAdapter)CartesianChart.YChartAxes.Single(yChartAxis => yChartAxis.Axis.Equals(_yAxis) &&
                                                                                                        (!CartesianChart.IsSegmented || BaseSeries.Curve.ChartPositionIndex < 0 || yChartAxis.ChartPositionIndex == BaseSeries.Curve.ChartPositionIndex)).AxisAdapter).LightningAxisXy;
            // A hidden Y axis, or one in a segment other than the active one, never reports a
            // nearest point, so only curves in the active segment can be hit.
            if (!yAxis.Visible ||
                (CartesianChart.IsSegmented && ((LightningCartesian2DChartAdapter)CartesianChart.ChartAdapter).ActiveSegment != yAxis.SegmentIndex))
            {
                return false;
            }

            bool result;
            double dataPointX = default(double), dataPointY = default(double);
            // The Lightning search runs on whichever series type exists; a missing series reports
            // no hit.
            if (IsFreeFormChart)
            {
                if (FreeformPointLineSeries == null)
                {
                    return false;
                }

                result = FreeformPointLineSeries.SolveNearestDataPointByCoord(x, y, out dataPointX, out dataPointY, out nearestPointIndex);
            }
            else
            {
                if (PointLineSeries == null)
                {
                    return false;
                }

                result = PointLineSeries.SolveNearestDataPointByCoord(x, y, out dataPointX, out dataPointY, out nearestPointIndex);
            }

            if (!result)
            {
                return false;
            }

            // The Lightning search returns axis values, so they are converted back to pixels to
            // measure the Euclidean distance from the mouse; e.g. a point 3 px right of and 4 px
            // below the mouse gives 5.
            var dataPointXInPixels = XAxis.ValueToCoord(dataPointX, true);
            var dataPointYInPixels = yAxis.ValueToCoord(dataPointY, true);

            distance = Math.Sqrt(Math.Pow(x - dataPointXInPixels, 2) + Math.Pow(y - dataPointYInPixels, 2));

            // Lightning's index counts rollover extras; callers receive the index of the real data
            // point instead.
            if (_applyPhaseRollover)
            {
                nearestPointIndex = TranslateIndexWithoutRolloverExtraPoints(nearestPointIndex);
            }

            return true;
        }

        public override void Dispose()
        {
            try
            {
                // Set first so that ApplyStyle and the InsertValuesPairs callback, if they run
                // after this point, return without touching the series.
                IsDisposing = true;

                // Step #1: We already checked whether the adapter was disposed, but this doesn't ensure that the execution
                // of LightningSeries is not in progress. LightningChart will therefore use this knowledge to decide how it
                // wants to proceed with its disposal. In case it detects a LightningSeries execution the disposal will be
                // postpone to the end of the execution.
                UnregisterLightningSeriesEvents();
                // Detaching the range handler stops further rebuilds from axis range changes.
                UnregisterYAxisEvents();

                // Step #2: We dispatch the remotion of the PointLineSeries from the ViewXY. It seems like "Remove" (while directly
                // called) was never testing the execution state of the PointLineSeries. Now, we ensure that is always executed
                // from the UI-thread.
                InvokeInChartControlWithBeginEndUpdate(() =>
                                                       {
                                                           try
                                                           {
                                                               if (LightningViewXy != null && LightningSeries != null)
                                                               {
                                                                   RemovePointLineSeries();
                                                               }
                                                           }
                                                           catch (Exception e)
                                                           {
                                                               _logger.Error(e);
                                                           }
                                                       });
                // Same lock ApplyStyle holds while reading the DPI, so the Graphics is not
                // disposed during that read; a later ApplyStyle sees IsDisposing and returns
                // before touching it.
                lock (_graphics)
                {
                    _graphics.Dispose();
                }

                // Step #3: It is safe to dispose members we did not append to the LightningChart, because either the execution already
                // terminated at step #1 or it was postponed as described there already.
                UnregisterBaseSeriesEvents();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Copies the base series style onto the Lightning series: visibility, line settings,
        /// marker size converted from points to pixels, and event marker labels. The DPI is read
        /// before the work is dispatched to the chart control, and the dispatched work is wrapped
        /// in its own BeginUpdate/EndUpdate pair.
        /// </summary>
        protected virtual void ApplyStyle()
        {
            float dpiX;
            float dpiY;

            lock (_graphics)
            {
                if (IsDisposing)
                {
                    return;
                }

                // We need the DPI values later on to transform size information from DIP (Device Independent Pixel, 96 pixels/inch)
                // to Point (72 points/inch) on render time. These DPI values can't be realized on rendering thread so that we need
                // to realize them here. 
                // for more information checkout https://stackoverflow.com/questions/1337156
                dpiX = _graphics.DpiX;
                dpiY = _graphics.DpiY;
            }

            // Captures the style object once for the dispatched lambda; the marker label color
            // below still reads BaseSeries.Style.
            var style = BaseSeries.Style;

            InvokeInChartControlWithBeginEndUpdate(() =>
                                                   {
                                                       // In case we are not showing the plot we want it to be invisible.
                                                       ChartAdapter.BeginUpdate();
                                                       try
                                                       {
                                                           // A curve with a negative chart position index is
                                                           // hidden even when the series itself is visible.
                                                           LightningSeries.Visible = BaseSeries.Curve.ChartPositionIndex >= 0 && ChartSeries.Visible;

                                                           // Line configuration.
                                                           LightningSeries.LineVisible = style.LineVisible;
                                                           LightningSeries.LineStyle.Color = style.CurveColor;
                                                           // Selected curves use the selected width; selection
                                                           // changes reach this method through
                                                           // OnBaseSeriesSelectedStateChanged.
                                                           LightningSeries.LineStyle.Width = ChartSeries.Selected ? style.SelectedCurveWidth : style.CurveWidth;
                                                           LightningSeries.LineStyle.Pattern = style.LinePattern.ToLightningLinePattern();

                                                           // Point configuration.
                                                           var pointSize = ChartSeries.Selected ? style.SelectedMarkerSize : style.MarkerSize;

                                                           LightningSeries.PointsVisible = style.MarkersVisible;
                                                           LightningSeries.PointStyle.Color1 = style.CurveColor;
                                                           LightningSeries.PointStyle.GradientFill = GradientFillPoint.Solid;
                                                           // Width and height use the horizontal and vertical
                                                           // DPI separately; e.g. 9 pt at 120 DPI gives 9 * 120
                                                           // / 72 = 15 px.
                                                           LightningSeries.PointStyle.Width = pointSize * dpiX / POINTS_PER_INCH;
                                                           LightningSeries.PointStyle.Height = pointSize * dpiY / POINTS_PER_INCH;

                                                           // Markers labels configuration.
                                                           LightningSeries.SeriesEventMarkers.ForEach(m =>
                                                                                                      {
                                                                                                          // Event marker labels follow the series visibility
                                                                                                          // computed above.
                                                                                                          m.Label.Visible = LightningSeries.Visible;
                                                                                                          m.Label.Color = BaseSeries.Style.LabelTextColor;
                                                                                                      });
                                                           // i.e. Rendering relies on PointStyle.Color.
                                                           LightningSeries.Highlight = Highlight.None;
                                                       }
                                                       finally
                                                       {
                                                           ChartAdapter.EndUpdate();
                                                       }
                                                   });
        }

        /// <summary>
        /// Returns the Y values of whichever series type is in use.
        /// </summary>
        protected double[] GetPointLineSeriesYValues() 
        {
            if (!IsFreeFormChart) 
            {
                return PointLineSeries.GetYValues();
            }

            return FreeformPointLineSeries.GetYValues();
        }

        /// <summary>
        /// Returns the points of whichever series type is in use. Indexes into this array include
        /// rollover extras, which the index arithmetic elsewhere accounts for.
        /// </summary>
        protected SeriesPoint[] GetPointLineSeriesPoints()
        {
            if (!IsFreeFormChart)
            {
                return PointLineSeries.Points;
            }

            return FreeformPointLineSeries.Points;
        }

        /// <summary>
        /// Appends without invalidating by default; ClearSeriesAndAddPoints invalidates the data
        /// itself after adding.
        /// </summary>
        private void AddPointLineSeriesPoints(SeriesPoint[] seriesPoints, bool invalidateChart = false)
        {
            if (IsFreeFormChart)
            {
                FreeformPointLineSeries.AddPoints(seriesPoints, invalidateChart);
                return;
            }

            PointLineSeries.AddPoints(seriesPoints, invalidateChart);
        }

        /// <summary>
        /// Replaces the whole point array of the active series type; failures are logged, not
        /// rethrown.
        /// </summary>
        private void SetPointLineSeriesPoints(SeriesPoint[] seriesPoints, bool invalidateData = true)
        {
            try
            {
                if (IsFreeFormChart)
                {
                    FreeformPointLineSeries.Points = seriesPoints;
                }
                else
                {
                    PointLineSeries.Points = seriesPoints;
                }

                if (invalidateData)
                {
                    LightningSeries.InvalidateData();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Rebuilds from the base series' full X and Y arrays, so the Lightning points and rollover
        /// extras are recomputed from scratch. It is used for every change the incremental paths
        /// can't express and whenever the Y range changes.
        /// </summary>
        private void RebuildSeries()
        {
            var xArray = BaseSeries.GetXValues();
            var yArraydouble = BaseSeries.GetYValues();
            ClearSeriesAndAddPoints(xArray, yArraydouble);
        }

        /// <summary>
        /// Resets the extra-point counter together with the points, so PointCount minus the counter
        /// stays equal to the real count.
        /// </summary>
        private void ClearSeries()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
                                                   {
                                                       try
                                                       {
                                                           _phaseRolloverExtraPointsCounter = 0;

                                                           LightningSeries.Clear();
                                                           LightningSeries.InvalidateData();
                                                       }
                                                       catch (Exception exception)
                                                       {
                                                           _logger.Error(exception);
                                                       }
                                                   });
        }

        /// <summary>
        /// Clears first so that AddPoints starts from an empty series and its first point is never
        /// compared with old data; mismatched list lengths leave the series empty.
        /// </summary>
        private void ClearSeriesAndAddPoints(IReadOnlyList<TX> xValues, IReadOnlyList<float> yValues)
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
                                                   {
                                                       try
                                                       {
                                                           ClearSeries();

                                                           if (xValues.Count == yValues.Count)
                                                           {
                                                               AddPoints(xValues, yValues);
                                                           }

                                                           LightningSeries.InvalidateData();
                                                       }
                                                       catch (Exception exception)
                                                       {
                                                           _logger.Error(exception);
                                                       }
                                                   });
        }

        /// <summary>
        /// Half of the Y axis full display range, the jump size above which a rollover is assumed;
        /// e.g. a range of -180 to 180 gives 180. Without an axis or a range it returns 0.
        /// </summary>
        private float GetHalfCycle()
        {
            var fullDisplayRange = BaseSeries.YCurveDimension.ValueAxis?.FullDisplayRange;
            if (fullDisplayRange == null)
            {
                return 0;
            }

            return (fullDisplayRange.Max - fullDisplayRange.Min) / 2;
        }

        /// <summary>
        /// Subtracts 3 for every BREAK point at or before the index, since each BREAK marks one
        /// group of three extras, turning a Lightning index into a real data index; e.g. index 4
        /// with a BREAK at 2 gives 1.
        /// </summary>
        private int TranslateIndexWithoutRolloverExtraPoints(int index)
        {
            var translatedIndex = index;
            for (int i = index; i >= 0; i--)
            {
                if (IsFreeFormChart)
                {
                    // If the point we are trying to access is a data breaking extra point, we need to skip it.
                    if ( object.Equals( FreeformPointLineSeries.Points[i].Tag, "BREAK" ) )
                    {
                        translatedIndex -= 3;
                    }
                }
                else 
                {
                    // If the point we are trying to access is a data breaking extra point, we need to skip it.
                    if ( object.Equals( PointLineSeries.Points[i].Tag, "BREAK" ) )
                    {
                        translatedIndex -= 3;
                    }
                }
            }

            return translatedIndex;
        }

        /// <summary>
        /// Builds all new Lightning points in one list and appends them at once. With rollover on,
        /// each point is compared with its predecessor: the previous input for i &gt; 0, or the
        /// series' last existing point for i = 0 when the series is not empty. Any extras go in
        /// before the point itself.
        /// </summary>
        private void AddPoints(IReadOnlyList<TX> xValues, IReadOnlyList<float> yValues)
        {
            var half = GetHalfCycle();
            var points = new List<SeriesPoint>();

            for (var i = 0; i < yValues.Count; i++)
            {
                var yValue = yValues[i];
                var xValue = TypedValueToAxisValue(xValues[i]);

                if (_applyPhaseRollover)
                {
                    if (i == 0 && LightningSeries.PointCount > 0)
                    {
                        // We need to find the last point added to the chart in order to know if we need to add a phase roll over. 
                        // This is the case when a new set of points [i.e.: collection "X" of points] is being added, so we need to analyze
                        // if the last point stored in the chart and the first point to be added now are representing a phase rollover
                        // or not.
                        var lastPoint = GetPointLineSeriesPoints()[LightningSeries.PointCount - 1];

                        // Add first point and the extra phase rollover points if needed. 
                        AddPhaseRolloverExtraPointsIfNeeded(points, half, xValue, yValue, lastPoint.X, lastPoint.Y); 
                    }
                    else if (i > 0)
                    {
                        // Add point and the extra phase rollover points if needed. 
                        AddPhaseRolloverExtraPointsIfNeeded(points, half, xValue, yValue, TypedValueToAxisValue(xValues[i - 1]), yValues[i - 1]); // In this case we are referring to an element of the current collection "X" of points.
                    }
                }

                // The real point always comes after its extras, so the last point in the series is
                // always a real one, which the i == 0 comparison depends on.
                points.Add(new SeriesPoint(xValue, yValue));
            }

            AddPointLineSeriesPoints(points.ToArray());
        }

        /// <summary>
        /// Wraps by a full cycle of 2 * halfCycle. E.g. with half 180, previous Y 170 and new Y
        /// -170, the difference -340 is below -180, so it adds the new point at 190, a BREAK at the
        /// X midpoint and the previous point at -190. The result is one segment leaving the top and
        /// one entering from the bottom before the real point at -170.
        /// </summary>
        private void AddPhaseRolloverExtraPointsIfNeeded(ICollection<SeriesPoint> points, float halfCycle, double xValue, double yValue, double previousXValue, double previousYValue)
        {
            var currentPointsXMiddlePoint = (xValue + previousXValue) / 2;

            // The comparisons are strict, so a jump of exactly halfCycle adds no extras.
            if (yValue - previousYValue > halfCycle)
            {
                points.Add(new SeriesPoint(xValue, yValue - (2 * halfCycle)));
                points.Add(new SeriesPoint(currentPointsXMiddlePoint, DATA_BREAKING_VALUE)
                {
                    Tag = DATA_BREAKING_TAG
                });
                points.Add(new SeriesPoint(previousXValue, previousYValue + (2 * halfCycle)));

                _phaseRolloverExtraPointsCounter += 3;
            }
            else if (yValue - previousYValue < -halfCycle)
            {
                points.Add(new SeriesPoint(xValue, yValue + (2 * halfCycle)));
                points.Add(new SeriesPoint(currentPointsXMiddlePoint, DATA_BREAKING_VALUE)
                {
                    Tag = DATA_BREAKING_TAG
                });
                points.Add(new SeriesPoint(previousXValue, previousYValue - (2 * halfCycle)));

                _phaseRolloverExtraPointsCounter += 3;
            }
        }

        /// <summary>
        /// Resolves the Lightning AxisY for this curve before creating the series. If no axis is
        /// found, no series is created and LightningSeries stays null.
        /// </summary>
        private void InitializeLightningSeries()
        {
            var yCurveDimension = BaseSeries.YCurveDimension;
            var isSegmented = BaseSeries.Cartesian2DChart.IsSegmented;

            Func<ChartAxis, bool> filterYAxis = a => a.Axis == yCurveDimension.ValueAxis;
            AxisY lightningYAxis;

            // A segmented-chart curve without a chart position is matched by value axis alone.
            // SingleOrDefault throws if several Y chart axes share that value axis.
            if (isSegmented && BaseSeries.Curve.ChartPositionIndex < 0)
            {
                // We create a "fake" series over the Y-axis with LightningSeries.
                var chartAxis = BaseSeries.Cartesian2DChart.YChartAxes.SingleOrDefault(filterYAxis);
                lightningYAxis = chartAxis?.AxisAdapter.GetLightningAxisXy() as AxisY;

                if (lightningYAxis == null)
                {
                    _logger.Warning("We couldn't solve the target AxisY for the LightningSeries creation.");
                    return;
                }
            }
            else
            {
                // Segmented charts additionally match the curve's chart position index to pick one
                // axis among those with the same value axis.
                var yChartAxes = BaseSeries.Cartesian2DChart.YChartAxes
                                           .Where(filterYAxis);

                var chartAxis = isSegmented ? yChartAxes.SingleOrDefault(a => a.ChartPositionIndex == BaseSeries.Curve.ChartPositionIndex)
                                            : yChartAxes.SingleOrDefault();
                if (chartAxis == null)
                {
                    return;
                }
                lightningYAxis = chartAxis.AxisAdapter.GetLightningAxisXy() as AxisY;
            }

            InvokeInChartControlWithBeginEndUpdate(() =>
                                                       {
                                                           try
                                                           {
                                                               InitializePointLineSeries(lightningYAxis, isSegmented);
                                                           }
                                                           catch (Exception exception)
                                                           {
                                                               _logger.Error(exception);
                                                           }
                                                       });
        }

        /// <summary>
        /// The series is created, configured and styled before it is added to the view, and its
        /// mouse events are hooked last.
        /// </summary>
        private void InitializePointLineSeries(AxisY lightningYAxis, bool isSegmented)
        {
            if (IsFreeFormChart)
            {
                LightningSeries = new FreeformPointLineSeries(LightningViewXy, LightningViewXy.XAxes[0], lightningYAxis);
            }
            else
            {
                LightningSeries = new PointLineSeries(LightningViewXy, LightningViewXy.XAxes[0], lightningYAxis);
            }

            // Keeps Y drawing within the stack segment when the chart is segmented.
            LightningSeries.LimitYToStackSegment = isSegmented;

            // Data breaking settings.
            LightningSeries.DataBreaking.Enabled = true;
            LightningSeries.DataBreaking.Value = double.NaN;

            // We bind to the LightningSeries the settings stored on the BaseSeries, such line style, color, series visibility, etc.
            ApplyStyle();

            if (IsFreeFormChart)
            {
                LightningViewXy.FreeformPointLineSeries.Add(FreeformPointLineSeries);
            }
            else
            {
                LightningViewXy.PointLineSeries.Add(PointLineSeries);
            }

            _logger.Debug("LightningChart series created.");

            RegisterLightningSeriesEvents();
        }

        /// <summary>
        /// Removes the series from the view collection that matches its type, the same one
        /// InitializePointLineSeries added it to.
        /// </summary>
        private void RemovePointLineSeries()
        {
            if (IsFreeFormChart)
            {
                LightningViewXy.FreeformPointLineSeries.Remove(FreeformPointLineSeries);
            }
            else 
            {
                LightningViewXy.PointLineSeries.Remove(PointLineSeries);   
            }
        }

        private void RegisterYAxisEvents()
        {
            _yAxis.FullDisplayRangeChanged += OnYAxisFullDisplayRangeChanged;
        }

        private void UnregisterYAxisEvents()
        {
            _yAxis.FullDisplayRangeChanged -= OnYAxisFullDisplayRangeChanged;
        }

        /// <summary>
        /// The null check mirrors UnregisterBaseSeriesEvents; visibility, selection and style
        /// changes each end in ApplyStyle.
        /// </summary>
        private void RegisterBaseSeriesEvents()
        {
            if (BaseSeries == null)
            {
                return;
            }

            BaseSeries.VisibleStateChanged += OnBaseSeriesVisibleStateChanged;
            BaseSeries.SelectedStateChanged += OnBaseSeriesSelectedStateChanged;
            BaseSeries.Style.StyleChanged += OnBaseSeriesStyleChanged;
        }

        private void UnregisterBaseSeriesEvents()
        {
            if (BaseSeries == null)
            {
                return;
            }

            BaseSeries.VisibleStateChanged -= OnBaseSeriesVisibleStateChanged;
            BaseSeries.SelectedStateChanged -= OnBaseSeriesSelectedStateChanged;
            BaseSeries.Style.StyleChanged -= OnBaseSeriesStyleChanged;
        }

        private void RegisterLightningSeriesEvents()
        {
            LightningSeries.MouseDown += OnLightningSeriesMouseDown;
            LightningSeries.MouseClick += OnLightningSeriesMouseClick;
        }

        private void UnregisterLightningSeriesEvents()
        {
            LightningSeries.MouseDown -= OnLightningSeriesMouseDown;
            LightningSeries.MouseClick -= OnLightningSeriesMouseClick;
        }

        private void OnBaseSeriesVisibleStateChanged(object sender, EventArgs e)
        {
            ApplyStyle();
        }

        private void OnBaseSeriesSelectedStateChanged(object sender, EventArgs e)
        {
            ApplyStyle();
        }

        private void OnBaseSeriesStyleChanged(object sender, EventArgs e)
        {
            ApplyStyle();
        }

        /// <summary>
        /// The half cycle depends on the Y axis full display range, so the rollover extras must be
        /// recomputed when it changes.
        /// </summary>
        private void OnYAxisFullDisplayRangeChanged(object sender, EventArgs eventArgs)
        {
            RebuildSeries();
        }

        /// <summary>
        /// Only the left button is tracked; the click handler compares against this stored
        /// position.
        /// </summary>
        private void OnLightningSeriesMouseDown(object sender, System.Windows.Forms.MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            _lastMouseLeftButtonClickPosition.X = mouseEventArgs.X;
            _lastMouseLeftButtonClickPosition.Y = mouseEventArgs.Y;
        }

        /// <summary>
        /// Toggles selection only when the left button is released where it went down; a press that
        /// moved in between leaves the selection unchanged.
        /// </summary>
        private void OnLightningSeriesMouseClick(object sender, System.Windows.Forms.MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (_lastMouseLeftButtonClickPosition.X != mouseEventArgs.X || _lastMouseLeftButtonClickPosition.Y != mouseEventArgs.Y)
            {
                return;
            }

            ChartSeries.Selected = !ChartSeries.Selected;
        }
    }
}
