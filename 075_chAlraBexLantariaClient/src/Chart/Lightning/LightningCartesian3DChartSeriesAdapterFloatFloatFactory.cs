/*
 * Builds the Lightning 3D Cartesian series adapter for float/float series. IsApplicable requires a
 * Cartesian3DChartSeriesFloatFloat. CreateChartSeriesAdapter casts to that type, repeats the
 * check, and constructs the adapter with the series and the ChartControl of the series' 3D chart.
 * The data series argument does not influence either method.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="Cartesian3DChartSeriesFloatFloat"/>.
    /// </summary>
    public class LightningCartesian3DChartSeriesAdapterFloatFloatFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is Cartesian3DChartSeriesFloatFloat);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // Null input and wrongly typed input both fail this cast and lead to the
            // ArgumentException below.
            Cartesian3DChartSeriesFloatFloat cartesian3DChartSeries = chartSeries as Cartesian3DChartSeriesFloatFloat;
            if (cartesian3DChartSeries == null)
            {
                throw new ArgumentException(
                    "ChartSeries must be an instance of Cartesian3DChartSeriesFloatFloat.", "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // The control is read through Cartesian3DChart, so the series must already be
                // attached to a 3D chart.
                return new LightningCartesian3DChartSeriesFloatFloatAdapter(cartesian3DChartSeries,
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
            // Constant priority 100, the same value as the float/DateTime 3D factory.
            return 100;
        }

        #endregion
    }
}
