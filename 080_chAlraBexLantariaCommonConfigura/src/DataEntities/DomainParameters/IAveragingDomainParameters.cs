using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;

/// <summary>
/// Represents the domain parameters of a signal that can be averaged.
/// </summary>
[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IAveragingDomainParameters : IDomainParameters
{
    /// <summary>
    /// Gets or sets the averaging.
    /// </summary>
    Averaging Averaging { get; set; }
}
