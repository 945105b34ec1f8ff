/*
 * Combines sampling settings with monitoring sampling and frequency span settings, and adds the
 * waveform's point count.
 */
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;

namespace ch.AlraBex.Lantaria.Common.Configuration.Monitoring
{
    public interface IMonitoringWaveformDataEntityOwner : ISamplingSettingsOwner, IMonitoringSamplingSettingsOwner, IMonitoringFrequencySpanParametersOwner
    {
        int PointCount { get; }
    }
}
