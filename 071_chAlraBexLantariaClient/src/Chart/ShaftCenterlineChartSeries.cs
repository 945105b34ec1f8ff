/*
 * Drives a shaft centerline series on a Cartesian float chart and adds optional per-point text
 * labels taken from the chart's trend X dimension: rotation speed, elapsed time or timestamp.
 * Point changes go to the float adapter, and labels are attached only while the chart shows
 * labels. The series mirrors the chart's bearing clearance visibility and plot origin and
 * re-raises them as its own events. Chart, unit and time-zone events all lead to
 * SetAllValueLabels, which rebuilds every label at once. Each Register call in the constructor is
 * paired with an Unregister call in Dispose.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using ch.AlraBex.Lantaria.TimeDisplay;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class ShaftCenterlineChartSeries : Cartesian2DChartSeriesFloat
    {
        /// <summary>
        /// Yields null when SeriesAdapterFloat does not implement
        /// ICartesian2DChartSeriesAdapterFloat. The label and insert calls below go through it.
        /// </summary>
        ICartesian2DChartSeriesAdapterFloat Cartesian2DChartSeriesAdapterFloatBearingClearance { get { return SeriesAdapterFloat as ICartesian2DChartSeriesAdapterFloat; } }
        /// <summary>
        /// An as-cast of the base Chart, which is null when that chart is of another type. The
        /// unit-change handlers check for this.
        /// </summary>
        ShaftCenterlineChart ShaftCenterlineChart { get { return Chart as ShaftCenterlineChart; } }

        protected override bool DisplayBaselineMarkers { get { return true; } }
        /// <summary>
        /// Copied from the chart in the constructor and kept in step by
        /// OnShaftCenterlineChartBearingClearanceVisibleChanged.
        /// </summary>
        public bool BearingClearanceVisible { get; private set; }

        public ShaftCenterlinePlotOrigin ShaftCenterlinePlotOrigin { get; private set; }

        public event EventHandler<ShaftCenterlineChartSeries, EventArgs> BearingClearanceVisibleChanged;
        public event EventHandler<ShaftCenterlineChartSeries, EventArgs> ShaftCenterlinePlotOriginChanged;

        public ShaftCenterlineChartSeries(ShaftCenterlineChart chart, Curve curve, CurveValueDimension xCurveDimension, CurveValueDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
            : base(chart, curve, xCurveDimension, yCurveDimension, baselineMode)
        {
            // The initial state is taken from the chart, because the change handlers fire only on
            // later changes.
            BearingClearanceVisible = ShaftCenterlineChart.BearingClearanceVisible;
            ShaftCenterlinePlotOrigin = ShaftCenterlineChart.ShaftCenterlinePlotOrigin;

            NotifyBearingClearanceVisibleChanged();
            NotifyShaftCenterlinePlotOriginChanged();

            // Each subscription made here is undone by the matching Unregister call in Dispose.
            RegisterShaftCenterlineChartEvents();
            RegisterRotationSpeedDimensionEvents();
            RegisterElapsedTimeDimensionEvents();
            RegisterTimestampTimeZoneReferenceManagerEvents();

            // Label visibility on the adapter starts from the chart's setting, and
            // OnShaftCenterlineChartShowLabelsChanged updates it afterward.
            Cartesian2DChartSeriesAdapterFloatBearingClearance.ShowLabels = ShaftCenterlineChart.ShowLabels;
        }

        public override void Dispose()
        {
            UnregisterShaftCenterlineChartEvents();
            UnregisterRotationSpeedDimensionEvents();
            UnregisterElapsedTimeDimensionEvents();
            UnregisterTimestampTimeZoneReferenceManagerEvents();

            base.Dispose();
        }

        protected override void HandlePointsAdded(IEnumerable<int> currentOperationIndexes)
        {
            // Labels are computed and inserted under _lock, the same lock SetAllValueLabels uses,
            // so a full relabel cannot interleave with this insert.
            lock (_lock)
            {
                var listCartesian2DPointInfo = GetCorrespondingCartesian2DPoints(currentOperationIndexes);

                // When labels are hidden, the points keep whatever LabelValue
                // GetCorrespondingCartesian2DPoints gave them, and no trend values are read.
                if (ShaftCenterlineChart.ShowLabels)
                {
                    foreach (var info in listCartesian2DPointInfo)
                    {
                        // When the trend dimension is absent or has no value at this index, this
                        // is an empty string.
                        info.LabelValue = GetSingleLabelValue(info.Index);
                    }
                }

                Cartesian2DChartSeriesAdapterFloatBearingClearance.InsertValuesPairs(listCartesian2DPointInfo);
            }
        }

        protected override void HandlePointsUpdated(IEnumerable<int> currentOperationIndexes)
        {
            // Labels are rebuilt for the updated indexes only, using the same trend lookup as
            // HandlePointsAdded.
            var listCartesian2DPointInfo = GetCorrespondingCartesian2DPoints(currentOperationIndexes);

            if (ShaftCenterlineChart.ShowLabels)
            {
                foreach (var info in listCartesian2DPointInfo)
                {
                    info.LabelValue = GetSingleLabelValue(info.Index);
                }
            }

            Cartesian2DChartSeriesAdapterFloatBearingClearance.InsertValuesPairs(listCartesian2DPointInfo);
        }

        protected override void SetAllValues()
        {
            // This is the bulk reload: x and y arrays plus one label per point while labels are
            // shown. labelValues is null when labels are hidden, and also when GetAllLabelValues
            // finds no matching trend dimension.
            float[] xValues = GetXValues();
            float[] yValues = GetYValues();
            var labelValues = Cartesian2DChart.ShowLabels ? GetAllLabelValues() : null;

            Adapter.SetAllValues(xValues, yValues, labelValues);
        }

        private void RegisterRotationSpeedDimensionEvents()
        {
            // A missing or non-float RotationSpeed dimension leaves the series without unit
            // tracking, and the method returns quietly.
            if (!(Curve.DataSeries[SeriesDimensionType.RotationSpeed] is ISeriesDimensionFloat rotationSpeedDimension))
            {
                return;
            }

            rotationSpeedDimension.UnitChanged += OnRotationSpeedDimensionUnitChanged;
        }

        private void UnregisterRotationSpeedDimensionEvents()
        {
            // Looks the dimension up again instead of keeping a reference, and returns quietly in
            // the same way.
            if (!(Curve.DataSeries[SeriesDimensionType.RotationSpeed] is ISeriesDimensionFloat rotationSpeedDimension))
            {
                return;
            }

            rotationSpeedDimension.UnitChanged -= OnRotationSpeedDimensionUnitChanged;
        }

        private void RegisterElapsedTimeDimensionEvents()
        {
            if (!(Curve.DataSeries[SeriesDimensionType.ElapsedTime] is ISeriesDimensionFloat elapsedTimeDimension))
            {
                return;
            }

            elapsedTimeDimension.UnitChanged += OnElapsedTimeDimensionUnitChanged;
        }

        private void UnregisterElapsedTimeDimensionEvents()
        {
            if (!(Curve.DataSeries[SeriesDimensionType.ElapsedTime] is ISeriesDimensionFloat elapsedTimeDimension))
            {
                return;
            }

            elapsedTimeDimension.UnitChanged -= OnElapsedTimeDimensionUnitChanged;
        }

        /// <summary>
        /// Picks the formatter by the chart's trend X dimension type and maps every value of that
        /// dimension to text. Null comes back for any other type, or when the dimension is not of
        /// the expected float or DateTime kind. Select is lazy, so the text is produced only when
        /// the result is enumerated.
        /// </summary>
        private IEnumerable<string> GetAllLabelValues()
        {
            if (Equals(ShaftCenterlineChart.TrendXDimensionType, SeriesDimensionType.RotationSpeed))
            {
                // This is a direct cast, so a Curve.Series that is not ISeries1Index throws
                // InvalidCastException here.
                var rotationSpeeds = (ISeries1Index)Curve.Series;

                if (!(rotationSpeeds[ShaftCenterlineChart.TrendXDimensionType] is ISeriesDimensionFloat rotationSpeedDimension))
                {
                    return null;
                }

                return rotationSpeeds.GetValues<float>(rotationSpeedDimension).Select(f => GetRotationSpeedValueText(rotationSpeedDimension, f));
            }

            if (Equals(ShaftCenterlineChart.TrendXDimensionType, SeriesDimensionType.ElapsedTime))
            {
                var elapsedTimes = (ISeries1Index)Curve.Series;

                if (!(elapsedTimes[ShaftCenterlineChart.TrendXDimensionType] is ISeriesDimensionFloat elapsedTimeDimension))
                {
                    return null;
                }

                return elapsedTimes.GetValues<float>(elapsedTimeDimension).Select(f => GetElapsedTimeValueText(elapsedTimeDimension, f));
            }

            if (Equals(ShaftCenterlineChart.TrendXDimensionType, SeriesDimensionType.Time))
            {
                var dateTimes = (ISeries1Index)Curve.Series;

                if (!(dateTimes[ShaftCenterlineChart.TrendXDimensionType] is ISeriesDimensionDateTime dateTimeDimension))
                {
                    return null;
                }

                return dateTimes.GetValues<DateTime>(dateTimeDimension).Select(v => v.GetTimeText());
            }

            return null;
        }

        /// <summary>
        /// Single-point counterpart of GetAllLabelValues with the same three-way choice. A failed
        /// lookup or any other dimension type yields an empty string instead of null.
        /// </summary>
        private string GetSingleLabelValue(int index)
        {
            var labelValue = string.Empty;

            if (Equals(ShaftCenterlineChart.TrendXDimensionType, SeriesDimensionType.RotationSpeed))
            {
                var rotationSpeeds = (ISeries1Index)Curve.Series;

                // Both conditions must hold: the dimension must be float and GetValue must succeed
                // at this index. Otherwise control falls through to the empty default.
                if (rotationSpeeds[ShaftCenterlineChart.TrendXDimensionType] is ISeriesDimensionFloat rotationSpeedDimension &&
                    rotationSpeeds.GetValue<float>(index, rotationSpeedDimension, out var rotationSpeed))
                {
                    return GetRotationSpeedValueText(rotationSpeedDimension, rotationSpeed);
                }
            }
            else if (Equals(ShaftCenterlineChart.TrendXDimensionType, SeriesDimensionType.ElapsedTime)) 
            {
                var elapsedTimes = (ISeries1Index)Curve.Series;

                if (elapsedTimes[ShaftCenterlineChart.TrendXDimensionType] is ISeriesDimensionFloat elapsedTimeDimension &&
                    elapsedTimes.GetValue<float>(index, elapsedTimeDimension, out var elapsedTimeDimensionValue))
                {
                    return GetElapsedTimeValueText(elapsedTimeDimension, elapsedTimeDimensionValue);
                }
            } else if (Equals(ShaftCenterlineChart.TrendXDimensionType, SeriesDimensionType.Time))
            {
                var dateTimes = (ISeries1Index)Curve.Series;

                if (dateTimes[ShaftCenterlineChart.TrendXDimensionType] is ISeriesDimensionDateTime dataTimeDimension &&
                    dateTimes.GetValue<DateTime>(index, dataTimeDimension, out var date))
                {
                    labelValue = date.GetTimeText();
                }
            }

            return labelValue;
        }

        /// <summary>
        /// Formats a rotation speed with a decimal count derived from the dimension's full display
        /// range in its current unit, rectifier and angle convention.
        /// </summary>
        private static string GetRotationSpeedValueText(ISeriesDimensionFloat rotationSpeedDimension, float rotationSpeedValue)
        {
            // NaN means no value, so it gives an empty label instead of a number.
            if (float.IsNaN(rotationSpeedValue))
            {
                return string.Empty;
            }

            FloatRange rotationSpeedDimensionRange = rotationSpeedDimension.GetFullDisplayRange(rotationSpeedDimension.Unit, rotationSpeedDimension.Rectifier, rotationSpeedDimension.AngleConvention);
            // CalculationHelper derives the decimal count from the range ends. A null or invalid
            // range falls back to 2 decimals.
            int rotationSpeedDimensionDecimal = rotationSpeedDimensionRange != null && rotationSpeedDimensionRange.IsValid ? CalculationHelper.CalculateDecimalCount(rotationSpeedDimensionRange.Min, rotationSpeedDimensionRange.Max) : 2;

            return ValueTextHelper.GetText(rotationSpeedValue, rotationSpeedDimensionDecimal);
        }

        private static string GetElapsedTimeValueText(ISeriesDimensionFloat elapsedTimeDimension, float elapsedTimeValue)
        {
            // The text is built with the dimension's current unit, so a unit change alters it;
            // that is why the unit event triggers a relabel.
            var valueText = SeriesTextHelper.GetFloatValueText(elapsedTimeValue, elapsedTimeDimension.Unit, elapsedTimeDimension, IndexMode.OnDataPoint, false, false, false);

            return valueText;
        }

        /// <summary>
        /// Rebuilds every label at once from the current trend dimension. It does nothing while
        /// labels are hidden, so any event handler can call it without checking first.
        /// </summary>
        private void SetAllValueLabels()
        {
            if (!Cartesian2DChart.ShowLabels)
            {
                return;
            }

            // A C# lock is reentrant for the thread that holds it, so
            // OnShaftCenterlineChartShowLabelsChanged can call in while already holding _lock.
            lock (_lock)
            {
                // Holds the labels for whichever trend dimension is active, or null when none
                // applies.
                var rotationSpeedValues = GetAllLabelValues();
                Cartesian2DChartSeriesAdapterFloatBearingClearance.SetAllLabelValues(rotationSpeedValues);
            }
        }

        #region EventRegistration

        /// <summary>
        /// These four handlers keep the mirrored state and the labels in step with the chart.
        /// </summary>
        private void RegisterShaftCenterlineChartEvents()
        {
            ShaftCenterlineChart.BearingClearanceVisibleChanged += OnShaftCenterlineChartBearingClearanceVisibleChanged;
            ShaftCenterlineChart.ShowLabelsChanged += OnShaftCenterlineChartShowLabelsChanged;
            ShaftCenterlineChart.TrendXDimensionChanged += OnShaftCenterlineChartTrendXDimensionChanged;
            ShaftCenterlineChart.ShaftCenterlinePlotOriginChanged += OnShaftCenterlineChartShaftCenterlinePlotOriginChanged;
        }

        private void UnregisterShaftCenterlineChartEvents()
        {
            ShaftCenterlineChart.BearingClearanceVisibleChanged -= OnShaftCenterlineChartBearingClearanceVisibleChanged;
            ShaftCenterlineChart.ShowLabelsChanged -= OnShaftCenterlineChartShowLabelsChanged;
            ShaftCenterlineChart.TrendXDimensionChanged -= OnShaftCenterlineChartTrendXDimensionChanged;
            ShaftCenterlineChart.ShaftCenterlinePlotOriginChanged -= OnShaftCenterlineChartShaftCenterlinePlotOriginChanged;
        }

        private void RegisterTimestampTimeZoneReferenceManagerEvents()
        {
            // This subscribes to a process-wide singleton whose event keeps a delegate to this
            // series. The Unregister call in Dispose removes that reference.
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void UnregisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        #endregion

        #region Callbacks

        private void OnShaftCenterlineChartBearingClearanceVisibleChanged(ShaftCenterlineChart sender, EventArgs args)
        {
            BearingClearanceVisible = sender.BearingClearanceVisible;
            NotifyBearingClearanceVisibleChanged();
        }

        /// <summary>
        /// A new trend dimension changes the source of every label, so all labels are rebuilt.
        /// </summary>
        private void OnShaftCenterlineChartTrendXDimensionChanged(ShaftCenterlineChart chart, EventArgs args)
        {
            SetAllValueLabels();
        }

        private void OnShaftCenterlineChartShaftCenterlinePlotOriginChanged(ShaftCenterlineChart sender, EventArgs args)
        {
            ShaftCenterlinePlotOrigin = sender.ShaftCenterlinePlotOrigin;
            NotifyShaftCenterlinePlotOriginChanged();
        }

        private void OnRotationSpeedDimensionUnitChanged(object sender, EventArgs eventArgs)
        {
            // Relabels only when rotation speed is the trend dimension, because labels from other
            // dimensions do not use this unit.
            if (ShaftCenterlineChart == null || !ShaftCenterlineChart.TrendXDimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                return;
            }

            SetAllValueLabels();
        }

        private void OnElapsedTimeDimensionUnitChanged(object sender, EventArgs eventArgs)
        {
            if (ShaftCenterlineChart == null || !ShaftCenterlineChart.TrendXDimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                return;
            }

            SetAllValueLabels();
        }

        /// <summary>
        /// Relabeling and the adapter flag change happen under one hold of the lock. When labels
        /// are turned off, SetAllValueLabels returns at once, and only the flag is pushed.
        /// </summary>
        private void OnShaftCenterlineChartShowLabelsChanged(Cartesian2DChart sender, EventArgs args)
        {
            lock(_lock)
            {
                SetAllValueLabels();

                Cartesian2DChartSeriesAdapterFloatBearingClearance.ShowLabels = ShaftCenterlineChart.ShowLabels;
            }
        }

        /// <summary>
        /// Refreshes all labels on a time-zone change, whatever the trend dimension is. The
        /// hidden-labels check in SetAllValueLabels still applies.
        /// </summary>
        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs)
        {
            SetAllValueLabels();
        }
        #endregion

        #region Notification

        /// <summary>
        /// Raised from the constructor and from the chart callback. The null check skips the call
        /// when there are no subscribers.
        /// </summary>
        private void NotifyBearingClearanceVisibleChanged()
        {
            if (BearingClearanceVisibleChanged != null)
            {
                BearingClearanceVisibleChanged(this, EventArgs.Empty);
            }
        }

        private void NotifyShaftCenterlinePlotOriginChanged()
        {
            if (ShaftCenterlinePlotOriginChanged != null)
            {
                ShaftCenterlinePlotOriginChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
