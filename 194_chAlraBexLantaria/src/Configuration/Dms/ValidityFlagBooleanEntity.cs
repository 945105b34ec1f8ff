/*
 * Turns one data flag of a DMS scalar component into a boolean entity. The entity is persisted
 * under the component's data entity with its DefinitionId, and restored by searching that data
 * entity's BooleanEntities for the id. The component is held in a writable field, so the
 * constructor also saves its index and data entity, and OnDeserialized uses both to look the
 * component up again. ScalarComponent must be set before any other member is read, since name,
 * activity, node and device all go through it.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using System;
using System.Linq;
using System.Runtime.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

/// <summary>
/// Boolean with a value true if <see cref="ProcessValueError"/> flag of the <see
/// cref="ScalarComponent"/> associated data has a value and false if not.
/// </summary>
public class ValidityFlagBooleanEntity : DmsBooleanEntity
{
    private readonly Guid _definitionId;
    private readonly DmsDataFlags _flag;
    private readonly int _scalarComponentIndex;
    /// <summary>
    /// Kept with the index so that OnDeserialized can find the component again. The persistence
    /// owner is taken from ScalarComponent.DataEntity, not from this field.
    /// </summary>
    private readonly IDmsStaticDataEntity _dataEntity;
    private IDmsScalarComponent _scalarComponent;

    #region IConfigurationPersistable Members

    /// <summary>
    /// The description for <see cref="ValidityFlagBooleanEntity"/> objects.
    /// </summary>
    public static readonly ProvidedElementDefinition<ValidityFlagBooleanEntity,
                                                     IDmsStaticDataEntity,
                                                     Guid> PersistanceDefinition =
        new("ValidityFlagBooleanEntity",
            entity => entity.ScalarComponent.DataEntity,
            (entity, node) => entity.DefinitionId,
            (node, guid) => (ValidityFlagBooleanEntity) node.BooleanEntities.First(e => e.DefinitionId == guid));

    /// <see cref="IPersistable.ElementDefinition"/>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region IDefinedObject Members

    /// <inheritdoc />
    public override Guid DefinitionId => _definitionId;

    #endregion

    #region IDefinitionCapableObject Members

    /// <see cref="IDefinitionCapableObject.ScalarComponent"/>
    public IDmsScalarComponent ScalarComponent
    {
        get
        {
            return _scalarComponent;
        }
        private set
        {
            _scalarComponent = value;
        }
    }

    #endregion

    #region IDmsBooleanEntity Members

    /// <inheritdoc />
    public override IConfigurationNode ConfigurationNode => this.ScalarComponent.DataEntity;

    /// <see cref="ValidityFlagBooleanEntity"/>
    public DmsDataFlags Flag => _flag;

    /// <inheritdoc />
    public override string Name
    {
        get
        {
            // Without a component list the flag name stands alone. Otherwise the component name
            // comes first, so a component named A with flag text B gives "A B".
            if (ScalarComponent.DataEntity.ScalarComponents == null)
                return this.Flag.ToLocalizedString();
            return $"{ScalarComponent.Name} {this.Flag.ToLocalizedString()}";
        }
    }

    /// <inheritdoc />
    public override string SerializationDisplayedIdentifier => this.ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true) + " : " + this.Flag.ToLocalizedString();

    /// <inheritdoc />
    public override bool IsActive => ScalarComponent.IsActive;

    #endregion

    #region IBooleanEntity Members

    /// <inheritdoc />
    public override IDevice Device => this.ScalarComponent.DataEntity.ProcessingBlock.Module;

    #endregion

    #region Constructors

    internal ValidityFlagBooleanEntity()
        : base(Properties.Resources.ValidityFlagBooleanEntity_TypeName)
    {
    }

    internal ValidityFlagBooleanEntity(IDmsScalarComponent scalarComponent, DmsDataFlags flag, Guid definitionId)
        : base(Properties.Resources.ValidityFlagBooleanEntity_TypeName)
    {
        _flag = flag;
        _definitionId = definitionId;
        // Assigned before the index and data entity are saved, since both are read from the
        // component; a null component throws here before either is stored.
        this.ScalarComponent = scalarComponent ?? throw new ArgumentNullException(nameof(scalarComponent));

        // Saved backing fields to retrieve later the scalar component after deserialization.
        _scalarComponentIndex = this.ScalarComponent.Index;
        _dataEntity = this.ScalarComponent.DataEntity;
    }

    [OnDeserialized]
    void OnDeserialized(StreamingContext streamingContext)
    {
        // Rebinds the component by its saved index. FirstOrDefault yields null when no component
        // has that index, which leaves ScalarComponent null so later member reads throw. A null
        // component list makes the call throw ArgumentNullException.
        this.ScalarComponent = _dataEntity.ScalarComponents.FirstOrDefault(sc => sc.Index == _scalarComponentIndex);
    }

    #endregion
}
