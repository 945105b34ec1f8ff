using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// A <see cref="Chartable.Chart"/> with a <see cref="IAxisSystem"/> specialized for spectrums.
    /// </summary>
    public class SpectrumChart : Cartesian2DChart
    {
        /// <summary>
        /// Cached once in the constructor so UsePlotAspect needs no cast on each access.
        /// </summary>
        private readonly ICartesianChartAdapter _chartAdapterCartesian;

        /// <inheritdoc />
        public override bool UsePlotAspect
        {
            get => _chartAdapterCartesian.UsePlotAspect;
            set => _chartAdapterCartesian.UsePlotAspect = value;
        }

        /// <inheritdoc />
        public override bool IsRoundCursorSupported => false;

        /// <summary>
        /// A Chart instance with a <see cref="Cartesian2DAxisSystem"/>. Adding a <see cref="Curve"/> to this instance result in adding
        /// a Bar <see cref="ChartSeries"/> to the Chart.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="axisSystem">The assigned <see cref="Cartesian2DAxisSystem"/>.</param>
        /// <param name="snapCursorToPointOnIndex1">If true the cursor readout is snapped to nearest data point reading for chart index 1, else free reading.</param>
        public SpectrumChart(IChartOwner owner, Cartesian2DAxisSystem axisSystem, bool snapCursorToPointOnIndex1 = false, bool isSegmented = false)
            : base(owner, axisSystem, snapCursorToPointOnIndex1, isSegmented, "{0}", null)
        {
            LoadChartAdapter();
            // The adapter has to be loaded first; a non-cartesian adapter is rejected at
            // construction rather than failing later in UsePlotAspect.
            _chartAdapterCartesian = ChartAdapter as ICartesianChartAdapter ?? throw new System.NotSupportedException("SpectrumChart supports only a cartesian chart");
        }
    }
}
