/*
 * Base for Modbus registers that carry one boolean entity in a single bit of a one-byte register.
 * It persists the destination bit number and the entity, and exposes the entity as the
 * configuration item and its device as the referenced module. Two such registers at the same
 * address conflict only when their bit numbers also match. On node removal or cloning it drops or
 * remaps the entity, and validation warns when the entity is missing or fails the active check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public abstract class ModbusBooleanEntityFieldbusRegister : ModbusFieldbusRegister, IBooleanEntityFieldbusRegister
    {
        public static readonly PersistedElementDefinition<ModbusBooleanEntityFieldbusRegister> PersistanceDefinition;

        static ModbusBooleanEntityFieldbusRegister()
        {
            string name = nameof(ModbusBooleanEntityFieldbusRegister);
            // Properties are read and written through the accessors, so the DestinationBitNumber
            // setter's range check also applies when a stored value is loaded; the last argument
            // chains in the inherited Modbus definition.
            PersistanceDefinition = new PersistedElementDefinition<ModbusBooleanEntityFieldbusRegister>(
                name,
                new IPropertyDefinition<ModbusBooleanEntityFieldbusRegister>[]
                {
                    new ObjectDefinition<ModbusBooleanEntityFieldbusRegister, byte>(nameof(DestinationBitNumber),
                        register => register.DestinationBitNumber,
                        (register, bitNumber) => register.DestinationBitNumber = bitNumber,
                        true),
                    new ObjectDefinition<ModbusBooleanEntityFieldbusRegister, IBooleanEntity>(nameof(BooleanEntity),
                        register => register.BooleanEntity,
                        (register, entity) => register.BooleanEntity = entity,
                        false)
                },
                ModbusFieldbusRegister.PersistanceDefinition);
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public override int ByteSize => 1;

        /// <inheritdoc />
        public override object ConfigurationItem => BooleanEntity;

        /// <inheritdoc />
        public IBooleanEntity BooleanEntity { get; set; }

        /// <inheritdoc />
        public override DmsModule ReferencedModule => BooleanEntity?.Device as DmsModule;

        /// <summary>
        /// Subclasses' typed constructors use this one; the persistence factories use the Guid
        /// constructor instead.
        /// </summary>
        protected ModbusBooleanEntityFieldbusRegister(IBooleanEntity booleanEntity)
        {
            BooleanEntity = booleanEntity;
        }

        protected ModbusBooleanEntityFieldbusRegister(Guid id) : base(id)
        {
        }

        protected ModbusBooleanEntityFieldbusRegister()
        {
        }

        /// <inheritdoc />
        public override bool CompareAddress(FieldbusRegister register)
        {
            // A non-boolean register at a matching address still conflicts; two boolean registers
            // conflict only on the same bit, so bits 3 and 5 at one address can coexist.
            return base.CompareAddress(register)
                   &&
                   (!(register is ModbusBooleanEntityFieldbusRegister modbBoolEntReg) || modbBoolEntReg.DestinationBitNumber == DestinationBitNumber);
        }

        /// <inheritdoc />
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Only providers of boolean entities matter; any other removed node leaves this
            // register untouched and out of modifiedObjects.
            if (objToRemove is IBooleanEntityProvider booleanEntityProvider)
            {
                List<IBooleanEntity> listOfAffectedBooleanEntities = new List<IBooleanEntity>();
                booleanEntityProvider.GetBooleanEntities(listOfAffectedBooleanEntities, null);
                if (listOfAffectedBooleanEntities.Contains(BooleanEntity))
                {
                    // The register stays with no entity and is reported as modified; the NotNull
                    // check in ValidateNode then flags it as a warning.
                    BooleanEntity = null;
                    modifiedObjects.Add(this);
                }
            }
        }

        /// <inheritdoc />
        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            // Default for entity kinds that carry no alarm; the alarm and validity registers
            // override this overload.
            return false;
        }

        /// <inheritdoc />
        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }

        /// <inheritdoc />
        protected override void CopyFrom(ConfigurationNode source, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(source, cloneManager);

            if (source is ModbusBooleanEntityFieldbusRegister moboscreg)
            {
                DestinationBitNumber = moboscreg.DestinationBitNumber;
                // The entity is remapped only when the clone origin is not of this node's Type and
                // the source has an entity; otherwise the copy keeps whatever BooleanEntity it
                // already had.
                if (!cloneManager.Origin.Is(Type) && moboscreg.BooleanEntity != null)
                {
                    if (cloneManager.GetClone(moboscreg.BooleanEntity.ConfigurationNode) is IBooleanEntityProvider booleanEntityProvider)
                    {
                        // Takes the cloned provider's entity with the source's DefinitionId, or
                        // null when none matches; if the clone is not a provider, the previous
                        // value stays.
                        BooleanEntity = booleanEntityProvider.BooleanEntities.FirstOrDefault(e => e.DefinitionId == moboscreg.BooleanEntity.DefinitionId);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // A missing entity gives a Warning, not an error.
            ConfigurationValidable.ValidateProperty<ModbusBooleanEntityFieldbusRegister, IBooleanEntity>(this, fr => BooleanEntity, ValidationResultLevel.Warning, nameof(IBooleanEntityFieldbusRegister.BooleanEntity), new NotNullValidator<ModbusBooleanEntityFieldbusRegister, IBooleanEntity>(), results);
            if (BooleanEntity != null)
            {
                // Runs only for a present entity, so the active check never sees null.
                ConfigurationValidable.ValidateProperty<IBooleanEntityFieldbusRegister, IBooleanEntity>(this, fr => BooleanEntity, ValidationResultLevel.Warning, nameof(IBooleanEntityFieldbusRegister.BooleanEntity), new FieldbusBooleanEntityActiveValidator(), results);
            }
        }
    }
}
