/*
 * Builds the LightningChart adapter for spectrogram chart surfaces of type
 * SpectrogramChartSurfaceDateTime. IsApplicable decides by surface type alone.
 * CreateChartSurfaceAdapter casts the surface, repeats that check, then wraps the surface, and
 * throws ArgumentException for any other surface.
 */
using System;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningSpectrogramChartSurfaceAdapterDateTimeFactory : IChartSurfaceAdapterFactory
    {
        public bool IsApplicable(ISeries series, ChartSurface chartSurface)
        {
            // The series argument is not consulted, and a null surface fails the is test, so the
            // result is false.
            return chartSurface is SpectrogramChartSurfaceDateTime;
        }

        public IChartSurfaceAdapter CreateChartSurfaceAdapter(ISeries series, ChartSurface chartSurface)
        {
            var spectrogramChartSurface = chartSurface as SpectrogramChartSurfaceDateTime;
            // The as cast yields null both for a null surface and for one of another type, so both
            // end in this exception.
            if (spectrogramChartSurface == null)
            {
                throw new ArgumentException("The passed in chart surface must be an instance of 'SpectrogramChartSurface<DateTime, float>'!", nameof(chartSurface));
            }

            if (IsApplicable(series, chartSurface))
            {
                // Return the LightningChart adapter object.
                return new LightningSpectrogramChartSurfaceAdapterDateTime(spectrogramChartSurface);
            }

            // Not applicable.
            throw new ArgumentException("Cannot create a chart surface adapter object! The passed in chart surface/series are not of the expected type", nameof(chartSurface));
        }

        public int GetFactoryPriority()
        {
            // Fixed priority, the same value the float spectrogram factory returns.
            return 10;
        }
    }
}
