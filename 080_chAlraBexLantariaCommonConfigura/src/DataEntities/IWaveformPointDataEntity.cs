/*
 * A static data entity that links back, read-only, to a parent waveform entity.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IWaveformPointDataEntity : IStaticDataEntity
{
    IWaveformDataEntity ParentWaveformDataEntity { get; }
}
