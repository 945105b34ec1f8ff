/*
 * Describes a dynamic data entity with two axes, X and Y. Each axis has a current display range, a
 * default display range and a sensor orientation, and the entity also has a point count.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IOrbitDataEntity : IDynamicDataEntity
{
    int PointCount { get; }

    PhysicalValue XMaxFullDisplayValue { get; }

    PhysicalValue XMinFullDisplayValue { get; }

    PhysicalValue YMaxFullDisplayValue { get; }

    PhysicalValue YMinFullDisplayValue { get; }

    /// <summary>
    /// Default ranges are kept apart from the current ranges above, with one maximum and minimum
    /// pair for each axis.
    /// </summary>
    PhysicalValue XDefaultMaxFullDisplayValue { get; }

    PhysicalValue XDefaultMinFullDisplayValue { get; }

    PhysicalValue YDefaultMaxFullDisplayValue { get; }

    PhysicalValue YDefaultMinFullDisplayValue { get; }

    /// <summary>
    /// The time quantity depends on the sampling mode passed in, which is why it is a method and
    /// not a property.
    /// </summary>
    PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode);

    AngleValue XSensorOrientation { get; }

    AngleValue YSensorOrientation { get; }
}
