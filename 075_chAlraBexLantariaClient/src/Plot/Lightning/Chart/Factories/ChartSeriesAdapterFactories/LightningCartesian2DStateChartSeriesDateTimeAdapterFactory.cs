/*
 * Lets the adapter factory mechanism build a LightningChart adapter for date-time state chart
 * series. IsApplicable matches on the runtime type of the chart series alone and ignores the data
 * series. CreateChartSeriesAdapter wraps that series together with its chart's control, and any
 * other type gets an ArgumentException. The factory reports a fixed priority of 10.
 */
using System;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.Lightning.Chart.Factories.ChartSeriesAdapterFactories
{
    public class LightningCartesian2DStateChartSeriesDateTimeAdapterFactory : IChartSeriesAdapterFactory
    {
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return chartSeries is Cartesian2DStateChartSeriesDateTime;
        }

        /// <summary>
        /// Neither the data series nor additionalConstructorArgs is used. The adapter receives only
        /// the typed chart series and its Chart.ChartControl.
        /// </summary>
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries, params object[] additionalConstructorArgs)
        {
            var cartesian2DStateChartSeriesDateTime = chartSeries as Cartesian2DStateChartSeriesDateTime;

            if (cartesian2DStateChartSeriesDateTime == null)
            {
                throw new ArgumentException(@"Invalid type of chartSeries, should be of type <LightningCartesian2DStateChartSeriesDateTime. Actual type is: " + chartSeries.GetType().Name, "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                return
                    new LightningCartesian2DStateChartSeriesDateTimeAdapter(
                        cartesian2DStateChartSeriesDateTime,
                        cartesian2DStateChartSeriesDateTime.Chart.ChartControl
                    );
            }

            throw new ArgumentException(@"Invalid type of chartSeries, should be of type <LightningCartesian2DStateChartSeriesDateTime. Actual type is: " + chartSeries.GetType().Name, "chartSeries");
        }

        /// <summary>
        /// The same fixed value the float state series factory returns.
        /// </summary>
        public int GetFactoryPriority()
        {
            return 10;
        }
    }
}
