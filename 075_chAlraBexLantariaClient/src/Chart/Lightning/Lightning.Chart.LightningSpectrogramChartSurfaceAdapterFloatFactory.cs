/*
 * Builds the LightningChart adapter for spectrogram surfaces with float axes, following the same
 * check-then-wrap path as the DateTime variant. IsApplicable tests the surface against
 * SpectrogramChartSurface<float, float>, while creation needs the surface to cast to
 * SpectrogramChartSurfaceFloat. The series is ignored throughout.
 */
using System;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningSpectrogramChartSurfaceAdapterFloatFactory : IChartSurfaceAdapterFactory
    {
        public bool IsApplicable(ISeries series, ChartSurface chartSurface)
        {
            return chartSurface is SpectrogramChartSurface<float, float>;
        }

        public IChartSurfaceAdapter CreateChartSurfaceAdapter(ISeries series, ChartSurface chartSurface)
        {
            var spectrogramChartSurface = chartSurface as SpectrogramChartSurfaceFloat;
            // Null surfaces and surfaces of another type both reach this throw before the
            // applicability test runs.
            if (spectrogramChartSurface == null)
            {
                throw new ArgumentException("The passed in chart surface must be an instance of 'SpectrogramChartSurface<float, float>'!", nameof(chartSurface));
            }

            if (IsApplicable(series, chartSurface))
            {
                // Return the LightningChart adapter object.
                return new LightningSpectrogramChartSurfaceAdapterFloat(spectrogramChartSurface);
            }

            // Not applicable.
            throw new ArgumentException("Cannot create a chart surface adapter object! The passed in chart surface/series are not of the expected type", nameof(chartSurface));
        }

        public int GetFactoryPriority()
        {
            // Fixed priority 10, matching the DateTime spectrogram factory and above the 1
            // returned by the spider series factory.
            return 10;
        }
    }
}
