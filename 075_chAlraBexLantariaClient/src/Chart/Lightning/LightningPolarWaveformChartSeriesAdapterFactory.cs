/*
 * Builds the Lightning polar waveform series adapter. It is the only series factory here whose
 * applicability also depends on the data series. The chart series must be a
 * PolarWaveformChartSeries and the data series must implement IWaveformSeries. The adapter is then
 * constructed from the chart series alone.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="PolarWaveformChartSeries"/>.
    /// </summary>
    public class LightningPolarWaveformChartSeriesAdapterFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            // Both conditions must hold. A null data series fails the IWaveformSeries test, so a
            // valid polar waveform chart series paired with null data is rejected.
            return (chartSeries is PolarWaveformChartSeries) && (series is IWaveformSeries);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // This cast checks only the chart series; a non-waveform data series passes here and
            // is rejected at the applicability check below.
            PolarWaveformChartSeries polarWaveformChartSeries = chartSeries as PolarWaveformChartSeries;
            if (polarWaveformChartSeries == null)
            {
                throw new ArgumentException("ChartSeries must be an instance of PolarWaveformChartSeries.", "chartSeries");
            }

            if (IsApplicable(series, polarWaveformChartSeries))
            {
                // The data series is used only for the check above and is not passed to the
                // adapter.
                return new LightningPolarWaveformChartSeriesAdapter(polarWaveformChartSeries);
            }
            else
            {
                throw new ArgumentException("Chart series is not applicable.", "chartSeries");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 100.
            return 100;
        }

        #endregion
    }
}
