/*
 * Describes a dynamic data entity for waveforms, with a point count, current and default display
 * ranges, a sampling duration, and a time quantity chosen by sampling mode.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IWaveformDataEntity : IDynamicDataEntity
{
    int PointCount { get; }

    PhysicalValue MaxFullDisplayValue { get; }

    PhysicalValue MinFullDisplayValue { get; }

    PhysicalValue DefaultMaxFullDisplayValue { get; }

    PhysicalValue DefaultMinFullDisplayValue { get; }

    PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode);

    PhysicalValue SamplingDuration { get; }
}
