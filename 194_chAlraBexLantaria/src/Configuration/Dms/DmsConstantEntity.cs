using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

/// <summary>
/// A constant that can take semantic BriletroView meaning.
/// </summary>
public abstract class DmsConstantEntity : IDmsConstantEntity
{
    /// <summary>
    /// Getters are read on every access, so Module, Rectifier and PhysicalQuantity always reflect
    /// the current model; a null getter makes that property throw.
    /// </summary>
    private readonly Func<DmsModule> _moduleGetter;
    private readonly Func<Rectifier> _rectifierGetter;
    private readonly Func<PhysicalQuantity> _physicalQuantityGetter;

    /// <summary>
    /// For concrete typing.
    /// </summary>
    public abstract IElementDefinition ElementDefinition { get; }

    /// <summary>
    /// The underlying configuration model object associated with this entity.
    /// </summary>
    public Guid DefinitionId { get; }
    /// <summary>
    /// The underlying provider.
    /// </summary>
    public IDmsConstantEntityProvider Provider { get; }
    /// <summary>
    /// The entity name, ideally should be localized and user friendly.
    /// </summary>
    public string Name { get; }
    /// <summary>
    /// The type name, where this entity belongs.
    /// </summary>
    public string TypeName { get; }
    /// <summary>
    /// If the underlying provider <see cref="IDmsConstantEntityProvider.IsActive"/>
    /// </summary>
    public bool IsActive => this.Provider.IsActive;
    /// <summary>
    /// If the entity is related to a <see cref="DmsModule"/>, which is a member of a <see cref="Device"/>
    /// </summary>
    public DmsModule Module => this._moduleGetter();
    /// <summary>
    /// If the entity is related to a <see cref="Rectifier"/>, which is a member of a <see cref="Site"/>.
    /// </summary>
    public Rectifier Rectifier => this._rectifierGetter();
    /// <summary>
    /// If the entity is related to a <see cref="PhysicalQuantity"/>, which is a common property of a <see cref="HardwareCategory.RectifierParameterSet"/>
    /// hardware category.
    /// </summary>
    public PhysicalQuantity PhysicalQuantity => this._physicalQuantityGetter();
    /// <inheritdoc/>
    public string SerializationDisplayedIdentifier { get; }
    /// <summary>
    /// Initializes a new instance of this object.
    /// </summary>
    protected DmsConstantEntity(IDmsConstantEntityProvider configurationNode,
                                Guid definitionId,
                                string typeName,
                                string name,
                                string serializationDisplayedIdentifier,
                                Func<DmsModule> moduleGetter,
                                Func<Rectifier> rectifierGetter,
                                Func<PhysicalQuantity> physicalQuantityGetter)
    {
        // The getters are stored without a null check; a caller that has no module, rectifier or
        // quantity must pass a getter that returns null, not a null getter.
        this._moduleGetter = moduleGetter;
        this._rectifierGetter = rectifierGetter;
        this._physicalQuantityGetter = physicalQuantityGetter;
        // Only the provider is required, because IsActive always reads it.
        this.Provider = configurationNode ?? throw new ArgumentNullException(nameof(configurationNode));
        this.DefinitionId = definitionId;
        this.TypeName = typeName;
        this.Name = name;
        SerializationDisplayedIdentifier = serializationDisplayedIdentifier;
    }

    /// <summary>
    /// Initializes a new instance of this object without a definition.
    /// </summary>
    protected DmsConstantEntity()
    {
    }
}
