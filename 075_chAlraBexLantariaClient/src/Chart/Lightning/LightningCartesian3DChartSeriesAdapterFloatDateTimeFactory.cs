/*
 * Builds the Lightning 3D Cartesian series adapter for series with float values and DateTime keys.
 * Applicability is a single type test on the chart series. Creation checks that type again and
 * hands the adapter the series plus the control of its 3D chart. The data series and extra
 * arguments are not consulted.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="Cartesian3DChartSeriesFloatDateTime"/>.
    /// </summary>
    public class LightningCartesian3DChartSeriesAdapterFloatDateTimeFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is Cartesian3DChartSeriesFloatDateTime);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // For a null chartSeries or any other type, the result is null and an
            // ArgumentException is thrown.
            Cartesian3DChartSeriesFloatDateTime cartesian3DChartSeries = chartSeries as Cartesian3DChartSeriesFloatDateTime;
            if (cartesian3DChartSeries == null)
            {
                throw new ArgumentException(
                    "ChartSeries must be an instance of Cartesian3DChartSeriesAdapter<float, DateTime>.", "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // The control comes from the Cartesian3DChart property, not the Chart property
                // that the 2D factories use, so that property must be set on the series.
                return new LightningCartesian3DChartSeriesFloatDateTimeAdapter(cartesian3DChartSeries,
                    cartesian3DChartSeries.Cartesian3DChart.ChartControl);
            }
            else
            {
                throw new ArgumentException("Chart series is not applicable.", "chartSeries");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 100, the same value as the float/float 3D factory.
            return 100;
        }

        #endregion
    }
}
