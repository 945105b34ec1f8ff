/*
 * Defines configuration state entities addressed over Modbus: an abstract base that holds a memory
 * space and register address, and a boolean variant that adds a bit index. Each class builds its
 * persistence definition in a static constructor and chains it to its parent's definition, so the
 * boolean definition extends the base one, which extends LantariaStateEntity's. The entities
 * belong only to the hardware view. In that view their parent is the owning Modbus states group,
 * read from the value store, and the Modbus device is taken from that group. Cloning runs through
 * the protected CopyFrom chain, where each level copies its own values after calling the base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    /// <summary>
    /// Boolean state taken from a single bit of a Modbus location; BitIndex selects which bit.
    /// </summary>
    public class ModbusBooleanStateEntity : ModbusStateEntity
    {
        public static readonly PersistedElementDefinition<ModbusBooleanStateEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.ModbusBooleanStateEntity;

        /// <summary>
        /// Kept in the node's value store under the same name that the persistence definition below
        /// registers, so saved and loaded values line up.
        /// </summary>
        public byte BitIndex
        {
            get => GetValue<byte>(nameof(BitIndex));
            set => SetValue(value, nameof(BitIndex));
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Every boolean Modbus state shares the common boolean state definition, and the base
        /// DefinitionId returns its Id.
        /// </summary>
        public override ILantariaStateDefinition Definition => StatesDefinitionProvider.BooleanStateValues.Definition;

        public ModbusBooleanStateEntity()
        {
        }

        /// <summary>
        /// Used only by the persistence factory in the static constructor, so loaded entities take
        /// their stored id instead of a new one.
        /// </summary>
        private ModbusBooleanStateEntity(Guid id)
            : base(id)
        {
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // The base call has already copied MemorySpace and Address. BitIndex is copied only
            // when the source is also a boolean Modbus state, so copying from another kind leaves
            // the current bit index as it was.
            if (sourceNode is ModbusBooleanStateEntity modbusBooleanState)
            {
                BitIndex = modbusBooleanState.BitIndex;
            }
        }

        /// <summary>
        /// Reading ModbusStateEntity.PersistanceDefinition here forces the base static constructor
        /// to run first, so the parent definition exists before it is passed in.
        /// </summary>
        static ModbusBooleanStateEntity()
        {
            var description = "ModbusBooleanStateEntity";
            IPropertyDefinition<ModbusBooleanStateEntity>[] properties = new IPropertyDefinition<ModbusBooleanStateEntity>[]
                                                                         {
                                                                             new ObjectDefinition<ModbusBooleanStateEntity, byte>("BitIndex", x => x.BitIndex,
                                                                                                                                  (x, v) => x.BitIndex = v, true)
                                                                         };

            PersistanceDefinition = new PersistedElementDefinition<ModbusBooleanStateEntity>(description, properties, id => new ModbusBooleanStateEntity(id),
                                                                                             ModbusStateEntity.PersistanceDefinition);
        }
    }

    /// <summary>
    /// Base for Modbus-backed states; subclasses supply Definition and the concrete persistence
    /// factory.
    /// </summary>
    public abstract class ModbusStateEntity : LantariaStateEntity
    {
        public static readonly PersistedElementDefinition<ModbusStateEntity> PersistanceDefinition;

        /// <summary>
        /// A single empty collection is shared by each instance, so these states report no source
        /// entities.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities { get; } = [];

        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.ModbusStateEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public ModbusMemorySpace MemorySpace
        {
            get => GetValue<ModbusMemorySpace>(nameof(MemorySpace));
            set => SetValue(value, nameof(MemorySpace));
        }

        public ushort Address
        {
            get => GetValue<ushort>(nameof(Address));
            set => SetValue(value, nameof(Address));
        }

        /// <summary>
        /// Looked up in the value store rather than cast from Parent. The attribute marks it as
        /// dependent on Parent, and ModbusDevice in turn depends on it.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public ModbusStatesGroup ModbusStatesGroup => GetValue<ModbusStatesGroup>(nameof(ModbusStatesGroup));

        [DependsOnProperty(nameof(ModbusStatesGroup))]
        public ModbusDevice ModbusDevice => ModbusStatesGroup?.Device;

        public override bool CanTriggerDataLogging => true;

        public override Guid DefinitionId => Definition.Id;

        protected ModbusStateEntity()
        {
        }

        protected ModbusStateEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Adds Hardware at most once and leaves any views already in the list untouched.
        /// </summary>
        public override void GetViews(List<ConfigurationView> views)
        {
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        /// <summary>
        /// Returns true only when the Modbus device type is among the given devices; an empty
        /// argument list gives false.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            List<DeviceType> currentDeviceTypes = new List<DeviceType>(devices);

            var isModbusMaster = currentDeviceTypes.Contains(ModbusGlobalProvider.DeviceType);

            return isModbusMaster;
        }

        /// <summary>
        /// Only the hardware view uses the states group as parent; every other view defers to the
        /// base hierarchy.
        /// </summary>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            if (!view.Equals(ConfigurationView.Hardware))
            {
                return base.GetParent(view);
            }
            return ModbusStatesGroup;
        }

        /// <summary>
        /// Extends the inherited rules with an activation-error check: this entity's name must be
        /// unique among the names of the state entities in its group. The message is formatted with
        /// the name, and the group is passed as the last selector.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRuleSet = base.GetValidationRules();

            var rules = new List<IValidationRule>
                        {
                            new EnumerableComparisonValidationRule<ModbusStateEntity>(ValidationResultLevel.ActivationError,
                                                                                      se => new[]
                                                                                            {
                                                                                                se.Name
                                                                                            },
                                                                                      se => se.ModbusStatesGroup.GetStateEntities()
                                                                                              .Select(stateEntity => stateEntity.Name),
                                                                                      EnumerableComparisonType.IsUnique,
                                                                                      se => string.Format(Lantaria.Localization.Packages.OpcUa.OpcUa.StateNameMustBeUniqueValidation, se.Name),
                                                                                      null,
                                                                                      se => se.ModbusStatesGroup)
                        };

            return new ValidationRuleSet(GetType(), rules, baseRuleSet);
        }

        /// <inheritdoc />
        public void CopyFrom(ConfigurationNode sourceNode, bool keepId)
        {
            var id = Id;
            // A fresh clone manager built from the source's type is created for each call.
            CopyFrom(sourceNode, new ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager(sourceNode.Type));
            if (keepId)
            {
                Id = id;
            }
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // Matches the single view added by GetViews.
            return Equals(view, ConfigurationView.Hardware);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is ModbusStateEntity source)
            {
                MemorySpace = source.MemorySpace;
                Address = source.Address;
            }
        }

        /// <summary>
        /// The states group is appended after the inherited parents, so it comes last in the list.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            parents.Add(ModbusStatesGroup);
        }

        static ModbusStateEntity()
        {
            var description = "ModbusStateEntity";
            IPropertyDefinition<ModbusStateEntity>[] properties = new IPropertyDefinition<ModbusStateEntity>[]
                                                                  {
                                                                      new ObjectDefinition<ModbusStateEntity, ModbusMemorySpace>("MemorySpace", x => x.MemorySpace,
                                                                                                                                 (x, v) => x.MemorySpace = v, true),
                                                                      new ObjectDefinition<ModbusStateEntity, ushort>("Address", x => x.Address, (x, v) => x.Address = v, true)
                                                                  };

            // This overload takes no factory because the class is abstract; concrete subclasses
            // such as the boolean state supply one that calls their id constructor.
            PersistanceDefinition = new PersistedElementDefinition<ModbusStateEntity>(description, properties, LantariaStateEntity.PersistanceDefinition);
        }
    }
}
