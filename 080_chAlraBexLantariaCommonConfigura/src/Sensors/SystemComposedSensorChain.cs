using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Class SystemComposedSensorChain
/// </summary>
/// <seealso cref="ch.AlraBex.Lantaria.Common.ISystemElement" />
/// <seealso cref="ch.AlraBex.Lantaria.Persistance.Definitions.IPersistableElement{ch.AlraBex.Lantaria.Common.Configuration.Sensors.SystemComposedSensorChain}" />
/// <seealso cref="ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComposedSensorChain" />
[LocalizedDisplayName(typeof(SensorChains), nameof(SensorChains.SystemComposedSensorChain))]
public class SystemComposedSensorChain : ComposedSensorChain
{
    /// <summary>
    /// The persistance definition
    /// </summary>
    public static readonly PersistedElementDefinition<SystemComposedSensorChain> PersistanceDefinition;

    /// <summary>
    /// Gets the element definition to use when storing this element.
    /// </summary>
    /// <value>The element definition.</value>
    public override IElementDefinition ElementDefinition
    {
        // Properties are inherited through the ComposedSensorChain definition, which is passed as
        // the parent in the static constructor.
        get { return PersistanceDefinition; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is a system element.
    /// </summary>
    /// <value><c>true</c> if this instance is system element; otherwise, <c>false</c>.</value>
    public override bool IsSystem => true;

    /// <summary>
    /// Gets a value indicating whether this instance must be tracked. If an element is not added to the project but needs to be stored in the DB with
    /// the last-modified date being updated, set the this to true. Otherwise, by default, by  setting it to false, no change will be tracked.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is must be tracked; otherwise, <c>false</c>.
    /// </value>
    public override bool MustBeTracked => false;

    /// <summary>
    /// This adds no properties of its own. Passing ComposedSensorChain.PersistanceDefinition as the
    /// parent lets the base properties persist, and the factory restores the stored id through the
    /// Guid constructor.
    /// </summary>
    static SystemComposedSensorChain()
    {
        PersistanceDefinition = new PersistedElementDefinition<SystemComposedSensorChain>(
            nameof(SystemComposedSensorChain),
            new IPropertyDefinition<SystemComposedSensorChain>[0],
            id => new SystemComposedSensorChain(id),
            ComposedSensorChain.PersistanceDefinition,
            null);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemComposedSensorChain"/> class.
    /// </summary>
    public SystemComposedSensorChain()
        : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemComposedSensorChain" /> class.
    /// </summary>
    /// <param name="id">The id.</param>
    public SystemComposedSensorChain(Guid id) : base(id)
    {
    }
}
