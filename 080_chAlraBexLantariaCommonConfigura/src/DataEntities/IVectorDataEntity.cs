/*
 * Extends a static data entity with phase data: a quantity, preferred and measured rectifiers and
 * a display range. It also adds separate display ranges for the X and Y axes.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IVectorDataEntity : IStaticDataEntity
{
    PhysicalQuantity PhasePhysicalQuantity { get; }

    Rectifier PhasePreferredRectifier { get; }

    Rectifier PhaseMeasuredDataRectifier { get; }

    PhysicalValue PhaseMaxFullDisplayValue { get; }

    PhysicalValue PhaseMinFullDisplayValue { get; }

    /// <summary>
    /// The X and Y ranges are declared apart from the overall range inherited from the static
    /// entity.
    /// </summary>
    PhysicalValue XMaxFullDisplayValue { get; }

    PhysicalValue XMinFullDisplayValue { get; }

    PhysicalValue YMaxFullDisplayValue { get; }

    PhysicalValue YMinFullDisplayValue { get; }
}
