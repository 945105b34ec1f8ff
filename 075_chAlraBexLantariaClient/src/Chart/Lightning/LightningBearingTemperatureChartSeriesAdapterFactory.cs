using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// Stands in for the bearing temperature series adapter factory the loader registers: no bearing
    /// temperature chart series stands in the sources, so it applies to no series.
    /// </summary>
    public class LightningBearingTemperatureChartSeriesAdapterFactory : IChartSeriesAdapterFactory
    {
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return false;
        }

        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries, params object[] additionalConstructorArgs)
        {
            throw new ArgumentException("Chart series is not applicable.", "chartSeries");
        }

        public int GetFactoryPriority()
        {
            return 200;
        }
    }
}
