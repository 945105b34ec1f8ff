/*
 * Feeds a polar waveform chart series by turning a curve's points into angle and radius pairs and
 * pushing them to an adapter from ChartSeriesAdapterFactoryManager. The constructor loads every
 * existing point under the base lock and then registers curve events. The overrides for added,
 * removed and updated points forward each batch to the adapter by point index. Dispose unhooks the
 * curve events before it releases the adapter.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class PolarWaveformChartSeries : Circular2DChartSeries
    {
        /// <summary>
        /// Created once in the constructor from the curve's DataSeries. All point data of this
        /// series goes through it, and Dispose releases it.
        /// </summary>
        readonly IPolarWaveformChartSeriesAdapter m_adapter;

        protected override ICircular2DChartSeriesAdapter Adapter { get { return m_adapter; } }

        protected override bool DisplayBaselineMarkers { get { return true; } }

        public PolarWaveformChart PolarChart { get; private set; }

        public override Chart Chart { get { return PolarChart; } }

        public override IChartSeriesAdapter ChartSeriesAdapter { get { return this.Adapter; } }

        public PolarWaveformChartSeries(PolarWaveformChart chart, Curve curve, CurveValueDimension radialCurveDimension, CurveValueDimension angularCurveDimension, ChartSeriesBaselineMode baselineMode)
            : base(chart, curve, radialCurveDimension, angularCurveDimension, baselineMode)
        {
            PolarChart = chart;

            // This must exist before the initial load below, because HandlePointsAdded writes
            // straight to it.
            m_adapter = ChartSeriesAdapterFactoryManager.Instance
                .CreateChartSeriesAdapter<IPolarWaveformChartSeriesAdapter>(curve.DataSeries, this);

            lock (m_lock)
            {
                // Indexes 0 to PointCount-1 cover the whole curve, so a curve of 3 points sends
                // indexes 0, 1 and 2, and an empty curve sends an empty list.
                HandlePointsAdded(Enumerable.Range(0, curve.PointCount));
            }

            // Called only after the adapter exists and already holds the curve's existing points.
            RegisterCurveEvents();
        }

        public override void Dispose()
        {
            UnregisterCurveEvents();

            if (m_adapter != null)
            {
                m_adapter.Dispose();
            }

            base.Dispose();
        }

        protected override void HandlePointsAdded(IEnumerable<int> currentOperationIndexes)
        {
            var polarPointInfos = new List<PolarPointInfo>();

            // Each index is read in both dimensions and packed into one PolarPointInfo, so the
            // adapter receives radius and angle together in a single batch call.
            foreach (var i in currentOperationIndexes)
            {
                GetRadialValue(i, out var radialValue);
                GetAngularValue(i, out var angularValue);

                polarPointInfos.Add(new PolarPointInfo { Index = i, AngularValue = angularValue, RadialValue = radialValue });
            }

            m_adapter.InsertValuePairs(polarPointInfos);
        }

        protected override void HandlePointsRemoved(IEnumerable<int> currentOperationIndexes)
        {
            // Removal needs only the indexes, so no values are read.
            m_adapter.RemoveValuesPair(currentOperationIndexes);
        }

        protected override void HandlePointsUpdated(IEnumerable<int> currentOperationIndexes)
        {
            var polarPointInfos = new List<PolarPointInfo>();

            foreach (var i in currentOperationIndexes)
            {
                GetRadialValue(i, out var radialValue);
                GetAngularValue(i, out var angularValue);

                polarPointInfos.Add(new PolarPointInfo { Index = i, AngularValue = angularValue, RadialValue = radialValue });
            }

            m_adapter.UpdateValuesPair(polarPointInfos);
        }

        protected override void SetAllValues()
        {
            // Runs the base reload under m_lock, the same lock the constructor holds while it
            // loads the initial points.
            lock (m_lock)
            {
                base.SetAllValues();
            }
        }
    }
}
