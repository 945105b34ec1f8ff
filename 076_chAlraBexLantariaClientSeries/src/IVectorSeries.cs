/*
 * Static data series with ring-sector acceptance-region alarms and a vector series configuration.
 * Through IStaticDataSeries it also has timestamps, fixed-limit alarms, elapsed time and severity
 * by index.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface IVectorSeries : IStaticDataSeries, IRingSectorAcceptanceRegionAlarmSeries
    {
        #region Public Properties

        VectorSeriesConfiguration VectorSeriesConfiguration { get; }

        #endregion
    }
}
