/*
 * Keeps a single data cursor on a one-index series and, on charts that support a round cursor,
 * draws a small ellipse annotation at the cursor position on every other one-index series in the
 * chart. The base class drives Update, which first does the base work and then moves, creates or
 * skips each ellipse. Ellipses live in a dictionary keyed by chart series, and every read or write
 * of it happens under one lock object. Curve add and remove events and series change events keep
 * that dictionary and the drawn annotations in step with the chart. Dispose detaches those
 * handlers and removes every annotation from the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    /// <summary>
    /// Derived views supply the cursor logic for one-index series; this layer adds the round
    /// annotations on the other series.
    /// </summary>
    public abstract class LightningSingleCartesianCursorViewBase1Index<T>
        : LightningSingleCartesianCursorViewBase<T>
    {
        #region fields

        /// <summary>
        /// One annotation per chart series, created on the first update that finds a valid index
        /// and Y value; entries are removed only by RemoveRoundAnnotation and
        /// RemoveAllRoundAnnotations.
        /// </summary>
        private readonly Dictionary<Cartesian2DChartSeries<T>, AnnotationXY>
            _chartSeriesRoundAnnotations = new();

        /// <summary>
        /// Taken once from the chart adapter in the constructor; every annotation is added to and
        /// removed from this view.
        /// </summary>
        private readonly ViewXY _lightningChartView;
        /// <summary>
        /// C# lock is reentrant on the same thread, so Dispose can hold it while
        /// RemoveAllRoundAnnotations takes it again.
        /// </summary>
        private readonly object _chartSeriesRoundAnnotationsLockObject = new();

        #endregion fields

        #region properties

        /// <summary>
        /// Casts Chart to Cartesian2DChart, so a chart of another type throws InvalidCastException
        /// here.
        /// </summary>
        private bool IsRoundCursorSupported =>
            ((Cartesian2DChart)Chart).IsRoundCursorSupported;

        /// <summary>
        /// Hides the base property with the one-index cursor type; the cast matches the
        /// SingleDataCursor1Index the constructor receives.
        /// </summary>
        protected new SingleDataCursor1Index SingleDataCursor =>
            (SingleDataCursor1Index)DataCursor;

        #endregion properties

        #region constructors

        protected LightningSingleCartesianCursorViewBase1Index(
            SingleDataCursor1Index dataCursor,
            IDimension xDimension,
            IDimension yDimension,
            CartesianChart chart,
            AxisSystemData axisSystemData,
            ChartAxis yChartAxis
        )
            : base(dataCursor, xDimension, yDimension, chart, axisSystemData, yChartAxis)
        {
            _lightningChartView = Chart
                .ChartAdapter.GetLightningChart()
                .ViewXY;
            // When round cursors are not supported no events are attached and
            // UpdateAllRoundAnnotations returns at once, so no annotation is ever created.
            if (IsRoundCursorSupported)
                SubscribeToSeriesAndAxisSystemEvents();
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Pushes an index found by GetIndexForValue into the cursor model, with IsNotifyingModel
        /// true only for the duration of the model call.
        /// </summary>
        protected void UpdateDataCursor(IndexMode indexMode, double index)
        {
            // An out-of-range position marks the cursor as out of range instead of moving it, so
            // the last valid index is not overwritten.
            if (indexMode == IndexMode.OutOfRange)
            {
                IsNotifyingModel = true;
                SingleDataCursor.SetOutOfRange(true);
                IsNotifyingModel = false;
                return;
            }
            IsNotifyingModel = true;
            // The cursor moves to a fractional sample index. A value of NaN from GetIndexForValue
            // comes with IndexMode.OutOfRange and never reaches this call.
            SingleDataCursor.MoveToIndex(index, true, true, false);
            IsNotifyingModel = false;
        }

        /// <summary>
        /// Maps a value on the given dimension to a fractional sample index of this view's series
        /// by asking the series itself.
        /// </summary>
        protected IndexMode GetIndexForValue(IDimension dimension, T value, out double index)
        {
            if (dimension is null)
            {
                throw new ArgumentNullException(nameof(dimension));
            }
            // The series point for the dimension's type may be null, for example when the series
            // has no such dimension; that case falls through to OutOfRange.
            var dimensionPoint = this.Series[dimension.SeriesDimensionType];
            if (
                this.Series is ISeries1Index series1Index
                && dimensionPoint != null
            )
            {
                return series1Index.GetIndex(
                    new CursorDataPointValues(dimensionPoint, value),
                    out index
                );
            }
            // NaN together with OutOfRange is the result for series that are not one-index or have
            // no matching dimension point.
            index = double.NaN;
            return IndexMode.OutOfRange;
        }

        /// <summary>
        /// The Y value is not used; a horizontal move triggers the same full update as any other
        /// change, round annotations included.
        /// </summary>
        protected override void UpdateHorizontalDataCursor(double yValue)
        {
            Update();
        }

        /// <summary>
        /// Base work runs first so the cursor position is current before the round annotations read
        /// it.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            UpdateAllRoundAnnotations();
        }

        /// <summary>
        /// Handlers are detached before annotations are removed, so no event can recreate or move
        /// an annotation during teardown.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            lock (_chartSeriesRoundAnnotationsLockObject)
            {
                UnsubscribeFromSeriesAndAxisSystemEvents();
                RemoveAllRoundAnnotations();
            }
        }

        #region RoundAnnotationHandling

        /// <summary>
        /// Removes and disposes inside one begin/end update on the chart control; the annotation
        /// must not be used afterwards.
        /// </summary>
        private void RemoveRoundAnnotationFromView(
            ViewXY view,
            AnnotationXY annotation
        )
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                view.Annotations.Remove(annotation);
                annotation.Dispose();
            });
        }

        private void AddAnnotationToDictionary(
            Cartesian2DChartSeries<T> chartSeries,
            AnnotationXY annotation
        )
        {
            _chartSeriesRoundAnnotations.Add(chartSeries, annotation);
        }

        /// <summary>
        /// Each stored series is unsubscribed from its visibility, color and modification events
        /// before its annotation is removed.
        /// </summary>
        private void RemoveAllRoundAnnotations()
        {
            lock (_chartSeriesRoundAnnotationsLockObject)
            {
                foreach (
                    var keyValuePair in _chartSeriesRoundAnnotations
                )
                {
                    var cs = keyValuePair.Key;
                    this.UnsubscribeFromSeriesWithRoundAnnotationEvents(
                        cs.AxisSystemData.Series as ISeries1Index
                    );
                    var annotation = keyValuePair.Value;
                    RemoveRoundAnnotationFromView(_lightningChartView, annotation);
                }
                // The dictionary is cleared after the loop because removing entries while
                // enumerating a Dictionary throws InvalidOperationException.
                _chartSeriesRoundAnnotations.Clear();
            }
        }

        /// <summary>
        /// Unsubscribing happens even when no annotation is stored for the series; TryGetValue then
        /// finds nothing and the view is left untouched.
        /// </summary>
        private void RemoveRoundAnnotation(Cartesian2DChartSeries<T> chartSeries)
        {
            lock (_chartSeriesRoundAnnotationsLockObject)
            {
                UnsubscribeFromSeriesWithRoundAnnotationEvents(
                    chartSeries.AxisSystemData.Series as ISeries1Index
                );
                if (_chartSeriesRoundAnnotations.TryGetValue(
                        chartSeries,
                        out var roundAnnotation
                    )
                )
                {
                    RemoveRoundAnnotationFromView(_lightningChartView, roundAnnotation);
                    _chartSeriesRoundAnnotations.Remove(chartSeries);
                }
            }
        }

        /// <summary>
        /// Walks every Cartesian2DChartSeries&lt;T&gt; of the chart, so series added since the last
        /// update get their annotation on this call.
        /// </summary>
        private void UpdateAllRoundAnnotations()
        {
            if (!IsRoundCursorSupported)
            {
                return;
            }
            lock (_chartSeriesRoundAnnotationsLockObject) // class level
            {
                foreach (var chartSeries in
                         Chart.ChartSeries.OfType<Cartesian2DChartSeries<T>>()
                )
                {
                    UpdateRoundAnnotation(chartSeries);
                }
            }
        }

        /// <summary>
        /// Places the ellipse of one chart series at the cursor's X position and that series' Y
        /// value there, creating it on first use.
        /// </summary>
        private void UpdateRoundAnnotation(Cartesian2DChartSeries<T> chartSeries)
        {
            var series = chartSeries.AxisSystemData.Series;
            var series1Index = series as ISeries1Index;
            if (series1Index is null)
            {
                return;
            }
            // The cursor's own series is skipped; the dictionary never holds an entry for it.
            if (series1Index.Equals(Series))
            {
                // no round cursor for same series (will be added by core later...)
                return;
            }
            var referencedDimension = chartSeries.DimensionX;
            // Without an X value for the series' X dimension nothing is changed, and any existing
            // annotation keeps its old position.
            if (!GetXValue(series1Index, referencedDimension, out var xValue))
            {
                return;
            }
            var doubleFromXValue = GetDoubleFromXValue(xValue);
            // Only the index mode is used here; an out-of-range series leaves its annotation where
            // it was.
            SingleDataCursor.GetIndexForSeries(
                series1Index,
                out var indexMode
            );
            if (indexMode != IndexMode.OutOfRange)
            {
                // The Y value comes from the series at the cursor's index on the series' Y curve
                // dimension; a false result also leaves everything unchanged.
                if (GetYValueFromSeries1Index(
                        series1Index,
                        SingleDataCursor,
                        chartSeries.YCurveDimension,
                        out var value
                    )
                )
                {
                    var annotationXy = GetAnnotation(chartSeries);
                    if (annotationXy != null)
                    {
                        // move to existing position in chart
                        InvokeInChartControlWithBeginEndUpdate(() =>
                        {
                            // Visibility is copied from the series on each move, so the ellipse
                            // follows a series that was hidden or shown meanwhile.
                            annotationXy.Visible = series1Index.Visible;
                            annotationXy.LocationAxisValues = new PointDoubleXY(
                                doubleFromXValue,
                                value
                            );
                        });
                    }
                    else
                    {
                        // create new and add to chart
                        var yAxis = chartSeries.YCurveDimension.Axis;
                        // Finds the Lightning Y axis whose axis equals the series' Y axis; Single
                        // throws if none or more than one chart axis matches.
                        var axisYChart = (AxisY)((LightningYValueAxisAdapter)((Cartesian2DChart)Chart).YChartAxes
                            .Single(yChartAxis =>
                                yChartAxis.Axis.Equals(yAxis)
                            )
                            .AxisAdapter).LightningAxisXy;
                        // A 14 by 14 ellipse in the series color, anchored to the view's X axis
                        // and the series' own Y axis so it sits on the curve.
                        annotationXy = AnnotationHelper.CreateEllipseAnnotation(
                            series1Index.Color,
                            14d,
                            14d,
                            doubleFromXValue,
                            value,
                            _lightningChartView,
                            XAxis,
                            axisYChart
                        );
                        annotationXy.Visible = chartSeries.Visible;
                        InvokeInChartControlWithBeginEndUpdate(() =>
                        {
                            _lightningChartView.Annotations.Add(annotationXy);
                        });

                        // Stored only after it is on the view, so later updates take the move
                        // branch instead of creating a second ellipse.
                        AddAnnotationToDictionary(chartSeries, annotationXy);
                        // get notified when the round annotation must change
                        SubscribeToSeriesWithRoundAnnotationEvents(series1Index);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the series has no annotation yet, which sends UpdateRoundAnnotation to
        /// its create branch.
        /// </summary>
        private AnnotationXY GetAnnotation(Cartesian2DChartSeries<T> chartSeries)
        {
            _chartSeriesRoundAnnotations.TryGetValue(chartSeries, out var annotationXy);
            return annotationXy;
        }

        /// <summary>
        /// A lazy query over the dictionary; it is evaluated each time it is enumerated and yields
        /// every annotation whose series equals the given one.
        /// </summary>
        private IEnumerable<AnnotationXY> GetAnnotations(ISeries1Index series1Index)
        {
            return _chartSeriesRoundAnnotations.Where(x =>
                    series1Index.Equals(
                        x.Key.AxisSystemData.Series
                    )
                )
                .Select(keyValuePair =>
                    keyValuePair.Value
                );
        }

        #endregion RoundAnnotationHandling

        #region eventSubscriptionHandling

        /// <summary>
        /// Curve events catch series that enter or leave the chart later; existing data series
        /// other than the cursor's own get SeriesModified attached now.
        /// </summary>
        private void SubscribeToSeriesAndAxisSystemEvents()
        {
            Chart.AxisSystem.CurvesAdded += OnCurveAdded;
            Chart.AxisSystem.CurvesRemoved += OnCurveRemoved;
            Chart.ChartSeries
                .Select(chartSeries => chartSeries.AxisSystemData)
                .OfType<Curve>()
                .Select(curve => curve.Series)
                .OfType<IDataSeries>()
                .Where(series => !series.Equals(Series))
                .ForEach(series => { series.SeriesModified += OnSeriesModified; });
        }

        /// <summary>
        /// Mirror of the subscribe method; it walks the same filtered series so each handler added
        /// there is removed.
        /// </summary>
        private void UnsubscribeFromSeriesAndAxisSystemEvents()
        {
            Chart.AxisSystem.CurvesAdded -= OnCurveAdded;
            Chart.AxisSystem.CurvesRemoved -= OnCurveRemoved;
            Chart.ChartSeries
                .Select(chartSeries => chartSeries.AxisSystemData)
                .OfType<Curve>()
                .Select(curve => curve.Series)
                .OfType<IDataSeries>()
                .Where(series => !series.Equals(Series))
                .ForEach(series => { series.SeriesModified -= OnSeriesModified; });
        }

        /// <summary>
        /// For each new data series, existing annotations of chart series on that series are
        /// refreshed and SeriesModified is attached so later changes move them.
        /// </summary>
        private void OnCurveAdded(object sender, CurvesAddedEventArgs e)
        {
            foreach (
                var dataSeries in
                e.Curves
                    .Select(curve =>
                        curve.Series
                    )
                    .OfType<IDataSeries>()
            )
            {
                // inspect series in already existing round annotations
                lock (_chartSeriesRoundAnnotationsLockObject)
                {
                    // Only keys already in the dictionary are updated, so the enumerated
                    // dictionary gains no entries during the loop.
                    _chartSeriesRoundAnnotations.Keys
                        .Where(cs =>
                            cs.Curve
                                .Series.Equals(dataSeries)
                        )
                        .ForEach(UpdateRoundAnnotation);
                }
                dataSeries.SeriesModified += OnSeriesModified;
            }
        }

        /// <summary>
        /// For each removed data series the handler is detached first, then every annotation tied
        /// to that series is removed.
        /// </summary>
        private void OnCurveRemoved(object sender,
            CurvesRemovedEventArgs e
        )
        {
            foreach (
                var dataSeries in
                e.Curves
                    .Select(curve => curve.Series)
                    .OfType<IDataSeries>()
            )
            {
                dataSeries.SeriesModified -= OnSeriesModified;
                lock (_chartSeriesRoundAnnotationsLockObject)
                {
                    // ToArray copies the keys because RemoveRoundAnnotation deletes entries, which
                    // would break a live enumeration of the dictionary.
                    _chartSeriesRoundAnnotations.Keys
                        .Where(cs =>
                            cs.Curve
                                .Series.Equals(dataSeries)
                        )
                        .ToArray()
                        .ForEach(RemoveRoundAnnotation);
                }
            }
        }

        /// <summary>
        /// Any change to a series moves every annotation that belongs to it; ToArray shields the
        /// loop from dictionary changes made by UpdateRoundAnnotation.
        /// </summary>
        private void OnSeriesModified(
            IDataSeries series,
            EventArgs e)
        {
            lock (_chartSeriesRoundAnnotationsLockObject)
            {
                _chartSeriesRoundAnnotations.Keys
                    .Where(cs =>
                        cs.Curve
                            .Series.Equals(series)
                    )
                    .ToArray()
                    .ForEach(UpdateRoundAnnotation);
            }
        }

        /// <summary>
        /// Attached once an annotation exists, so color and visibility changes reach the ellipse
        /// without waiting for a cursor move.
        /// </summary>
        private void SubscribeToSeriesWithRoundAnnotationEvents(IDataSeries series)
        {
            series.VisibleStateChanged += OnSeriesVisibleStateChanged;
            series.ColorChanged += OnSeriesColorChanged;
            series.SeriesModified += OnSeriesModified;
        }

        private void UnsubscribeFromSeriesWithRoundAnnotationEvents(IDataSeries series)
        {
            series.VisibleStateChanged -= OnSeriesVisibleStateChanged;
            series.ColorChanged -= OnSeriesColorChanged;
            series.SeriesModified -= OnSeriesModified;
        }

        /// <summary>
        /// Senders that are not one-index series are ignored; for the others, every matching
        /// ellipse takes over the series' Visible state.
        /// </summary>
        private void OnSeriesVisibleStateChanged(object sender,
            EventArgs args
        )
        {
            if (sender is not ISeries1Index series1Index) return;
            lock (_chartSeriesRoundAnnotationsLockObject)
            {
                var annotations = GetAnnotations(series1Index);
                InvokeInChartControlWithBeginEndUpdate(() =>
                {
                    foreach (
                        var annotation in annotations
                    )
                    {
                        annotation.Visible = series1Index.Visible;
                    }
                });
            }
        }

        /// <summary>
        /// Only the border color is updated, for every ellipse whose series equals the sender.
        /// </summary>
        private void OnSeriesColorChanged(object sender,
            EventArgs args
        )
        {
            if (sender is not ISeries1Index series1Index) return;
            lock (_chartSeriesRoundAnnotationsLockObject)
            {
                var annotations = GetAnnotations(series1Index);
                InvokeInChartControlWithBeginEndUpdate(() =>
                {
                    foreach (
                        var annotation in annotations
                    )
                    {
                        annotation.BorderLineStyle.Color = series1Index.Color;
                    }
                });
            }
        }

        #endregion eventSubscriptionHandling

        #endregion methods
    }
}
