/*
 * Draws one curve on a polar chart by sending each point's radial and angular values, plus an
 * optional text label, to a polar series adapter. The point overrides turn index lists into
 * insert, remove and update calls on the adapter. Labels show the point's value in the chart's
 * trend X dimension, which is rotation speed, elapsed time or timestamp. They are rebuilt for the
 * whole curve when that dimension, its unit, the label switch or the timestamp time zone changes.
 * The constructor subscribes to these events and Dispose removes the subscriptions, and the base
 * class's m_lock is taken around bulk label updates.
 */
namespace ch.AlraBex.Lantaria.Client.Chart
{
    using System;
    using System.Linq;
    using AxisSystem;
    using Common.Configuration.Range;
    using Series;
    using TimeDisplay;

    public class PolarChartSeries : Circular2DChartSeries
    {
        private readonly IPolarChartSeriesAdapter _adapter;

        protected override ICircular2DChartSeriesAdapter Adapter => this._adapter;

        protected override bool DisplayBaselineMarkers => true;

        public override Chart Chart => this.PolarChart;

        public override IChartSeriesAdapter ChartSeriesAdapter => this.Adapter;

        public PolarChart PolarChart { get; }

        public PolarChartSeries(PolarChart chart, Curve curve, CurveValueDimension radialCurveDimension,
            CurveValueDimension angularCurveDimension, ChartSeriesBaselineMode baselineMode)
            : base(chart, curve, radialCurveDimension, angularCurveDimension, baselineMode)
        {
            // PolarChart must be set before the adapter and the initial points, because both the
            // label checks and HandlePointsAdded read it.
            this.PolarChart = chart;

            this.PolarChart.TrendXDimensionChanged += this.OnPolarChartTrendXDimensionChanged;
            this.PolarChart.ShowLabelsChanged += this.OnPolarChartShowLabelsChanged;

            // Created before the initial points are pushed, because HandlePointsAdded writes to
            // the adapter.
            this._adapter= ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter<IPolarChartSeriesAdapter>(curve.DataSeries, this);

            this._adapter.ShowLabels = this.PolarChart.ShowLabels;

            // Every existing point is inserted once under m_lock; a curve with 3 points sends
            // indexes 0, 1 and 2.
            lock (m_lock)
            {
                this.HandlePointsAdded(Enumerable.Range(0, curve.PointCount));
            }

            // Curve events are registered only after the initial insert, so the adapter first
            // receives the full point set and then the changes.
            this.RegisterCurveEvents();
            this.RegisterRotationSpeedDimensionEvents();
            this.RegisterElapsedTimeDimensionEvents();

            this.RegisterTimestampTimeZoneReferenceManagerEvents();
        }


        public override void Dispose()
        {
            this.UnregisterCurveEvents();
            this.UnregisterRotationSpeedDimensionEvents();
            this.UnregisterElapsedTimeDimensionEvents();

            this.UnregisterTimestampTimeZoneReferenceManagerEvents();

            this.PolarChart.ShowLabelsChanged -= this.OnPolarChartShowLabelsChanged;
            this.PolarChart.TrendXDimensionChanged -= this.OnPolarChartTrendXDimensionChanged;

            // The adapter is disposed after the base, and the null-conditional call also covers a
            // constructor that failed before the adapter was assigned.
            base.Dispose();
            this._adapter?.Dispose();
        }

        protected override void HandlePointsAdded(System.Collections.Generic.IEnumerable<int> currentOperationIndexes)
        {
            var polarPointInfoCollection = new System.Collections.Generic.List<PolarPointInfo>();
            foreach (var index in currentOperationIndexes)
            {
                // Radial and angular values come from the base class for the same index, so each
                // pair belongs to one point.
                this.GetRadialValue(index, out var radialValue);
                this.GetAngularValue(index, out var angularValue);
                // GetLabelValue repeats this check and also returns null in baseline mode, so
                // baseline points never carry a label.
                var labelValue = this.PolarChart.ShowLabels ? this.GetLabelValue(index) : null;
                polarPointInfoCollection.Add(new PolarPointInfo
                {
                    Index = index,
                    AngularValue = angularValue,
                    RadialValue = radialValue,
                    LabelValue = labelValue
                });
            }
            this._adapter.InsertValuePairs(polarPointInfoCollection);
        }

        protected override void HandlePointsRemoved(System.Collections.Generic.IEnumerable<int> currentOperationIndexes)
        {
            this._adapter.RemoveValuesPair(currentOperationIndexes);
        }

        protected override void HandlePointsUpdated(System.Collections.Generic.IEnumerable<int> currentOperationIndexes)
        {
            var polarPointInfoCollection = new System.Collections.Generic.List<PolarPointInfo>();
            foreach (var index in currentOperationIndexes)
            {
                this.GetRadialValue(index, out var radialValue);
                this.GetAngularValue(index, out var angularValue);
                var labelValue = this.PolarChart.ShowLabels ? this.GetLabelValue(index) : null;
                polarPointInfoCollection.Add(new PolarPointInfo
                {
                    Index = index,
                    AngularValue = angularValue,
                    RadialValue = radialValue,
                    LabelValue = labelValue
                });
            }
            // Sends the recomputed values under the same indexes, so the adapter replaces the
            // existing points instead of adding new ones.
            this._adapter.UpdateValuesPair(polarPointInfoCollection);
        }

        protected override void SetAllValues()
        {
            lock (m_lock)
            {
                base.SetAllValues();

                // Labels are pushed only in measure mode with labels shown; SetAllValueLabels
                // repeats the same test so event handlers can call it directly.
                if (this.PolarChart.ShowLabels && this.BaselineMode != ChartSeriesBaselineMode.Baseline)
                {
                    this.SetAllValueLabels();
                }
            }
        }

        private void RegisterRotationSpeedDimensionEvents()
        {
            // Curves without a float rotation speed dimension get no subscription; the unregister
            // method applies the same test, so the removal matches.
            if (!(this.Curve.DataSeries[SeriesDimensionType.RotationSpeed] is ISeriesDimensionFloat
                rotationSpeedDimension)) return;
            rotationSpeedDimension.UnitChanged += OnRotationSpeedDimensionUnitChanged;
        }


        private void UnregisterRotationSpeedDimensionEvents()
        {
            if (!(this.Curve.DataSeries[SeriesDimensionType.RotationSpeed] is ISeriesDimensionFloat
                rotationSpeedDimension)) return;
            rotationSpeedDimension.UnitChanged -= OnRotationSpeedDimensionUnitChanged;
        }

        private void RegisterElapsedTimeDimensionEvents()
        {
            // Same pattern for elapsed time: no float dimension means no subscription and, on
            // dispose, nothing to remove.
            if (!(this.Curve.DataSeries[SeriesDimensionType.ElapsedTime] is ISeriesDimensionFloat
                elapsedTimeDimension)) return;
            elapsedTimeDimension.UnitChanged += OnElapsedTimeDimensionUnitChanged;
        }


        private void UnregisterElapsedTimeDimensionEvents()
        {
            if (!(this.Curve.DataSeries[SeriesDimensionType.ElapsedTime] is ISeriesDimensionFloat
                elapsedTimeDimension)) return;
            elapsedTimeDimension.UnitChanged -= OnElapsedTimeDimensionUnitChanged;
        }

        private void RegisterTimestampTimeZoneReferenceManagerEvents()
        {
            // The time zone manager is a shared instance, so this subscription must be removed in
            // Dispose.
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged +=
                OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void UnregisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -=
                OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void SetAllValueLabels()
        {
            if (!this.PolarChart.ShowLabels || this.BaselineMode == ChartSeriesBaselineMode.Baseline)
                return;
            lock (m_lock)
            {
                // Labels come back as a lazy sequence, so they are computed when Any() and the
                // adapter enumerate them.
                this.GetAllLabelValues(out var labelValues);
                // Nothing is sent when the trend X type is not one of the three handled types,
                // when its dimension is missing, or when the curve has no values.
                if (labelValues == null || !labelValues.Any()) return;
                this._adapter.SetValueLabels(labelValues);
            }
        }

        private string GetLabelValue(int index)
        {
            // Null means no label is shown; GetSingleLabelValue returns an empty string instead
            // when labels are on but no value is found.
            string labelValue = null;
            if (this.PolarChart.ShowLabels && this.BaselineMode != ChartSeriesBaselineMode.Baseline)
            {
                labelValue = this.GetSingleLabelValue(index);
            }

            return labelValue;
        }

        private string GetSingleLabelValue(int index)
        {
            string labelValue = string.Empty;

            // Each branch reads the value through the radial dimension's series, which is cast to
            // ISeries1Index; a series of another type makes the cast throw.
            if (Equals(this.PolarChart.TrendXDimensionType, SeriesDimensionType.RotationSpeed))
            {
                var dataSeries =(ISeries1Index) this.m_radialCurveDimension.SeriesDimension.Series;

                // Needs both a float dimension of the trend type and a stored value at this index;
                // otherwise the empty default is returned.
                if (dataSeries[this.PolarChart.TrendXDimensionType] is ISeriesDimensionFloat
                        rotationSpeedDimension
                    && dataSeries.GetValue(index, rotationSpeedDimension, out float rotationSpeedValue))
                {
                    return GetRotationSpeedValueText(rotationSpeedDimension, rotationSpeedValue);
                }

             }
            else if (Equals(this.PolarChart.TrendXDimensionType, SeriesDimensionType.ElapsedTime))
            {
                var dataSeries = (ISeries1Index)this.m_radialCurveDimension.SeriesDimension.Series;

                if (dataSeries[this.PolarChart.TrendXDimensionType] is ISeriesDimensionFloat elapsedTimeDimension
                    && dataSeries.GetValue(index, elapsedTimeDimension,
                        out float elapsedTimeValue))
                {
                    return GetElapsedTimeValueText(elapsedTimeDimension, elapsedTimeValue);
                }
            }
            else if (Equals(this.PolarChart.TrendXDimensionType, SeriesDimensionType.Time))
            {
                var dataSeries = (ISeries1Index)this.m_radialCurveDimension.SeriesDimension.Series;
                if (dataSeries[this.PolarChart.TrendXDimensionType] is ISeriesDimensionDateTime timeDimension
                    && dataSeries.GetValue(index, timeDimension, out DateTime time))
                {
                    // The timestamp branch assigns the result instead of returning it, and ends at
                    // the same return as a failed lookup.
                    labelValue = time.GetTimeText();
                }
            }

            return labelValue;
        }

        private void GetAllLabelValues(out System.Collections.Generic.IEnumerable<string> labelValues)
        {
            // Stays null for any other trend X type or a missing dimension, which
            // SetAllValueLabels treats as nothing to send.
            labelValues = default;
            if (Equals(this.PolarChart.TrendXDimensionType, SeriesDimensionType.RotationSpeed))
            {
                var dataSeries =(ISeries1Index) this.m_radialCurveDimension.SeriesDimension.Series;

                if (dataSeries[this.PolarChart.TrendXDimensionType] is ISeriesDimensionFloat
                        rotationSpeedDimension )
                {
                    labelValues =
                        dataSeries.GetValues<float>(rotationSpeedDimension).Select(f=>
                        {
                            // A NaN value gives a null label, so every point keeps its own
                            // position in the label sequence.
                            if (float.IsNaN(f)) return null;
                            return GetRotationSpeedValueText(rotationSpeedDimension,f);
                        });
                }
            }
            else if (Equals(this.PolarChart.TrendXDimensionType, SeriesDimensionType.ElapsedTime))
            {
                var dataSeries =(ISeries1Index) this.m_radialCurveDimension.SeriesDimension.Series;

                if (dataSeries[this.PolarChart.TrendXDimensionType] is ISeriesDimensionFloat
                    elapsedTimeDimension )
                {
                    labelValues=
                        dataSeries.GetValues<float>(elapsedTimeDimension).Select(f=>
                        {
                            if (float.IsNaN(f)) return null;
                            return GetElapsedTimeValueText(elapsedTimeDimension,f);
                        });
                }
            }
            else if (Equals(this.PolarChart.TrendXDimensionType, SeriesDimensionType.Time))
            {
                var dataSeries =(ISeries1Index) this.m_radialCurveDimension.SeriesDimension.Series;
                if (dataSeries[this.PolarChart.TrendXDimensionType] is ISeriesDimensionDateTime timeDimension
                    )
                {
                    // Timestamps have no NaN check, so every point gets a formatted time text.
                    labelValues = dataSeries.GetValues<DateTime>(timeDimension).Select(v => v.GetTimeText());
                }
            }

        }

        private static string GetRotationSpeedValueText(ISeriesDimensionFloat rotationSpeedDimension,
            float rotationSpeedValue)
        {
            var rotationSpeedRange = rotationSpeedDimension.GetFullDisplayRange(rotationSpeedDimension.Unit,
                rotationSpeedDimension.Rectifier, rotationSpeedDimension.AngleConvention);
            // The decimal count follows the full display range in the current unit, rectifier and
            // angle convention; without a valid range it falls back to 2.
            var decimalCount = rotationSpeedRange != null && rotationSpeedRange.IsValid
                ? CalculationHelper.CalculateDecimalCount(rotationSpeedRange.Min, rotationSpeedRange.Max)
                : 2;
            return ch.AlraBex.Lantaria.Configuration.Utils.Helpers.ValueTextHelper.GetText(rotationSpeedValue, decimalCount);
        }

        private static string GetElapsedTimeValueText(ISeriesDimensionFloat elapsedTimeDimension, float elapsedTimeValue)
        {
            // Formats the value in the dimension's current unit, so a unit change requires all
            // labels to be rebuilt.
            return Client.Plot.SeriesTextHelper.GetFloatValueText(elapsedTimeValue,
                elapsedTimeDimension.Unit, elapsedTimeDimension,
                IndexMode.OnDataPoint, false, false, false,
                AxisDisplayScale.Linear);
        }

        #region Event handlers

        private void OnRotationSpeedDimensionUnitChanged(object sender, EventArgs eventArgs)
        {
            // A unit change matters only while rotation speed is the trend X dimension, since only
            // then does it feed the labels.
            if (this.PolarChart == null
                || !this.PolarChart.TrendXDimensionType.Equals(SeriesDimensionType.RotationSpeed)) return;
            this.SetAllValueLabels();
        }

        private void OnElapsedTimeDimensionUnitChanged(object sender, EventArgs eventArgs)
        {
            if (this.PolarChart == null
                || !this.PolarChart.TrendXDimensionType.Equals(SeriesDimensionType.ElapsedTime)) return;
            this.SetAllValueLabels();
        }

        private void OnPolarChartTrendXDimensionChanged(PolarChart polarChart, EventArgs args)
        {
            // Switching the trend X dimension changes which value every label shows, so all labels
            // are rebuilt.
            this.SetAllValueLabels();
        }

        private void OnPolarChartShowLabelsChanged(PolarChart polarChart, EventArgs args)
        {
            lock (this.m_lock)
            {
                // In baseline mode the handler returns at once, so the adapter's ShowLabels flag
                // is not updated either.
                if (this.BaselineMode == ChartSeriesBaselineMode.Baseline)
                    return;
                // Labels are rebuilt before the flag is forwarded; when labels are switched off,
                // SetAllValueLabels returns at once and only the flag is passed on.
                this.SetAllValueLabels();
                this._adapter.ShowLabels = polarChart.ShowLabels;
            }
        }

        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs)
        {
            // All labels are rebuilt on any time zone change, even though only timestamp labels
            // depend on it.
            this.SetAllValueLabels();
        }

        #endregion
    }
}
