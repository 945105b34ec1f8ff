using System;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningPolarWaveformChartSeriesAdapter : LightningCircular2DChartSeriesAdapter, IPolarWaveformChartSeriesAdapter
    {
        public LightningPolarWaveformChartSeriesAdapter(PolarWaveformChartSeries polarWaveformChartSeries)
            : base(polarWaveformChartSeries)
        {
            PolarWaveformChartSeries = polarWaveformChartSeries;
            PolarAmplitudeCircular2DAxisAdapter.RangeApplied += OnPolarAmplitudeCircular2DAxisAdapterRangeApplied;
        }

        protected PolarWaveformChartSeries PolarWaveformChartSeries { get; }

        protected override bool ConnectFirstAndLastSeriesPoints => true;

        public override void Dispose()
        {
            PolarAmplitudeCircular2DAxisAdapter.RangeApplied -= OnPolarAmplitudeCircular2DAxisAdapterRangeApplied;
            base.Dispose();
        }

        protected virtual void HandlePolarAmplitudeCircular2DAxisAdapterRangeApplied()
        {
        }

        private void OnPolarAmplitudeCircular2DAxisAdapterRangeApplied(object sender, EventArgs eventArgs)
        {
            HandlePolarAmplitudeCircular2DAxisAdapterRangeApplied();
        }
    }
}
