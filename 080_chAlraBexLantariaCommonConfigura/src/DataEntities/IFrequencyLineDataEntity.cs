/*
 * Declares a static data entity that also exposes a frequency quantity and a frequency display
 * range, all of them read-only for callers.
 */
using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IFrequencyLineDataEntity : IStaticDataEntity
{
    PhysicalQuantity FrequencyPhysicalQuantity { get; }

    /// <summary>
    /// Upper end of the frequency display range, paired with the minimum below.
    /// </summary>
    PhysicalValue FrequencyMaxFullDisplayValue { get; }

    PhysicalValue FrequencyMinFullDisplayValue { get; }
}
