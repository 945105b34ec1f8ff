#region using

using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Persistance.Definitions;

#endregion using

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;

/// <summary>
/// Stores parameteres per <see cref="DataEntityDomain"/>
/// </summary>
public abstract class DomainParameters : ConfigurationNodeChild, IDomainParameters
{
    /// <summary>
    /// Defines the Persitance properties of this class.
    /// </summary>
    public static readonly PersistedElementDefinition<DomainParameters> PersistanceDefinition = new(
        nameof(DomainParameters),
        new ObjectDefinition<DomainParameters, Rectifier>(
            nameof(Rectifier),
            parameters => parameters.Rectifier,
            (parameters, rectifier) => parameters.Rectifier = rectifier,
            true),
        new ObjectDefinition<DomainParameters, PhysicalQuantity>(
            nameof(PhysicalQuantity),
            parameters => parameters.PhysicalQuantity,
            (parameters, physicalQuantity) => parameters.PhysicalQuantity = physicalQuantity,
            true));

    #region Properties

    /// <summary>
    /// Gets the data entity type.
    /// </summary>
    /// <value>
    /// The data entity type.
    /// </value>
    public abstract DataEntityDomain DataEntityDomain { get; }

    /// <summary>
    /// Gets or sets the <see cref="PhysicalQuantity"/>
    /// </summary>
    [LocalizedDisplayNameAttribute(typeof(Base),
        nameof(Base.PhysicalQuantity))]
    public PhysicalQuantity PhysicalQuantity
    {
        // A stored null falls back to the static data entity's default, and to null when there is
        // no parent entity; setting null restores that default.
        get => GetValue<PhysicalQuantity>() ??
               StaticDataEntity?.GetDefaultPhysicalQuantity();
        set => SetValue(value);
    }

    /// <summary>
    /// Gets the <see cref="IDomainStaticDataEntity"/>
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public IDomainStaticDataEntity StaticDataEntity => Parent as IDomainStaticDataEntity;

    /// <summary>
    /// Gets the integration count
    /// </summary>
    public int IntegrationCount => StaticDataEntity != null
        ? PhysicalQuantitiesHelper.GetIntegrationCount(StaticDataEntity.GetDefaultPhysicalQuantity(),
            PhysicalQuantity)
        : 0;

    /// <summary>
    /// Gets or sets the <see cref="Rectifier"/>
    /// </summary>
    public Rectifier Rectifier
    {
        get => GetValue<Rectifier>();
        set => SetValue(value);
    }

    #endregion Properties

    #region Persistance

    /// <summary>
    /// Virtual so derived parameter types can supply a definition that extends this base one.
    /// </summary>
    public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion Persistance

    #region Methods

    protected DomainParameters(Rectifier rectifier)
    {
        // Set through SetValue like the other properties, so binding notifications apply from
        // construction.
        Rectifier = rectifier;
    }

    /// <summary>
    /// Leaves Rectifier at its default so persistence can assign the stored value afterwards.
    /// </summary>
    protected DomainParameters()
    {
        // Used for serialization (do not delete)
    }

    /// <summary>
    /// Gets the default minimum full display value by scalar component dimension
    /// </summary>
    /// <param name="scalarComponentDimension">The scalar component dimension.</param>
    public abstract PhysicalValue GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension);

    /// <summary>
    /// Gets the default maximum full display value by scalar component dimension
    /// </summary>
    /// <param name="scalarComponentDimension">The scalar component dimension.</param>
    public abstract PhysicalValue GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension);

    #endregion Methods
}
