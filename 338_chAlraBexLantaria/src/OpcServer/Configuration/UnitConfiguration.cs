using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.OpcServer.Configuration;

/// <summary>
///     Represents the mapping configuration to be used for a specific unit
/// </summary>
[Serializable]
public class UnitConfiguration : ICloneable<UnitConfiguration>, IDefinedObject
{
    /// <summary>
    /// The factory gives the persistence engine a parameterless way to create instances before
    /// setting both properties.
    /// </summary>
    public static readonly PersistedElementDefinition<UnitConfiguration> PersistanceDefinition =
        new PersistedElementDefinition<UnitConfiguration>("UnitConfiguration",
            () => new UnitConfiguration(),
            new ObjectDefinition<UnitConfiguration, PhysicalQuantity>("PhysicalQuantity", 
                n => n.PhysicalQuantity, (n, v) => n.PhysicalQuantity = v, true),
            new ObjectDefinition<UnitConfiguration, Unit>("Unit", 
                n => n.Unit, (n, v) => n.Unit = v, true));

    /// <summary>
    ///     Retrieves the persisted element definition
    /// </summary>
    public IElementDefinition ElementDefinition
    {
        get
        {
            return PersistanceDefinition;
        }
    }

    /// <summary>
    ///     Define the physical quantity to be configured
    /// </summary>
    public PhysicalQuantity PhysicalQuantity { get; set; }

    /// <summary>
    ///     Defines the unit associated with the physical quantity
    /// </summary>
    public Unit Unit { get; set; }

    /// <summary>
    ///     Clones the current object
    /// </summary>
    /// <returns>A deep clone of the current object</returns>
    public UnitConfiguration Clone()
    {
        // Copies both references; the result is a deep copy only when PhysicalQuantity and Unit
        // are immutable or value types.
        return new UnitConfiguration
        {
            PhysicalQuantity = PhysicalQuantity,
            Unit = Unit
        };
    }

    #region ICloneable<UnitConfiguration> Members

    /// <summary>
    /// The non-generic interface forwards to the typed Clone so both calls give the same result.
    /// </summary>
    object ICloneable.Clone()
    {
        return Clone();
    }

    #endregion
}
