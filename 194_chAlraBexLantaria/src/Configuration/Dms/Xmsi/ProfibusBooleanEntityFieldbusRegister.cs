/*
 * Abstract base for Profibus registers that map one boolean entity onto a single bit of a one-byte
 * location. The persisted bit number and entity reference drive several members. Address
 * comparison adds the bit number to the inherited slot and address check. Removing a
 * boolean-entity provider clears the reference when it owns the entity. Cloning re-resolves the
 * entity on the cloned provider by definition id. Validation requires an entity that passes the
 * active-entity check.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public abstract class ProfibusBooleanEntityFieldbusRegister : ProfibusFieldbusRegister, IBooleanEntityFieldbusRegister
    {
        #region Fields

        /// <summary>
        /// Persists DestinationBitNumber and the BooleanEntity reference on top of the Profibus
        /// register properties. There is no factory because the type is abstract, so concrete
        /// subclasses supply their own.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusBooleanEntityFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusBooleanEntityFieldbusRegister>(
            "ProfibusBooleanEntityFieldbusRegister",
            new IPropertyDefinition<ProfibusBooleanEntityFieldbusRegister>[]
            {
                new ObjectDefinition<ProfibusBooleanEntityFieldbusRegister, byte>(
                    "DestinationBitNumber",
                    register => register.DestinationBitNumber,
                    (register, bitNumber) => register.DestinationBitNumber = bitNumber,
                    true
                    ),
                new ObjectDefinition<ProfibusBooleanEntityFieldbusRegister, IBooleanEntity>(
                    "BooleanEntity",
                    register => register.BooleanEntity,
                    (register, entity) => register.BooleanEntity = entity,
                    false
                    ),
            },
            ProfibusFieldbusRegister.PersistanceDefinition
            );
        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// A boolean register always occupies one byte; the bit within it is chosen by
        /// DestinationBitNumber.
        /// </summary>
        public override int ByteSize
        {
            get
            {
                return 1;
            }
        }

        public IBooleanEntity BooleanEntity { get; set; }

        public override object ConfigurationItem
        {
            get
            {
                return BooleanEntity;
            }
        }

        public override DmsModule ReferencedModule
        {
            get
            {
                // Null when there is no entity or when the entity's device is not a DmsModule.
                return BooleanEntity?.Device as DmsModule;
            }
        }
        #endregion

        #region Constructors

        protected ProfibusBooleanEntityFieldbusRegister(IBooleanEntity booleanEntity)
        {
            BooleanEntity = booleanEntity;
        }

        protected ProfibusBooleanEntityFieldbusRegister(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Null binds to the IBooleanEntity constructor, because Guid cannot be null. That
        /// constructor reaches the parameterless base, so no id is passed on.
        /// </summary>
        protected ProfibusBooleanEntityFieldbusRegister()
            : this(null)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// The base check throws for a non-Profibus register and otherwise requires the same slot
        /// and base address. Bit numbers are compared only when the other register is also a
        /// boolean-entity register. For example, two boolean registers at the same byte with bits 3
        /// and 5 differ. A boolean register and a non-boolean Profibus register at the same address
        /// count as equal.
        /// </summary>
        public override bool CompareAddress(FieldbusRegister register)
        {
            if (base.CompareAddress(register))
            {
                if (register is ProfibusBooleanEntityFieldbusRegister)
                {
                    return register.DestinationBitNumber == DestinationBitNumber;
                }
                return true;
            }
            return false;
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Only providers of boolean entities can own the referenced entity; any other node
            // leaves the reference untouched.
            IBooleanEntityProvider entityProvider = objToRemove as IBooleanEntityProvider;
            if(entityProvider != null)
            {
                List<IBooleanEntity> entities = new List<IBooleanEntity>();
                // Collects every entity of the provider, since the predicate accepts all of them.
                // The register is cleared and reported as modified only when its own entity is
                // among them.
                entityProvider.GetBooleanEntities<IBooleanEntity>(entities, _ => true);
                if(entities.Contains(BooleanEntity))
                {
                    BooleanEntity = null;
                    modifiedObjects.Add(this);
                }
            }
        }

        /// <summary>
        /// Boolean-entity registers report no use on the real-time network for either alarms or
        /// scalar components.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            return false;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }

        protected override void CopyFrom(ConfigurationNode source, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(source, cloneManager);

            var sourceNode = source as ProfibusBooleanEntityFieldbusRegister;
            if(sourceNode != null)
            {
                // The bit number is copied unconditionally, even when the entity reference is not
                // remapped below.
                DestinationBitNumber = sourceNode.DestinationBitNumber;

                // The entity is remapped only when the clone manager's origin does not match Type
                // and the source has an entity. The entity's owning node is cloned, and the entity
                // with the same DefinitionId is picked from the clone. No match sets BooleanEntity
                // to null. A clone that is not a provider leaves BooleanEntity unchanged.
                if(!cloneManager.Origin.Is(Type) && sourceNode.BooleanEntity != null)
                {
                    var referencedNode = cloneManager.GetClone<IConfigurationNode>(sourceNode.BooleanEntity.ConfigurationNode);
                    if(referencedNode is IBooleanEntityProvider entityProvider)
                    {
                        BooleanEntity = entityProvider.BooleanEntities.FirstOrDefault(e => e.DefinitionId == sourceNode.BooleanEntity.DefinitionId);
                    }
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // A missing entity is an activation error regardless of IsActive.
            this.ValidateProperty(fr => BooleanEntity, ValidationResultLevel.ActivationError, "Error.BooleanEntityMissing", new NotNullValidator<ProfibusBooleanEntityFieldbusRegister, IBooleanEntity>(), results);

            // The active-entity validator runs only when an entity exists, so a null entity yields
            // just the not-null error, which carries the same message key.
            if (BooleanEntity != null)
            {
                this.ValidateProperty(fr => BooleanEntity, ValidationResultLevel.ActivationError, "Error.BooleanEntityMissing", new FieldbusBooleanEntityActiveValidator(), results);
            }
        }
        #endregion
    }
}
