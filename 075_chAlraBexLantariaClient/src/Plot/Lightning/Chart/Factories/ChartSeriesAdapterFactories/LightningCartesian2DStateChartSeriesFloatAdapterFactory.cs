/*
 * Lets the adapter factory mechanism build a LightningChart adapter for float state chart series;
 * the class is internal to this assembly. IsApplicable checks only the chart series runtime type
 * and ignores the data series. CreateChartSeriesAdapter pairs the typed series with its chart's
 * control, and any other type gets an ArgumentException. Priority is fixed at 10.
 */
using System;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.Lightning.Chart.Factories.ChartSeriesAdapterFactories
{
    internal class LightningCartesian2DStateChartSeriesFloatAdapterFactory : IChartSeriesAdapterFactory
    {
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return chartSeries is Cartesian2DStateChartSeriesFloat;
        }

        /// <summary>
        /// The data series and additionalConstructorArgs are ignored. Only the cast chart series
        /// and its Chart.ChartControl reach the adapter constructor.
        /// </summary>
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries, params object[] additionalConstructorArgs)
        {

            var cartesian2DStateChartSeriesFloat = chartSeries as Cartesian2DStateChartSeriesFloat;

            if (cartesian2DStateChartSeriesFloat == null)
            {
                throw new ArgumentException(@"Invalid type of chartSeries, should be of type <LightningCartesian2DStateChartSeriesFloat. Actual type is: " + chartSeries.GetType().Name, "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                return
                    new LightningCartesian2DStateChartSeriesFloatAdapter(
                        cartesian2DStateChartSeriesFloat,
                        cartesian2DStateChartSeriesFloat.Chart.ChartControl
                    );
            }

            throw new ArgumentException(@"Invalid type of chartSeries, should be of type <LightningCartesian2DStateChartSeriesFloat. Actual type is: " + chartSeries.GetType().Name, "chartSeries");
        }

        /// <summary>
        /// Matches the priority of the date-time state series factory.
        /// </summary>
        public int GetFactoryPriority()
        {
            return 10;
        }
    }
}
