/*
 * Gives each static data entity a display range and the scalar components it exposes, as a
 * read-only sequence.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IStaticDataEntity : IDataEntity
{
    PhysicalValue MaxFullDisplayValue { get; }

    PhysicalValue MinFullDisplayValue { get; }

    IEnumerable<IScalarComponent> ScalarComponents { get; }
}
