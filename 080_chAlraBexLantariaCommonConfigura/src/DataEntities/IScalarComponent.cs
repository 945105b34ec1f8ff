/*
 * Describes one scalar part of a static data entity: its identity, dimension, name and physical
 * quantity, its preferred and measured rectifiers, its active flag and display range, and how its
 * value is read from a data item. The enum below lists the dimensions a component can carry.
 */
using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IScalarComponent
{
    Guid Id { get; }

    ScalarComponentDimension Dimension { get; }

    /// <summary>
    /// Back-reference to the static data entity that this component is listed under.
    /// </summary>
    IStaticDataEntity DataEntity { get; }

    string Name { get; }

    PhysicalQuantity PhysicalQuantity { get; }

    Rectifier PreferredRectifier { get; }

    Rectifier MeasuredDataRectifier { get; }

    bool IsActive { get; }

    PhysicalValue MaxFullDisplayValue { get; }

    PhysicalValue MinFullDisplayValue { get; }

    /// <summary>
    /// The value is read from the item passed in, not stored on the component, and is returned as a
    /// float.
    /// </summary>
    float GetValue(ILantariaStaticDataItem item);
}

[SuppressMessage("ReSharper", "CheckNamespace")]
[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1650:Element documentation headers should be spelled correctly")]
public enum ScalarComponentDimension
{
    Amplitude,
    Phase,
    Frequency,
    Orientation,
    X,
    Y,
    Scalar,
    Value,
    Velocity,
    Default,
    NotSpecified,
    Main,
    Primary,
    Component1,
    Filtered,
    UnFiltered,
    Mean,
    Vector,
    PhaseSpeed,
    Phase1X,
    ChannelLagPhase,
    Setpoints,
    AmplitudeWithPeakAndBug,
}
