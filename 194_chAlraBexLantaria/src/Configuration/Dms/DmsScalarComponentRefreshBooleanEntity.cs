using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Runtime.Serialization;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

/// <summary>
/// <see cref="IBooleanEntity"/> that changes value to Ok whenever the scalar component data
/// that belong to it is freshly updated, and then back to Refreshing after a timeout expires.
/// </summary>
public class DmsScalarComponentRefreshBooleanEntity : DmsBooleanEntity
{
    #region Fields

    /// <summary>
    /// Id of the entity of the first scalar component; the entities of the other components derive
    /// their ids from it and their index. Changing the value breaks reading stored configurations.
    /// </summary>
    private static readonly Guid _definitionId =
       new("7EC623A4-6F06-4706-846C-EE4B008F73B1");

    /// <summary>
    /// The description for <see cref="DmsScalarComponentRefreshBooleanEntity"/> objects.
    /// </summary>
    public static readonly ProvidedElementDefinition<DmsScalarComponentRefreshBooleanEntity,
                                             IDmsStaticDataEntity,
                                             Guid> PersistanceDefinition =
        new("DmsExtractedDataRefreshOKBooleanEntity",
            entity => entity.ScalarComponent.DataEntity,
            (entity, node) => entity.DefinitionId,
            (node, guid) => (DmsScalarComponentRefreshBooleanEntity) node.BooleanEntities.First(e => e.DefinitionId == guid));

    /// <summary>
    /// Index and data entity are kept so the scalar component can be found again after
    /// deserialization instead of being stored itself.
    /// </summary>
    private readonly int _scalarComponentIndex;
    private readonly IDmsStaticDataEntity _dataEntity;
    /// <summary>
    /// Not readonly because the deserialization callback reassigns it.
    /// </summary>
    private IDmsScalarComponent _scalarComponent;

    #endregion

    #region IConfigurationPersistable Members

    /// <see cref="IPersistable.ElementDefinition"/>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region IDmsBooleanEntity Members

    /// <inheritdoc />
    public override Guid DefinitionId => _scalarComponentIndex == 0 ? _definitionId : ConfigurationNodeType.ToIdentifier($"{_definitionId}{_scalarComponentIndex}");

    /// <summary>
    /// The scalar component.
    /// </summary>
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

    /// <inheritdoc />
    public override IConfigurationNode ConfigurationNode => this.ScalarComponent.DataEntity;

    /// <inheritdoc />
    public override string Name
    {
        get
        {
            string result = string.Empty;
            // With no scalar component list on the data entity the name is empty rather than
            // throwing.
            if (this.ScalarComponent.DataEntity.ScalarComponents != null)
                result = $"{this.ScalarComponent.Name} {Properties.Resources.DmsExtractedDataRefreshOk_RefreshOk}";
            return result;
        }
    }

    /// <inheritdoc />
    public override string SerializationDisplayedIdentifier => throw new NotSupportedException();

    /// <inheritdoc />
    public override bool IsActive => this.ScalarComponent.IsActive;

    #endregion

    #region IBooleanEntity Members

    /// <inheritdoc />
    public override IDevice Device => this.ScalarComponent.DataEntity.ProcessingBlock.Module;

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor without parameters required to custom deserialization.
    /// </summary>
    internal DmsScalarComponentRefreshBooleanEntity()
        : base(Properties.Resources.DmsExtractedDataRefreshOk_TypeName)
    {
    }

    /// <summary>
    /// A null component is rejected before its index and data entity are read, so those reads
    /// cannot fail on null.
    /// </summary>
    internal DmsScalarComponentRefreshBooleanEntity(IDmsScalarComponent scalarComponent)
        : base(Properties.Resources.DmsExtractedDataRefreshOk_TypeName)
    {
        this.ScalarComponent = scalarComponent ?? throw new ArgumentNullException(nameof(scalarComponent));

        // Saved backing fields to retrieve later the scalar component after deserialization.
        _scalarComponentIndex = this.ScalarComponent.Index;
        // Must run after the component is assigned, since both values come from it.
        _dataEntity = this.ScalarComponent.DataEntity;
    }

    /// <summary>
    /// Restores the component by index; if no component with the saved index exists any longer, it
    /// becomes null and later member access throws.
    /// </summary>
    [OnDeserialized]
    void OnDeserialized(StreamingContext streamingContext)
    {
        // FirstOrDefault picks the first match, so duplicate indexes resolve to the earliest one.
        this.ScalarComponent = _dataEntity.ScalarComponents.FirstOrDefault(sc => sc.Index == _scalarComponentIndex);
    }

    #endregion
}
