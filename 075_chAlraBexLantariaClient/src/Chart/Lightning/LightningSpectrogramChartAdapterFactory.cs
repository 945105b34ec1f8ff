/*
 * Builds Lightning chart adapters for spectrogram charts. IsApplicable accepts only
 * SpectrogramChart. CreateChartAdapter casts to that type, checks again, and constructs the
 * adapter from the chart.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates ChartAdapters for <see cref="SpectrogramChart"/>s.
    /// </summary>
    public class LightningSpectrogramChartAdapterFactory : IChartAdapterFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(Chart chart)
        {
            return (chart is SpectrogramChart);
        }

        /// <inheritdoc />
        public IChartAdapter CreateChartAdapter(Chart chart)
        {
            // A null chart and a chart of another type both fail this cast and both throw the
            // ArgumentException below.
            SpectrogramChart waveformChart = chart as SpectrogramChart;
            if (waveformChart == null)
            {
                throw new ArgumentException("Chart must be an instance of SpectrogramChart.", "chart");
            }

            if (IsApplicable(chart))
            {
                // No control or extra arguments are passed; the adapter is built from the typed
                // chart only.
                return new LightningSpectrogramChartAdapter(waveformChart);
            }
            else
            {
                throw new ArgumentException("No chart adapter is applicable for the given chart.", "chart");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 200.
            return 200;
        }
    }
}
