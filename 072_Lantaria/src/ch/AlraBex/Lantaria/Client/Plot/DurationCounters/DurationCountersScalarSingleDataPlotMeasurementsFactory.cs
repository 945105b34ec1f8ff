using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Plot.DurationCounters
{
    internal class DurationCountersScalarSingleDataPlotMeasurementsFactory : ISingleDataPlotMeasurementsFactory
    {
        public int Priority => 110;

        public bool IsApplicable(ISeries series)
        {
            return series is IScalarSeries && series.HierarchicalNamedNode?.ConfigurationNode is DurationCountersScalarDataEntity;
        }

        public SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, DateTime? currentDisplayDateTime, Func<ISeriesDimensionFloat, PhysicalQuantityInfo> getPhysicalQuantityInfo)
        {
            IScalarSeries scalarSeries = (IScalarSeries)series;
            ISeriesDimensionFloat seriesDimensionFloat = (ISeriesDimensionFloat)scalarSeries[SeriesDimensionType.Amplitude];
            return new DurationCountersScalarSingleDataPlotMeasurements(scalarSeries,
                new SingleDataPlotMeasurementDimension(getPhysicalQuantityInfo(seriesDimensionFloat), seriesDimensionFloat, MeasurementDataType.Amplitude),
                currentDisplayDateTime,
                (DurationCountersScalarDataEntity)series.HierarchicalNamedNode.ConfigurationNode);
        }
    }
}
