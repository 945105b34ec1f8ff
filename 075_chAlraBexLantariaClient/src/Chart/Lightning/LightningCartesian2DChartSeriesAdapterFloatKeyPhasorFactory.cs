/*
 * Builds the key phasor variant of the Lightning 2D float adapter for waveform and orbit chart
 * series. Unlike most factories here, the cast target and the applicability test differ. The
 * series must first be a Cartesian2DChartSeriesFloat to be cast. It must then be a
 * WaveformChartFloatSeries or an OrbitChartSeries to pass IsApplicable. The data series is
 * ignored.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="WaveformChartFloatSeries"/> and <see cref="OrbitChartSeries"/>.
    /// </summary>
    public class LightningCartesian2DChartSeriesAdapterFloatKeyPhasorFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is WaveformChartFloatSeries) || (chartSeries is OrbitChartSeries);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // This cast checks a different type from IsApplicable. A Cartesian2DChartSeriesFloat
            // that is neither a waveform nor an orbit series passes here but is rejected at the
            // applicability check below.
            Cartesian2DChartSeriesFloat xy2DChartSeries = chartSeries as Cartesian2DChartSeriesFloat;
            if (xy2DChartSeries == null)
            {
                throw new ArgumentException(
                    "ChartSeries must be an instance of Cartesian2DChartSeriesAdapter<float, float> or PolarChartSeriesAdapter<float>.",
                    "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // The adapter receives the float series plus the ChartControl reached through the
                // series' Chart, which must be non-null.
                return new LightningCartesian2DChartSeriesAdapterFloatKeyPhasor(xy2DChartSeries,
                    xy2DChartSeries.Chart.ChartControl);
            }
            else
            {
                throw new ArgumentException("Chart series is not applicable.", "chartSeries");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 110, equal to the bar series factory.
            return 110;
        }

        #endregion
    }
}
