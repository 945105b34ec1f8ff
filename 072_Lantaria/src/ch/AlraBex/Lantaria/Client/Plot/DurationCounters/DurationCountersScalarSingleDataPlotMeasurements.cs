using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Plot.DurationCounters
{
    public class DurationCountersScalarSingleDataPlotMeasurements : ScalarSingleDataPlotMeasurements
    {
        private readonly DurationCountersScalarDataEntity m_dataEntity;

        public DurationCountersScalarSingleDataPlotMeasurements(IScalarSeries scalarSeries,
            SingleDataPlotMeasurementDimension amplitudeMeasurementDimension, DateTime? currentDisplayDateTime,
            DurationCountersScalarDataEntity dataEntity)
            : base(scalarSeries, amplitudeMeasurementDimension, currentDisplayDateTime)
        {
            m_dataEntity = dataEntity ?? throw new ArgumentNullException(nameof(dataEntity));
        }

        public IDataEntity InputDataEntity => m_dataEntity.InputEntity;

        public string DataEntityDurationCountersEntitiesGroupName => m_dataEntity.DurationCountersEntitiesGroup?.Name ?? string.Empty;

        public string DataEntityDurationCountersEntitiesGroupThresholdString => m_dataEntity.DurationCountersEntitiesGroup?.ThresholdString ?? string.Empty;
    }
}
