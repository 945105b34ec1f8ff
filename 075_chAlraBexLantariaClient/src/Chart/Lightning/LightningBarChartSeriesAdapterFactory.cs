/*
 * Builds the Lightning series adapter for bar chart series. IsApplicable accepts a chart series
 * only when it is a BarChartSeries, and CreateChartSeriesAdapter repeats that test before wrapping
 * the series together with the control of the chart it belongs to. The data series and any
 * additional constructor arguments are never consulted.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapters for
    /// <see cref="BarChartSeries"/>.
    /// </summary>
    public class LightningBarChartSeriesAdapterFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is BarChartSeries);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // A null chartSeries and a series of any other type both yield null here, so both end
            // in the ArgumentException below rather than an ArgumentNullException.
            BarChartSeries barChartSeries = chartSeries as BarChartSeries;
            if (barChartSeries == null)
            {
                throw new ArgumentException("ChartSeries must be an instance of BarChartSeriesAdapter.", "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // The series must already be attached to a chart, because its Chart property is
                // dereferenced to reach the ChartControl handed to the adapter.
                return new LightningBarChartSeriesAdapter(barChartSeries, barChartSeries.Chart.ChartControl);
            }
            else
            {
                throw new ArgumentException("Chart series is not applicable.", "chartSeries");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 110, the same value the key phasor series factory returns.
            return 110;
        }

        #endregion
    }
}
