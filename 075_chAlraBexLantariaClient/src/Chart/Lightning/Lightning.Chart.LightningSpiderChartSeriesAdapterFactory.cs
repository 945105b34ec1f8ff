/*
 * Creates LightningChart adapters for spider chart series after checks run in order. The chart
 * series must be a SpiderChartSeries, then the extra arguments must hold exactly one ValueAxis,
 * and only then is applicability tested. The adapter gets the series, that axis and the chart
 * control reached through the series' Chart property. Each failed check throws ArgumentException
 * naming its parameter.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningSpiderChartSeriesAdapterFactory : IChartSeriesAdapterFactory
    {
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            // Only the chart series type counts; the data series is ignored.
            return chartSeries is SpiderChartSeries;
        }

        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries, params object[] additionalConstructorArgs)
        {
            var spiderChartSeries = chartSeries as SpiderChartSeries;
            if (spiderChartSeries == null)
            {
                throw new ArgumentException("The passed in chart series must be an instance of 'SpiderChartSeries'!", nameof(chartSeries));
            }

            // An explicit null array, an empty params list and two or more arguments are all
            // rejected here.
            if (additionalConstructorArgs == null || additionalConstructorArgs.Length != 1)
            {
                throw new ArgumentException("The additional constructor arguments must contain a single instance of type 'ValueAxis'", nameof(additionalConstructorArgs));
            }

            // A single null argument also fails this is test.
            if (!(additionalConstructorArgs[0] is ValueAxis))
            {
                throw new ArgumentException("The additional constructor argument elements must be instances of type 'ValueAxis'", nameof(additionalConstructorArgs));
            }

            if (IsApplicable(series, chartSeries))
            {
                // The type was checked above, so this cast succeeds. spiderChartSeries.Chart is
                // dereferenced in the constructor call below.
                var valueAxisAdapter = (ValueAxis)additionalConstructorArgs[0];
 
                // Return the LightningChart adapter object.
                return new LightningSpiderChartSeriesAdapter(spiderChartSeries, valueAxisAdapter, spiderChartSeries.Chart.ChartControl);
            }

            // Not applicable.
            throw new ArgumentException("Cannot create a chart series adapter object! The passed in chart series/series are not of the expected type", nameof(chartSeries));
        }

        public int GetFactoryPriority()
        {
            // Fixed priority 1, lower than the 10 that both spectrogram surface factories return.
            return 1;
        }
    }
}
