/*
 * Adapts a float-valued 2D chart series to a LightningChart point-line series and draws its text
 * labels as event markers at the points. Labels live in _labels and their markers in
 * _labelsMarkers. Both lists follow the series point indexes, and a marker slot holds null where a
 * label is hidden. Inserts and removals update the two lists in place. Setting values, toggling
 * ShowLabels or a range change on the series' X or Y axis clears the markers and rebuilds them on
 * the chart thread. A label appears only when its point lies inside both cached axis ranges and is
 * farther than a minimum distance from every event marker already on the series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.SeriesXY;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;


namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningCartesian2DChartSeriesFloatAdapter : LightningCartesian2DChartSeriesAdapter<float>,
        ICartesian2DChartSeriesAdapterFloat,
        IChartSeriesAdapterWithNearestDataPointDetection
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("LantariaChartSeriesFloat");


        /// <summary>
        /// Fraction of the smaller axis span used as the minimum label spacing; with X range 0..200
        /// and Y range 0..50 the spacing is min(200, 50) * 0.1 = 5 axis units.
        /// </summary>
        private const double MIN_LABEL_DISTANCE_FACTOR = 0.1;

        #region Public Properties

        private bool _showLabels;

        public bool ShowLabels
        {
            get => _showLabels;
            set
            {
                // An unchanged value returns early, so the markers are not torn down and rebuilt
                // for nothing.
                if (_showLabels == value)
                    return;

                _showLabels = value;
                UpdateLabelMarkers();
            }
        }

        #endregion

        #region Private Fields

        private readonly Arction.WinForms.Charting.Axes.AxisX _xAxis;
        private readonly Arction.WinForms.Charting.Axes.AxisY _yAxis;

        /// <summary>
        /// Indexed like the series points; _labelsMarkers keeps a null entry for each hidden label
        /// so that index-based inserts and removals stay aligned across both lists.
        /// </summary>
        private readonly List<string> _labels = new List<string>();
        private readonly List<SeriesEventMarker> _labelsMarkers = new List<SeriesEventMarker>();

        /// <summary>
        /// Cached from the axes at construction and on every axis RangeChanged, and read by
        /// CanDisplayLabel and UpdateMinLabelDistance.
        /// </summary>
        private double _minLabelDistance;
        private DoubleRange _xAxisRange;
        private DoubleRange _yAxisRange;

        #endregion

        #region Constructor

        /// <summary>
        /// Registers axes events.
        /// Computes new x and y axes range and minimum label distance.
        /// </summary>
        /// <param name="cartesian2DChartSeriesFloat"></param>
        /// <param name="chartControl"></param>
        public LightningCartesian2DChartSeriesFloatAdapter(Cartesian2DChartSeriesFloat cartesian2DChartSeriesFloat, ChartControl chartControl)
            : base(cartesian2DChartSeriesFloat, chartControl)
        {
            // The axes are resolved from the series' assigned axis indexes and must be set before
            // RegisterAxesEvents and the range caching below use them.
            _xAxis = LightningChart.ViewXY.XAxes[LightningSeries.AssignXAxisIndex];
            _yAxis = LightningChart.ViewXY.YAxes[LightningSeries.AssignYAxisIndex];

            RegisterAxesEvents();

            _xAxisRange = new DoubleRange(_xAxis.Minimum, _xAxis.Maximum);
            _yAxisRange = new DoubleRange(_yAxis.Minimum, _yAxis.Maximum);
            UpdateMinLabelDistance();
        }

        #endregion

        #region Insert/Remove Values

        public override void InsertValuesPairs(IEnumerable<Cartesian2DPointInfo<float>> pointInfos)
        {
            // An empty batch returns before the base insert and before any chart update is queued.
            if (!pointInfos.Any())
                return;

            base.InsertValuesPairs(pointInfos);
            if (_showLabels)
            {
                // Ascending order makes each Insert land at its final position: inserting indexes
                // 2 and 5 puts 2 in first, so 5 already counts the new entry at 2.
                var orderedPointInfos = pointInfos.OrderBy(p => p.Index).ToArray();
                InvokeInChartControlWithBeginEndUpdate(() =>
                {
                    try
                    {
                        foreach (var labeledPointInfo in orderedPointInfos)
                        {
                            _labels.Insert(labeledPointInfo.Index, labeledPointInfo.LabelValue);
                            // Inserts either a marker or a null at the same index, which keeps
                            // _labelsMarkers aligned with _labels.
                            AddLabelMarkerIfNeeded(labeledPointInfo.Index, labeledPointInfo.LabelValue, labeledPointInfo.XValue, labeledPointInfo.YValue);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                });
            }
        }

        public override void RemoveValuePairs(IEnumerable<int> currentOperationIndexes)
        {
            base.RemoveValuePairs(currentOperationIndexes);
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                try
                {
                    // Descending order keeps pending indexes valid: removing 3 and 7 takes 7
                    // first, so position 3 has not shifted yet when it is removed.
                    foreach (var index in currentOperationIndexes.OrderByDescending(i => i))
                    {
                        if (_showLabels)
                        {
                            var marker = _labelsMarkers[index];
                            // A null entry is a hidden label with nothing on the chart. A failed
                            // removal throws into the catch below, which logs it and skips the
                            // remaining indexes.
                            if (marker != null && !LightningSeries.SeriesEventMarkers.Remove(marker))
                                throw new InvalidOperationException("Can't remove mark some event markers.");

                            _labels.RemoveAt(index);
                            _labelsMarkers.RemoveAt(index);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            });
        }

        #endregion

        #region Set values

        public override void SetAllValues(IReadOnlyList<float> xValues, IReadOnlyList<float> yValues, IEnumerable<string> labelValues = null)
        {
            // The base call runs first because the label rebuild reads the point positions from
            // the series.
            base.SetAllValues(xValues, yValues, labelValues);

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                try
                {
                    SetAllLabelValues(labelValues);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            });
        }

        public override void RemoveAllValues()
        {
            // The label texts are dropped before the markers are cleared, so no later rebuild can
            // restore old labels.
            _labels.Clear();
            ClearLabels();
            base.RemoveAllValues();
        }

        /// <summary>
        /// Set all label values. Should invoke <see cref="UpdateLabelMarkers"/> after setting values.
        /// </summary>
        /// <param name="labelValues"></param>
        public void SetAllLabelValues(IEnumerable<string> labelValues)
        {
            // A null labelValues leaves the list empty, and the rebuild then only removes the old
            // markers.
            _labels.Clear();
            if (labelValues == null)
            {
                UpdateLabelMarkers();
                return;
            }

            foreach (var labelValue in labelValues)
            {
                _labels.Add(labelValue);
            }

            UpdateLabelMarkers();
        }

        /// <summary>
        /// Changing X or Y values moves the points, so the markers are rebuilt at the new positions
        /// and the visibility and spacing checks run again.
        /// </summary>
        public override void SetXValues(IEnumerable<float> xValues)
        {
            base.SetXValues(xValues);
            UpdateLabelMarkers();
        }

        public override void SetYValues(IEnumerable<float> yValues)
        {
            base.SetYValues(yValues);
            UpdateLabelMarkers();
        }

        #endregion

        #region Dispose

        public override void Dispose()
        {
            // Detaching the handlers first stops axis range changes from reaching this adapter
            // after it is disposed.
            UnregisterAxesEvents();
            base.Dispose();
        }

        #endregion

        #region Lightning implementation specific

        protected override double TypedValueToAxisValue(float typedValue)
        {
            return typedValue;
        }

        /// <summary>
        /// Narrowing from double to float can round the axis value; the opposite conversion above
        /// widens exactly.
        /// </summary>
        protected override float AxisValueToTypedValue(double axisValue)
        {
            return (float)axisValue;
        }

        #endregion

        #region Label Markers

        private void ClearLabels()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Only markers owned by this adapter are removed; other event markers on the
                // series stay in place.
                LightningSeries.SeriesEventMarkers.RemoveAll(marker => _labelsMarkers.Contains(marker));
                _labelsMarkers.Clear();
            });
        }

        /// <summary>
        /// The marker is inserted at the given index instead of appended, so the same method serves
        /// both the incremental inserts and the sequential rebuild.
        /// </summary>
        private void AddLabelMarkerIfNeeded(int index, string label, double xValue, double yValue)
        {
            if (CanDisplayLabel(xValue, yValue))
            {
                var labelMarker = CreateSeriesEventMarker(label, xValue, yValue);
                _labelsMarkers.Insert(index, labelMarker);
                LightningSeries.SeriesEventMarkers.Add(labelMarker);
            }
            else
            {
                _labelsMarkers.Insert(index, null);
            }
        }

        private void UpdateLabelMarkers()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Clearing first means the spacing check in CanDisplayLabel sees only labels
                // placed earlier in this pass, plus any other event markers on the series.
                ClearLabels();
                if (_showLabels)
                {
                    var seriesPoints = GetPointLineSeriesPoints();
                    // Labels are placed in point order, so when two points are too close, the one
                    // with the lower index keeps its label. Points beyond the end of _labels get
                    // no label.
                    for (var i = 0; i < LightningSeries.PointCount && i < _labels.Count; i++)
                    {
                        var point = seriesPoints[i];
                        AddLabelMarkerIfNeeded(i, _labels[i], point.X, point.Y);
                    }
                }
            });
        }

        private bool CanDisplayLabel(double x, double y)
        {
            // The spacing test needs a strictly greater distance, so a point exactly
            // _minLabelDistance from an existing marker gets no label; an empty marker set lets
            // the first label through.
            return _xAxisRange.IsValueInRange(x)
                   && _yAxisRange.IsValueInRange(y)
                   && LightningSeries.SeriesEventMarkers.All(r => LantariaMath.GetDistance(x, y, r.XValue, r.YValue) > _minLabelDistance);
        }

        private void UpdateMinLabelDistance()
        {
            // With an invalid range the spacing becomes double.MaxValue, and the distance test
            // then passes only while the series has no event markers at all.
            if (!_xAxisRange.IsValid || !_yAxisRange.IsValid)
                _minLabelDistance = double.MaxValue;
            else
                _minLabelDistance = Math.Min(_xAxisRange.Max - _xAxisRange.Min, _yAxisRange.Max - _yAxisRange.Min) * MIN_LABEL_DISTANCE_FACTOR;
        }

        private SeriesEventMarker CreateSeriesEventMarker(string text, double xValue, double yValue)
        {
            // The label has a white filled box with a black raised border and uses the series'
            // label text color. A small black pyramid symbol marks the point, and all user
            // interaction and dragging are turned off.
            var lightningLabelMarker = new SeriesEventMarker(LightningSeries)
            {
                Label =
                {
                    // Text
                    Text = text,
                    AllowUserInteraction = false,

                    // Style
                    Border =
                    {
                        Color1 = Color.Black,
                        Color2 = Color.Black,
                        Width = 1,
                        Style = BorderType.Raised
                    },
                    VerticalAlign = AlignmentVertical.Bottom,
                    HorizontalAlign = AlignmentHorizontal.Right,
                    Fill = { Color = Color.White, Style = RectFillStyle.Solid, GradientFill = GradientFill.Linear },
                    Font = LightningChartHelper.GetDefaultFont(),
                    Color = BaseSeries.Style.LabelTextColor,
                },
                Symbol =
                {
                    Shape = Arction.WinForms.Charting.SeriesMarkerPointShape.Pyramid,
                    Height = 5,
                    Color1 = Color.Black
                },
                AllowUserInteraction = false,
                AllowDragging = false,
                Visible = true,

                // Positions
                XValue = xValue,
                YValue = yValue,
                HorizontalPosition = SeriesEventMarkerHorizontalPosition.Left,
                VerticalPosition = SeriesEventMarkerVerticalPosition.Top
            };
            return lightningLabelMarker;
        }

        #endregion
        #region Axes Events
        private void RegisterAxesEvents()
        {
            _xAxis.RangeChanged += OnAxisRangeChanged;
            _yAxis.RangeChanged += OnAxisRangeChanged;
        }

        private void UnregisterAxesEvents()
        {
            _xAxis.RangeChanged -= OnAxisRangeChanged;
            _yAxis.RangeChanged -= OnAxisRangeChanged;
        }

        /// <summary>
        /// Both ranges are re-read whichever axis fired. The spacing is recomputed before the
        /// rebuild because the rebuild's checks read both values.
        /// </summary>
        private void OnAxisRangeChanged(object sender, RangeChangedEventArgs rangeChangedEventArgs)
        {
            _xAxisRange = new DoubleRange(_xAxis.Minimum, _xAxis.Maximum);
            _yAxisRange = new DoubleRange(_yAxis.Minimum, _yAxis.Maximum);
            UpdateMinLabelDistance();
            UpdateLabelMarkers();
        }

        #endregion
    }
}
