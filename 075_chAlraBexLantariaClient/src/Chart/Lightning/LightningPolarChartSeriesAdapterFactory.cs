/*
 * Builds the Lightning polar series adapter for any PolarChartSeries. IsApplicable performs a
 * single type test on the chart series. CreateChartSeriesAdapter casts, checks again, and wraps
 * the series. Unlike the 2D and 3D Cartesian factories, it does not pass a chart control, so the
 * series does not need to be attached to a chart here.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="PolarChartSeries"/>.
    /// </summary>
    public class LightningPolarChartSeriesAdapterFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is PolarChartSeries);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // For a null or wrongly typed chart series the result is null, and an
            // ArgumentException naming "chartSeries" is thrown.
            PolarChartSeries polarChartSeries = chartSeries as PolarChartSeries;
            if (polarChartSeries == null)
            {
                throw new ArgumentException("ChartSeries must be an instance of PolarChartSeries.", "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // Only the typed series is given to the adapter.
                return new LightningPolarChartSeriesAdapter(polarChartSeries);
            }
            else
            {
                throw new ArgumentException("Chart series is not applicable.", "chartSeries");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 100, the same value as the polar waveform series factory.
            return 100;
        }

        #endregion
    }
}
