/*
 * Bridges a Circular2DChartSeries model to a LightningChart polar point-line series. The
 * constructor finds the radial axis adapter whose value axis matches the series, builds the polar
 * series on that axis, and subscribes to model, series and axis events. The insert, remove and set
 * methods convert angular values to degrees and pass radial values through amplitude inversion.
 * They then change the series inside InvokeInChartControlWithBeginEndUpdate and, unless disposing,
 * end with the HandlePointsChanged hook. Label texts in _labels run parallel to point indexes, and
 * their markers are rebuilt whenever points, axis range or ShowLabels change. Model style,
 * visibility and selection changes flow through HandleStyleChanged into ApplyStyle.
 */
namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Common.Configuration.Range;
    using Lantaria;
    using Arction.WinForms.Charting;
    using Arction.WinForms.Charting.Axes;
    using Arction.WinForms.Charting.EventMarkers;
    using Arction.WinForms.Charting.SeriesPolar;
    using Arction.WinForms.Charting.Titles;
    using Arction.WinForms.Charting.Views.ViewPolar;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

    #endregion

    /// <summary>
    /// Derived classes pick whether the curve is closed through ConnectFirstAndLastSeriesPoints and
    /// may extend HandlePointsChanged and HandleStyleChanged.
    /// </summary>
    public abstract class LightningCircular2DChartSeriesAdapter
        : LightningChartSeriesAdapter, ICircular2DChartSeriesAdapter
    {
        #region Private Properties

        /// <summary>
        /// Minimum spacing between labels as a fraction of the amplitude range, used in
        /// CanDisplayLabel; for an axis of 0 to 50 labels must be more than 5 amplitude units
        /// apart.
        /// </summary>
        private const double MIN_LABEL_DISTANCE_FACTOR = 0.1;

        /// <summary>
        /// The polar view that holds both the point-line series and the label markers; both are
        /// added to and removed from its collections.
        /// </summary>
        private ViewPolar LightningViewPolar => LightningChart.ViewPolar;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Resolved once in the constructor from the radial axis whose value axis is this series'
        /// value axis; supplies amplitude inversion and the Lightning axis.
        /// </summary>
        protected LightningPolarAmplitudeCircular2DAxisAdapter PolarAmplitudeCircular2DAxisAdapter { get; }

        /// <summary>
        /// Converts model angular values to the degrees stored in the series points.
        /// </summary>
        protected LightningPolarAngularCircular2DAxisAdapter LightningPolarAngularCircular2DAxisAdapter
        {
            get;
        }

        /// <summary>
        /// The click handler toggles selection through this property.
        /// </summary>
        protected override ChartSeries ChartSeries => _chartSeries;

        /// <summary>
        /// The Lightning axis the series and every label marker are bound to; its amplitude range
        /// limits label placement, and its RangeChanged event triggers a label rebuild.
        /// </summary>
        protected AxisPolar LightningAmplitudeAxis { get; }

        /// <summary>
        /// Read once, when InitializeLightningSeries sets ClosedLine during construction; an
        /// override runs before the derived constructor body, so it must not rely on derived
        /// fields.
        /// </summary>
        protected virtual bool ConnectFirstAndLastSeriesPoints => false;

        #endregion

        #region Private Fields

        /// <summary>
        /// Failures inside chart-control callbacks are written here instead of being rethrown to
        /// the caller.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningCircular2DChartSeriesAdapter));

        /// <summary>
        /// Null until InitializeLightningSeries runs in the constructor; SolveNearestDataPoint
        /// checks for that.
        /// </summary>
        private PointLineSeriesPolar _lightningSeries;

        private readonly Circular2DChartSeries _chartSeries;

        /// <summary>
        /// Starts false, so the constructor's call to UpdateLabelMarkers draws nothing until labels
        /// are switched on.
        /// </summary>
        private bool _showLabels;

        /// <summary>
        /// Position of the last left-button press on the series; OnLightningSeriesMouseClick
        /// compares against it to tell a click from a drag.
        /// </summary>
        private Point _lastMouseLeftButtonClickPosition = new Point(0, 0);

        /// <summary>
        /// Label texts indexed like the series points; insert and remove keep it aligned only while
        /// ShowLabels is true, and marker building stops at the shorter of the two counts.
        /// </summary>
        private readonly List<string> _labels = new List<string>();

        /// <summary>
        /// Markers this adapter added to the view, so only these are removed on a rebuild, and new
        /// labels are spaced against them.
        /// </summary>
        private readonly List<PolarEventMarker> _dataLabelMarkers = new List<PolarEventMarker>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Setting the same value does nothing; true rebuilds markers from _labels, false removes
        /// the markers but keeps the texts.
        /// </summary>
        public bool ShowLabels
        {
            get => _showLabels;
            set
            {
                if (_showLabels == value)
                {
                    return;
                }

                _showLabels = value;
                UpdateLabelMarkersVisibility();
            }
        }

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Order matters: the axis adapters must be resolved before the series is created on
        /// LightningAmplitudeAxis, and the series must exist before its events are registered. A
        /// missing matching radial axis throws NotSupportedException; more than one match makes
        /// SingleOrDefault throw InvalidOperationException. The casts throw InvalidCastException
        /// when the axis adapters are not the Lightning types.
        /// </summary>
        protected LightningCircular2DChartSeriesAdapter(Circular2DChartSeries chartSeries)
            : base(chartSeries.Chart.ChartControl)
        {
            _chartSeries = chartSeries;

            var valueAxis = _chartSeries.RadialCurveDimension.ValueAxis;

            var polarAmplitudeAxis = _chartSeries.Circular2DChart.RadialChartAxes.SingleOrDefault(a => a.ValueAxis == valueAxis);
            if (polarAmplitudeAxis == null)
            {
                throw new NotSupportedException("Radial axis is not of type 'ChartPolarAmplitudeAxis'");
            }

            PolarAmplitudeCircular2DAxisAdapter = (LightningPolarAmplitudeCircular2DAxisAdapter)polarAmplitudeAxis.AxisAdapter;
            LightningPolarAngularCircular2DAxisAdapter = (LightningPolarAngularCircular2DAxisAdapter)_chartSeries.Circular2DChart.AngularChartAxis.AxisAdapter;
            LightningAmplitudeAxis = PolarAmplitudeCircular2DAxisAdapter.GetLightningAxisPolar();

            InitializeLightningSeries();
            RegisterChartSeriesEvents();
            RegisterLightningSeriesEvents();
            RegisterLightningAxisEvents();

            UpdateLabelMarkers();
        }

        /// <summary>
        /// IsDisposing is set first so that InsertValuePairs and RemoveValuesPair callbacks that
        /// run later return early. All handlers are detached, the series is removed from the view
        /// and only this adapter's markers are removed; any exception is logged.
        /// </summary>
        public override void Dispose()
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    try
                    {
                        IsDisposing = true;

                        UnregisterLightningSeriesEvents();
                        UnregisterChartSeriesEvents();
                        UnregisterLightningAxisEvents();

                        LightningViewPolar.PointLineSeries.Remove(_lightningSeries);

                        ClearLabels();

                        _logger.Debug("Disposing successful ({0})", GetHashCode());
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }
                });
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Infos are sorted by Index on the caller's thread. If the lowest index equals the current
        /// point count, the points are appended, and the remaining infos are taken in index order
        /// without checking their indices. Otherwise each info is inserted at its index into a copy
        /// of the points, in ascending order, so each index is a final position. For example,
        /// [A,B,C] with x at 1 and y at 3 gives [A,x,B,C] and then [A,x,B,y,C]. An empty sequence
        /// makes orderedPointInfos[0] throw inside the try, so it is only logged.
        /// </summary>
        public void InsertValuePairs(IEnumerable<PolarPointInfo> polarPointInfos)
        {
            var orderedPointInfos = polarPointInfos.OrderBy(p => p.Index).ToArray();

            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    try
                    {
                        if (IsDisposing)
                        {
                            return;
                        }

                        if (orderedPointInfos[0].Index == _lightningSeries.PointCount)
                        {
                            var newPolarPointsToAdd = orderedPointInfos.Select(p => new PolarSeriesPoint(LightningPolarAngularCircular2DAxisAdapter.ConvertAngularModelValueToDegrees(p.AngularValue), PolarAmplitudeCircular2DAxisAdapter.InvertAmplitudeIfNeeded(p.RadialValue)));
                            _lightningSeries.AddPoints(newPolarPointsToAdd.ToArray(), false);

                            // The appended points are added without the library's own
                            // invalidation, and a redraw is requested explicitly here.
                            _lightningSeries.InvalidateData();

                            if (ShowLabels)
                            {
                                var labelValues = orderedPointInfos.Select(opi => opi.LabelValue);
                                _labels.AddRange(labelValues);
                                UpdateLabelMarkers();
                            }
                        }
                        else
                        {
                            // The copy is trimmed to PointCount so that inserts use the live point
                            // positions.
                            var polarSeriesPoints = GetSeriesPointsList();
                            foreach (var pointInfo in orderedPointInfos)
                            {
                                polarSeriesPoints.Insert(pointInfo.Index,
                                    new PolarSeriesPoint(
                                        LightningPolarAngularCircular2DAxisAdapter.ConvertAngularModelValueToDegrees(
                                            pointInfo.AngularValue),
                                        PolarAmplitudeCircular2DAxisAdapter.InvertAmplitudeIfNeeded(pointInfo.RadialValue)));

                                if (ShowLabels)
                                {
                                    _labels.Insert(pointInfo.Index, pointInfo.LabelValue);
                                }
                            }

                            SetPointLineSeriesPoints(polarSeriesPoints.ToArray());

                            if (ShowLabels)
                            {
                                UpdateLabelMarkers();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }

                    // Runs after a logged failure too, but not when the callback returned early
                    // because of disposing.
                    HandlePointsChanged();
                });
        }

        /// <summary>
        /// Always throws; values cannot be updated in place through this adapter.
        /// </summary>
        public void UpdateValuesPair(IEnumerable<PolarPointInfo> polarPointInfos)
        {
            throw new NotSupportedException("Not implemented yet, will be seen later if needed!");
        }

        /// <summary>
        /// If the index count equals the point count, the whole series is cleared without looking
        /// at which indexes were given. Otherwise indexes are removed from highest to lowest so
        /// earlier removals do not shift later ones; removing {1,3} from [A,B,C,D,E] gives
        /// [A,B,C,E] and then [A,C,E]. An out-of-range index throws inside the try and is logged,
        /// and the working copy is never written back.
        /// </summary>
        public void RemoveValuesPair(IEnumerable<int> currentOperationIndexes)
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    try
                    {
                        if (IsDisposing)
                        {
                            return;
                        }

                        if (currentOperationIndexes.Count() == _lightningSeries.PointCount)
                        {
                            _lightningSeries.Clear();
                            _lightningSeries.InvalidateData();

                            if (ShowLabels)
                            {
                                _labels.Clear();
                                UpdateLabelMarkers();
                            }
                        }
                        else
                        {
                            var polarSeriesPoints = GetSeriesPointsList();
                            foreach (var index in currentOperationIndexes.OrderByDescending(i => i))
                            {
                                polarSeriesPoints.RemoveAt(index);

                                if (ShowLabels)
                                {
                                    _labels.RemoveAt(index);
                                }
                            }

                            SetPointLineSeriesPoints(polarSeriesPoints.ToArray());

                            if (ShowLabels)
                            {
                                UpdateLabelMarkers();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }

                    HandlePointsChanged();
                });
        }

        /// <summary>
        /// Replaces all texts even while labels are hidden, so they appear once ShowLabels becomes
        /// true; the list itself is changed on the caller's thread.
        /// </summary>
        public void SetValueLabels(IEnumerable<string> labelValues)
        {
            _labels.Clear();
            _labels.AddRange(labelValues);

            UpdateLabelMarkers();
        }

        /// <summary>
        /// Clears the points, the markers and the label texts in one chart update; unlike insert
        /// and remove it does not check IsDisposing.
        /// </summary>
        public void RemoveAllValues()
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    try
                    {
                        _lightningSeries.Clear();
                        _lightningSeries.InvalidateData();

                        ClearLabels();
                        _labels.Clear();
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }

                    HandlePointsChanged();
                });
        }

        /// <summary>
        /// The length check and conversion run on the caller's thread, so a length mismatch throws
        /// IndexOutOfRangeException to the caller instead of being logged. _labels is left as it
        /// is, and markers are rebuilt against the existing texts.
        /// </summary>
        public void SetAllValues(IReadOnlyList<float> angularValues, IReadOnlyList<float> radialValues)
        {
            var numberOfValuePairs = angularValues.Count;
            if (numberOfValuePairs != radialValues.Count)
            {
                throw new IndexOutOfRangeException("Angular and Radial values arrays length are different!");
            }

            var seriesPoints = new PolarSeriesPoint[numberOfValuePairs];
            for (var i = 0; i < numberOfValuePairs; i++)
            {
                seriesPoints[i] = new PolarSeriesPoint(LightningPolarAngularCircular2DAxisAdapter.ConvertAngularModelValueToDegrees(angularValues[i]), PolarAmplitudeCircular2DAxisAdapter.InvertAmplitudeIfNeeded(radialValues[i]));
            }

            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    try
                    {
                        SetPointLineSeriesPoints(seriesPoints);
                        UpdateLabelMarkers();
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }

                    HandlePointsChanged();
                });
        }

        /// <summary>
        /// The count must equal the current point count; a mismatch throws inside the try and is
        /// only logged. Amplitudes are kept, and only each point's angle is replaced.
        /// </summary>
        public void SetAngularValues(IReadOnlyList<float> angularValues)
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    try
                    {
                        var numberOfValues = angularValues.Count;
                        if (numberOfValues != _lightningSeries.PointCount)
                        {
                            throw new IndexOutOfRangeException("Number of angular coordinate does not match number of existing points!");
                        }

                        for (var i = 0; i < numberOfValues; i++)
                        {
                            _lightningSeries.Points[i].Angle = LightningPolarAngularCircular2DAxisAdapter.ConvertAngularModelValueToDegrees(angularValues[i]);
                        }

                        _lightningSeries.InvalidateData();

                        UpdateLabelMarkers();
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }

                    HandlePointsChanged();
                });
        }

        /// <summary>
        /// Same rules as SetAngularValues, but only each point's amplitude is replaced, after
        /// amplitude inversion.
        /// </summary>
        public void SetRadialValues(IReadOnlyList<float> radialValues)
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    try
                    {
                        var numberOfValues = radialValues.Count;
                        if (numberOfValues != _lightningSeries.PointCount)
                        {
                            throw new IndexOutOfRangeException("Number of radial coordinate does not match number of existing points!");
                        }

                        for (var i = 0; i < numberOfValues; i++)
                        {
                            _lightningSeries.Points[i].Amplitude = PolarAmplitudeCircular2DAxisAdapter.InvertAmplitudeIfNeeded(radialValues[i]);
                        }

                        _lightningSeries.InvalidateData();

                        UpdateLabelMarkers();
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }

                    HandlePointsChanged();
                });
        }

        /// <summary>
        /// Returns false with distance MaxValue and index -1 when there is no series or the library
        /// finds no point. Otherwise it converts the found point back to client coordinates and
        /// measures the straight-line pixel distance; a click at (10,10) with the point at (13,14)
        /// gives 5. The index is the first stored point whose amplitude and angle AlmostEquals the
        /// found values. If none matches, it returns false with distance already set.
        /// </summary>
        public bool SolveNearestDataPoint(int x, int y, out double distance, out int nearestPointIndex)
        {
            distance = double.MaxValue;
            nearestPointIndex = -1;

            if (_lightningSeries == null)
            {
                return false;
            }

            if (!_lightningSeries.SolveNearestDataPointByCoord(x, y, out var angle, out var amplitude))
            {
                return false;
            }

            var chartValueAxis = PolarAmplitudeCircular2DAxisAdapter.ChartValueAxis;
            // The amplitude is negated when the value axis is inverted before it is converted to
            // client coordinates.
            LightningChartHelper.GetClientCoordinatesFromAmplitudeAndAngle((Circular2DChart)ChartAdapter.Chart, chartValueAxis, chartValueAxis.AxisInverted ? -amplitude : amplitude, angle, out var xy);

            distance = Math.Sqrt(Math.Pow(x - xy.X, 2) + Math.Pow(y - xy.Y, 2));

            for (var i = 0; i < _lightningSeries.PointCount; i++)
            {
                var point = _lightningSeries.Points[i];
                if (point.Amplitude.AlmostEquals(amplitude) && point.Angle.AlmostEquals(angle))
                {
                    nearestPointIndex = i;
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Protected Methods and Operators

        /// <summary>
        /// Hook called after every data change, including after a logged failure, but not when a
        /// callback returned early during disposal.
        /// </summary>
        protected virtual void HandlePointsChanged()
        {
        }

        /// <summary>
        /// Runs for selection, visibility and style changes; an override must still call
        /// ApplyStyle, directly or through base, or the curve stops following the model.
        /// </summary>
        protected virtual void HandleStyleChanged()
        {
            ApplyStyle();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The Points array can hold more entries than PointCount, so entries past PointCount are
        /// dropped; an array of 8 with PointCount 5 gives a list of 5.
        /// </summary>
        private List<PolarSeriesPoint> GetSeriesPointsList()
        {
            var polarSeriesPoints = _lightningSeries.Points.ToList();

            var pointCount = _lightningSeries.PointCount;
            var listSize = polarSeriesPoints.Count;
            if (listSize > pointCount)
            {
                polarSeriesPoints.RemoveRange(pointCount, listSize - pointCount);
            }

            return polarSeriesPoints;
        }

        /// <summary>
        /// Removes only markers this adapter created, leaving other markers in the view, and leaves
        /// _labels as it is.
        /// </summary>
        private void ClearLabels()
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    LightningViewPolar.Markers.RemoveAll(marker => _dataLabelMarkers.Contains(marker));
                    _dataLabelMarkers.Clear();
                });
        }

        /// <summary>
        /// Rebuilds every marker from scratch in index order, and each candidate is spaced only
        /// against markers already placed in this pass, so when two labels are too close the lower
        /// index wins. Does nothing while ShowLabels is false.
        /// </summary>
        private void UpdateLabelMarkers()
        {
            if (ShowLabels)
            {
                InvokeInChartControlWithBeginEndUpdate(
                    () =>
                    {
                        ClearLabels();

                        var polarPoints = _lightningSeries.Points.ToArray();
                        for (var i = 0; i < _lightningSeries.PointCount && i < _labels.Count; i++)
                        {
                            var polarPoint = polarPoints[i];
                            if (CanDisplayLabel(polarPoint.Angle, polarPoint.Amplitude))
                            {
                                var polarEventMarker = CreateSeriesEventMarker(_labels[i], polarPoint.Angle, polarPoint.Amplitude);
                                _dataLabelMarkers.Add(polarEventMarker);

                                LightningViewPolar.Markers.Add(polarEventMarker);
                            }
                        }

                        // Newly created markers take the current text color and the series'
                        // visibility.
                        UpdateDataLabelMarkersStyles();
                    });
            }
        }

        /// <summary>
        /// Shows or hides label markers to match ShowLabels.
        /// </summary>
        private void UpdateLabelMarkersVisibility()
        {
            if (ShowLabels)
            {
                UpdateLabelMarkers();
            }
            else
            {
                ClearLabels();
            }
        }

        /// <summary>
        /// Hiding the series also hides its labels, and label text color follows the model style.
        /// </summary>
        private void UpdateDataLabelMarkersStyles()
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    _dataLabelMarkers.ForEach(
                        m =>
                        {
                            m.Label.Color = _chartSeries.Style.LabelTextColor;
                            m.Visible = _chartSeries.Visible;
                        });
                });
        }

        /// <summary>
        /// Rejects amplitudes outside the axis range, then requires a straight-line distance
        /// greater than 10% of that range to every placed marker. Both points are turned into
        /// Cartesian positions in amplitude units. With an axis of 0 to 100, points at (0°, 50) and
        /// (90°, 50) become (50,0) and (0,50), which are about 70.7 apart, more than the minimum of
        /// 10. If the range is not valid the minimum is MaxValue, so no label can be added once one
        /// marker exists.
        /// </summary>
        private bool CanDisplayLabel(double angle, double amplitude)
        {
            var rangeOk = new DoubleRange(LightningAmplitudeAxis.MinAmplitude, LightningAmplitudeAxis.MaxAmplitude);
            if (!rangeOk.IsValueInRange(amplitude))
            {
                return false;
            }

            var minLabelDistance = rangeOk.IsValid
                ? (LightningAmplitudeAxis.MaxAmplitude - LightningAmplitudeAxis.MinAmplitude) * MIN_LABEL_DISTANCE_FACTOR
                : double.MaxValue;

            var xCoord = amplitude * Math.Cos(ToRadian(angle));
            var yCoord = amplitude * Math.Sin(ToRadian(angle));
            return _dataLabelMarkers.All(r =>
            {
                var x = r.Amplitude * Math.Cos(ToRadian(r.AngleValue));
                var y = r.Amplitude * Math.Sin(ToRadian(r.AngleValue));
                return LantariaMath.GetDistance(xCoord, yCoord, x, y) >
                       minLabelDistance;
            });
        }

        /// <summary>
        /// Degrees to radians; 90 gives π/2.
        /// </summary>
        private double ToRadian(double angle)
        {
            return angle * Math.PI / 180;
        }

        /// <summary>
        /// xValue is the angle in degrees and yValue the amplitude; the marker and its label do not
        /// take user interaction and cannot be dragged.
        /// </summary>
        private PolarEventMarker CreateSeriesEventMarker(string text, double xValue, double yValue)
        {
            var polarEventMarker = new PolarEventMarker(LightningViewPolar, LightningAmplitudeAxis, new PointShapeStyle(LightningViewPolar), xValue, yValue, new EventMarkerTitle(LightningChart), new PointInt())
            {
                Label =
                {
                    Text = text,
                    AllowUserInteraction = false,
                    Border =
                    {
                        Color1 = Color.Black,
                        Color2 = Color.Black,
                        Width = 1,
                        Style = BorderType.Continuous
                    },
                    VerticalAlign = AlignmentVertical.Center,
                    HorizontalAlign = AlignmentHorizontal.Right,
                    Fill =
                    {
                        Color = Color.White,
                        Style = RectFillStyle.Solid,
                        GradientFill = GradientFill.Solid
                    },
                    Font = LightningChartHelper.GetDefaultFont(),
                    Color = _chartSeries.Style.LabelTextColor
                },
                Symbol =
                {
                    Shape = Shape.VerticalTriangle,
                    Height = 5,
                    Color1    = Color.Black
                },
                AllowUserInteraction = false,
                AllowDragging = false
            };

            polarEventMarker.AngleValue = xValue;
            polarEventMarker.Amplitude = yValue;

            return polarEventMarker;
        }

        /// <summary>
        /// Replaces the whole point array; exceptions are logged here, so the caller's own try
        /// block does not see them.
        /// </summary>
        private void SetPointLineSeriesPoints(PolarSeriesPoint[] polarSeriesPoint, bool invalidateData = true)
        {
            try
            {
                _lightningSeries.Points = polarSeriesPoint;
                if (invalidateData)
                {
                    _lightningSeries.InvalidateData();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// The series is styled before it is added to the view. User interaction is enabled so that
        /// the mouse handlers used for selection toggling can work.
        /// </summary>
        private void InitializeLightningSeries()
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    _lightningSeries = new PointLineSeriesPolar(LightningViewPolar, LightningAmplitudeAxis)
                    {
                        PointStyle =
                        {
                            Shape = Shape.EmptyDot, GradientFill = GradientFillPoint.None
                        },
                        AllowUserInteraction = true,
                        AllowDragging = false,
                        Highlight = Highlight.Raw,
                        ClosedLine = ConnectFirstAndLastSeriesPoints
                    };

                    ApplyStyle();

                    LightningViewPolar.PointLineSeries.Add(_lightningSeries);
                });
        }

        /// <summary>
        /// Selected series use SelectedCurveWidth and SelectedMarkerSize; marker color always
        /// follows the curve color, and label markers are restyled in the same update.
        /// </summary>
        private void ApplyStyle()
        {
            InvokeInChartControlWithBeginEndUpdate(
                () =>
                {
                    _lightningSeries.LineStyle.Color = _chartSeries.Style.CurveColor;
                    _lightningSeries.LineStyle.Width = _chartSeries.Selected ? _chartSeries.Style.SelectedCurveWidth : _chartSeries.Style.CurveWidth;
                    _lightningSeries.Visible = _chartSeries.Visible;
                    _lightningSeries.LineStyle.Pattern = _chartSeries.Style.LinePattern.ToLightningLinePattern();

                    var markerSize = _chartSeries.Selected ? _chartSeries.Style.SelectedMarkerSize : _chartSeries.Style.MarkerSize;
                    _lightningSeries.PointsVisible = _chartSeries.Style.MarkersVisible;
                    _lightningSeries.PointStyle.Width = markerSize;
                    _lightningSeries.PointStyle.Height = markerSize;
                    _lightningSeries.PointStyle.Color1 = _chartSeries.Style.CurveColor;

                    UpdateDataLabelMarkersStyles();
                });
        }

        /// <summary>
        /// These handlers must be detached in Dispose, or the model would keep this adapter
        /// reachable through its events.
        /// </summary>
        private void RegisterChartSeriesEvents()
        {
            _chartSeries.VisibleStateChanged += OnChartSeriesVisibleStateChanged;
            _chartSeries.SelectedStateChanged += OnChartSeriesSelectedStateChanged;
            _chartSeries.Style.StyleChanged += OnChartSeriesStyleChanged;
        }

        private void UnregisterChartSeriesEvents()
        {
            _chartSeries.VisibleStateChanged -= OnChartSeriesVisibleStateChanged;
            _chartSeries.SelectedStateChanged -= OnChartSeriesSelectedStateChanged;
            _chartSeries.Style.StyleChanged -= OnChartSeriesStyleChanged;
        }

        /// <summary>
        /// Feed the click-to-select logic.
        /// </summary>
        private void RegisterLightningSeriesEvents()
        {
            _lightningSeries.MouseDown += OnLightningSeriesMouseDown;
            _lightningSeries.MouseClick += OnLightningSeriesMouseClick;
        }

        private void UnregisterLightningSeriesEvents()
        {
            _lightningSeries.MouseDown -= OnLightningSeriesMouseDown;
            _lightningSeries.MouseClick -= OnLightningSeriesMouseClick;
        }

        /// <summary>
        /// Axis range changes alter which labels fit and how far apart they must be.
        /// </summary>
        private void RegisterLightningAxisEvents()
        {
            LightningAmplitudeAxis.RangeChanged += OnLightningAmplitudeAxisRangeChanged;
        }

        private void UnregisterLightningAxisEvents()
        {
            LightningAmplitudeAxis.RangeChanged -= OnLightningAmplitudeAxisRangeChanged;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Selection changes swap curve width and marker size.
        /// </summary>
        private void OnChartSeriesSelectedStateChanged(object sender, EventArgs e)
        {
            HandleStyleChanged();
        }

        /// <summary>
        /// Visibility applies to both the curve and its label markers.
        /// </summary>
        private void OnChartSeriesVisibleStateChanged(object sender, EventArgs e)
        {
            HandleStyleChanged();
        }

        /// <summary>
        /// Any model style change reapplies the full style.
        /// </summary>
        private void OnChartSeriesStyleChanged(object sender, EventArgs e)
        {
            HandleStyleChanged();
        }

        /// <summary>
        /// Only left-button presses are recorded.
        /// </summary>
        private void OnLightningSeriesMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.Button == MouseButtons.Left)
            {
                _lastMouseLeftButtonClickPosition.X = mouseEventArgs.X;
                _lastMouseLeftButtonClickPosition.Y = mouseEventArgs.Y;
            }
        }

        /// <summary>
        /// Toggles selection only when the release is at the exact pixel of the press, so a press,
        /// move and release does nothing.
        /// </summary>
        private void OnLightningSeriesMouseClick(object sender, MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.Button == MouseButtons.Left && _lastMouseLeftButtonClickPosition.X == mouseEventArgs.X && _lastMouseLeftButtonClickPosition.Y == mouseEventArgs.Y)
            {
                ChartSeries.Selected = !ChartSeries.Selected;
            }
        }

        /// <summary>
        /// Label positions and spacing depend on the axis range, so markers are rebuilt.
        /// </summary>
        private void OnLightningAmplitudeAxisRangeChanged(object sender, RangeChangedPolarEventArgs rangeChangedPolarEventArgs)
        {
            UpdateLabelMarkers();
        }

        #endregion
    }
}
