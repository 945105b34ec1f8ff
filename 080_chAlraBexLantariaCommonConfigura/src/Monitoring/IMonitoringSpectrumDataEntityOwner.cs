/*
 * Combines spectrum ownership with monitoring sampling settings and frequency span parameters, and
 * exposes the owned spectrum data entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;

namespace ch.AlraBex.Lantaria.Common.Configuration.Monitoring
{
    public interface IMonitoringSpectrumDataEntityOwner : ISpectrumDataEntityOwner, IMonitoringSamplingSettingsOwner, IMonitoringFrequencySpanParametersOwner
    {
        ISpectrumDataEntity Spectrum { get; }
    }
}
