/*
 * Base for adapters that tie a ChartSurface to a LightningChart; the chart and control are
 * re-resolved from the surface on every read and never cached.
 */
using System;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public abstract class LightningChartSurfaceAdapter : IChartSurfaceAdapter
    {
        protected bool IsDisposed { get; set; }

        public int ChartHeightPx => LightningChart.Height;

        public ChartSurface ChartSurface { get; }

        protected Arction.WinForms.Charting.LightningChart LightningChart => ChartSurface?.Chart?.ChartAdapter?.GetLightningChart();

        protected ChartControl ChartControl => ChartSurface?.Chart?.ChartControl;

        protected LightningChartSurfaceAdapter(ChartSurface chartSurface)
        {
            ChartSurface = chartSurface;
        }

        public virtual void Dispose()
        {
            // Only records disposal; the spectrogram subclass detaches its handlers and axis
            // before calling this.
            IsDisposed = true;
        }

        protected void InvokeIfRequired(Action action)
        {
            LightningChart.InvokeIfRequired(action);
        }
    }
}
