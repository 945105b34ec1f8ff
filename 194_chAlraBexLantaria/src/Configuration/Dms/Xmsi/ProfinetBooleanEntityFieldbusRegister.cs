using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

/// <summary>
/// Class containing the description of a boolean fieldbus register for the Profinet protocol, as understood by all subclasses.
/// </summary>
public abstract class ProfinetBooleanEntityFieldbusRegister : ProfinetFieldbusRegister, IBooleanEntityFieldbusRegister
{
    #region Static fields, properties and methods

    /// <summary>
    /// PersistanceDefinition of the <see cref="ProfinetBooleanEntityFieldbusRegister"/> class.
    /// </summary>
    public new static readonly PersistedElementDefinition<ProfinetBooleanEntityFieldbusRegister> PersistanceDefinition;

    /// <summary>
    /// Builds the persisted layout once per type; the base layout is passed last so the inherited
    /// register properties are written and read together with the two declared here.
    /// </summary>
    static ProfinetBooleanEntityFieldbusRegister()
    {
        // DESTINATION-BIT-NUMBER is flagged true and BOOLEAN-ENTITY false; the flag's meaning is
        // defined by ObjectDefinition, so keep each flag paired with its own property when
        // reordering.
        PersistanceDefinition = new PersistedElementDefinition<ProfinetBooleanEntityFieldbusRegister>(
            "PROFINET-BOOLEAN-ENTITY-REGISTER",
            new IPropertyDefinition<ProfinetBooleanEntityFieldbusRegister>[]
            {
                new ObjectDefinition<ProfinetBooleanEntityFieldbusRegister, byte>("DESTINATION-BIT-NUMBER",
                    register => register.DestinationBitNumber,
                    (register, bitNumber) => register.DestinationBitNumber = bitNumber,
                    true),
                new ObjectDefinition<ProfinetBooleanEntityFieldbusRegister, IBooleanEntity?>("BOOLEAN-ENTITY",
                    register => register.BooleanEntity,
                    (register, entity) => register.BooleanEntity = entity,
                    false)
            },
            ProfinetFieldbusRegister.PersistanceDefinition);
    }

    #endregion

    /// <summary>
    /// Definition of the persistance for this object.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The number of bytes occupied by this register.
    /// </summary>
    public override int ByteSize => 1;

    /// <summary>
    /// Reference to the boolean entity this register is holding/referencing.
    /// </summary>
    public IBooleanEntity? BooleanEntity { get; set; }

    /// <summary>
    /// Returns the referenced configuration item, if any. But most likely of the time this is a IBooleanEntity (DmsBooleanEntity/DsiBooleanEntity).
    /// </summary>
    public override object? ConfigurationItem => BooleanEntity;

    /// <summary>
    /// The module referenced by this register.
    /// </summary>
    public override DmsModule? ReferencedModule => BooleanEntity?.Device as DmsModule;

    #region Constructors

    /// <summary>
    /// Creates a profinet boolean entity register for the given <see cref="IBooleanEntity"/>.
    /// </summary>
    /// <param name="booleanEntity"></param>
    protected ProfinetBooleanEntityFieldbusRegister(IBooleanEntity booleanEntity)
    {
        // Only this constructor sets the entity; the id and parameterless constructors leave it
        // null until persistence or CopyFrom fills it in, and validation reports the null as an
        // error.
        BooleanEntity = booleanEntity;
    }

    /// <summary>
    /// Creates a profinet boolean entity register with the preset id.
    /// </summary>
    /// <param name="id">Id provided for this register.</param>
    protected ProfinetBooleanEntityFieldbusRegister(Guid id) : base(id)
    {
    }

    /// <summary>
    /// Creates a profinet boolean entity register with no preset values.
    /// </summary>
    protected ProfinetBooleanEntityFieldbusRegister()
    {
    }

    #endregion

    /// <summary>
    /// Two boolean registers share an address only when slot, base address and bit all match;
    /// against a register of another kind the bit number is ignored and the base result decides.
    /// </summary>
    public override bool CompareAddress(FieldbusRegister register)
    {
        if (base.CompareAddress(register))
        {
            // The "is not" branch returns true for any register that is not a boolean entity
            // register, because it has no bit to compare.
            return register is not ProfinetBooleanEntityFieldbusRegister rgstr || rgstr.DestinationBitNumber == DestinationBitNumber;
        }
        return false;
    }

    /// <inheritdoc />
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // Only a removed entity provider can take our entity away; any other removed node leaves
        // this register unchanged.
        if (objToRemove is IBooleanEntityProvider entityProvider)
        {
            var collection = new List<IBooleanEntity>();
            entityProvider.GetBooleanEntities<IBooleanEntity>(collection, _ => true);
            // The null-forgiving operator only silences the compiler; a register whose entity is
            // already null is checked against the list as null.
            if (collection.Contains(BooleanEntity!))
            {
                BooleanEntity = null;
                // Reports the change so the caller can save or refresh this register after the
                // link was cleared.
                modifiedObjects.Add(this);
            }
        }
    }

    /// <inheritdoc />
    internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
    {
        // Boolean entity registers never count as users of a real-time network alarm.
        return false;
    }

    /// <inheritdoc />
    internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
    {
        // Likewise never counted as a user of a scalar component.
        return false;
    }

    #region CopyFrom (from ConfigurationNode ...)

    /// <summary>
    /// Copies the specified source node into this.
    /// </summary>
    /// <param name="source">The source node to be coped.</param>
    /// <param name="cloneManager">Reference to used cloning manager instance</param>
    protected override void CopyFrom(ConfigurationNode source, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
    {
        // The base copy runs first so the slot and address are in place before the bit number and
        // entity are set.
        base.CopyFrom(source, cloneManager);

        if (source is ProfinetBooleanEntityFieldbusRegister sourceFieldbusRegister)
        {
            DestinationBitNumber = sourceFieldbusRegister.DestinationBitNumber;

            // When the clone comes from the same type as this register, the entity reference is
            // left as the base copy set it; otherwise it is remapped into the cloned
            // configuration.
            if (!cloneManager.Origin.Is(Type))
            {
                // Looks up the clone of the node that owns the source entity, then picks the
                // entity with the same DefinitionId; if none matches, BooleanEntity becomes null.
                if (sourceFieldbusRegister.BooleanEntity != null &&
                    cloneManager.GetClone(sourceFieldbusRegister.BooleanEntity.ConfigurationNode) is IBooleanEntityProvider booleanProvider)
                {
                    BooleanEntity = booleanProvider.BooleanEntities.FirstOrDefault(e =>
                        e.DefinitionId == sourceFieldbusRegister.BooleanEntity.DefinitionId);
                }
            }
        }
    }

    #endregion


    #region ValidateNode (from ConfigurationNodeBase)

    /// <summary>
    /// Validates this node.
    /// </summary>
    /// <param name="results">Results of the validation. It will be returned empty and will contain any validation results after validation of this node.</param>
    /// <remarks>Inheriters should call the base implementation after they finish validating their instance.</remarks>
    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        this.ValidateProperty(_ => BooleanEntity, ValidationResultLevel.ActivationError, nameof(BooleanEntity),
            new NotNullValidator<ProfinetBooleanEntityFieldbusRegister, IBooleanEntity>(), results);
        // The active-state check runs only on a set entity, so a missing entity yields only the
        // not-null error.
        if (BooleanEntity != null)
        {
            this.ValidateProperty(fr => BooleanEntity, ValidationResultLevel.ActivationError, nameof(BooleanEntity),
                new FieldbusBooleanEntityActiveValidator(), results);
        }
    }

    #endregion
}
