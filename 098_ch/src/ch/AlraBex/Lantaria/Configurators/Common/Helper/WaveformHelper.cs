/*
 * Derives a waveform's sweep-length label and, in fixed-frequency mode, how much each sweep
 * overlaps the device's monitoring update period. Both out strings are assigned on every path, and
 * both are empty when the entity, its sampling or the monitoring device is missing.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using Vm600DataEntities = ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Common.Helper
{
    public static class WaveformHelper
    {
        #region Public Methods

        public static void GetWaveformLabels(IWaveformDataEntity waveformDataEntity, out string waveformText, out string overlapText)
        {
            var waveformDataEntitySampling = waveformDataEntity?.Sampling;

            if (waveformDataEntitySampling == null)
            {
                waveformText = string.Empty;
                overlapText = string.Empty;
                return;
            }

            var mode = waveformDataEntitySampling.Mode;

            if (mode.Equals(SamplingMode.FixedFrequency))
            {
                // The update period comes from the nearest monitoring device above the entity in
                // the hardware view.
                var deviceWithMonitoring = waveformDataEntity.FindClosestParentOfType<IDeviceWithMonitoring>(ConfigurationView.Hardware);
                if (deviceWithMonitoring == null)
                {
                    waveformText = string.Empty;
                    overlapText = string.Empty;
                    return;
                }

                var acquisitionPeriod = deviceWithMonitoring.MonitoringUpdateRate.TotalSeconds;
                // Points divided by bandwidth times 2.56 gives seconds, e.g. 2048 points at 400 Hz
                // gives 2.000 s.
                double sweepTime = waveformDataEntity.PointCount / (waveformDataEntitySampling.Bandwidth * 2.56f);

                // Overlap is the share of a sweep that outlasts the update period: a 1 s period on
                // a 2 s sweep gives 0.5, shown as 50.0. A period at least as long as the sweep
                // gives 0.
                var overlapValue = acquisitionPeriod > sweepTime ? 0d : (sweepTime - acquisitionPeriod) / sweepTime;

                waveformText = $"{sweepTime:F3}s";
                overlapText = string.Format(Vm600DataEntities.OverlapPercentage, (overlapValue * 100).ToString("F1"));
            }
            else
            {
                double sweepCount = waveformDataEntity.PointCount / (waveformDataEntitySampling.Bandwidth * 2.56f);

                waveformText = $"{sweepCount:F3} {SystemUnitsProvider.Units.Revolution.Symbol}";
                overlapText = string.Empty;
            }
        }
        #endregion Public Methods
    }
}
