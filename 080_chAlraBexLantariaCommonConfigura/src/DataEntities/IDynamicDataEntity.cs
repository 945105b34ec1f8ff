/*
 * Data entity that exposes its sampling settings, read-only.
 */
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IDynamicDataEntity : IDataEntity
{
    ISamplingSettings Sampling { get; }
}
