/*
 * Builds the Lightning float/float 2D Cartesian series adapter for any
 * Cartesian2DChartSeriesFloat. IsApplicable decides by chart series type alone.
 * CreateChartSeriesAdapter performs the same type check before it constructs the adapter from the
 * series and from the ChartControl of the series' chart. The data series and additional
 * constructor arguments are not used.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="Cartesian2DChartSeriesFloat"/>.
    /// </summary>
    public class LightningCartesian2DChartSeriesAdapterFloatFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is Cartesian2DChartSeriesFloat);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // A null chartSeries fails this cast just as a wrong type does, so both throw the
            // ArgumentException below.
            Cartesian2DChartSeriesFloat xy2DChartSeries = chartSeries as Cartesian2DChartSeriesFloat;
            if (xy2DChartSeries == null)
            {
                throw new ArgumentException(
                    "ChartSeries must be an instance of Cartesian2DChartSeriesAdapter<float, float>.", "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // The series must already have a Chart, which is dereferenced to obtain the
                // control.
                return new LightningCartesian2DChartSeriesFloatAdapter(xy2DChartSeries,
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
            // Constant priority 10. The key phasor factory returns 110 and accepts waveform and
            // orbit series.
            return 10;
        }

        #endregion
    }
}
