using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series;

public class YChannelCorrelationSeries : SingleChannelCorrelationSeries
{
    #region Construction Functions

    public YChannelCorrelationSeries(IStaticDataEntity dataEntity, YCorrelationSeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, CorrelationSeriesDataManager
        seriesDataManager, StateItemCollection stateItemCollection)
        : base(SeriesDimensionType.Y, dataEntity, identifier, dataProvider, dataItemCollection, seriesDataManager, stateItemCollection)
    {
        SetDefaultDecimalPlaces();
    }

    #endregion
}
