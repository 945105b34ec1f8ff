using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Class SystemGenericSensorChain
/// </summary>
[LocalizedDisplayName(typeof(SensorChains), nameof(SensorChains.SystemGenericSensorChain))]
public class SystemGenericTransducerSensorChain : GenericTransducerSensorChain
{
    /// <summary>
    /// The persistance definition
    /// </summary>
    public static readonly PersistedElementDefinition<SystemGenericTransducerSensorChain> PersistanceDefinition;

    /// <summary>
    /// Gets the element definition to use when storing this element.
    /// </summary>
    /// <value>The element definition.</value>
    public override IElementDefinition ElementDefinition
    {
        // Returns the subclass definition so stored items reload as this type and not as the base
        // type.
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
    /// This declares no properties of its own and takes all stored properties from
    /// GenericTransducerSensorChain.PersistanceDefinition. The id-based factory keeps the identity
    /// when an item is reloaded.
    /// </summary>
    static SystemGenericTransducerSensorChain()
    {
        PersistanceDefinition = new PersistedElementDefinition<SystemGenericTransducerSensorChain>(
            nameof(SystemGenericTransducerSensorChain),
            new IPropertyDefinition<SystemGenericTransducerSensorChain>[0],
            id => new SystemGenericTransducerSensorChain(id),
            GenericTransducerSensorChain.PersistanceDefinition,
            null);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemGenericTransducerSensorChain"/> class.
    /// </summary>
    public SystemGenericTransducerSensorChain()
        : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SystemGenericTransducerSensorChain"/> class.
    /// </summary>
    /// <param name="id">The id.</param>
    public SystemGenericTransducerSensorChain(Guid id) : base(id)
    {
    }
}
