using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public sealed class WaveformSeries : WaveformBaseSeries<IWaveformDataEntity, ILantariaWaveformDataItem>
    {
        private readonly WaveformSeriesConfiguration m_waveformSeriesConfiguration;

        public WaveformSeries(IWaveformDataEntity dataEntity,
                              IDataEntitySeriesDataIdentifier identifier,
                              ISeriesDataProvider dataProvider,
                              ISeriesDataItemCollection dataItemCollection,
                              IAnalysisParameterManager analysisParameterManager,
                              StateItemCollection machineUnitStateItemCollection,
                              DataSettingMode dataSettingMode,
                              DateTime? specificValueTimestamp = null)
            : base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection, dataSettingMode, specificValueTimestamp)
        {
            m_waveformSeriesConfiguration = new WaveformSeriesConfiguration(dataEntity);
        }

        public override SeriesDimensionType BaseDimensionType
        {
            get { return SeriesDimensionType.Duration; }
        }

        public override ISeriesConfiguration SeriesConfiguration
        {
            get { return m_waveformSeriesConfiguration; }
        }

        public override WaveformSeriesConfiguration WaveformSeriesConfiguration
        {
            get { return m_waveformSeriesConfiguration; }
        }

        protected override void InitializeSeriesDimensions()
        {
            base.InitializeSeriesDimensions();

            AddSeriesDimensionExtractor(new WaveformDurationSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new WaveformTimeSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new WaveformRevolutionsSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new WaveformAngleSeriesDimensionExtractor(this, DataEntity));
            AddSeriesDimensionExtractor(new WaveformAmplitudeSeriesDimensionExtractor(this, DataEntity));
        }
    }
}
