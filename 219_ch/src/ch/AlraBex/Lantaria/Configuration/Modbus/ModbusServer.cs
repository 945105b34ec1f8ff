/*
 * Abstract hardware-device configuration node for a Modbus server that owns a collection of Modbus
 * processing blocks and a one-byte unit id. Every constructor runs Initialize, which creates the
 * empty block collection and attaches connection and disconnection events and a connection state.
 * Channel counts, input channels and sub-devices are all reported as zero or empty. Persistence
 * uses the static PersistanceDefinition built in the static constructor, layered on the
 * HardwareDevice definition. Validation, child listing, entity collection, reference removal and
 * cloning all work over ProcessingBlocks.
 */
namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Resources;
    using ProtoBuf;

    /// <summary>
    /// AsReferenceDefault makes protobuf-net serialize instances of this type as tracked
    /// references, so an object reached twice keeps a single identity after deserialization.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public abstract class ModbusServer : HardwareDevice, IDevice
    {
        /// <summary>
        /// Assigned only in the static constructor and returned by ElementDefinition for every
        /// instance.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusServer> PersistanceDefinition;

        /// <summary>
        /// Each constructor runs the base constructor and then Initialize, so an instance built
        /// this way starts with an empty block collection and its connection events and state.
        /// </summary>
        protected ModbusServer()
        {
            this.Initialize();
        }

        protected ModbusServer(Guid id)
            : base(id)
        {
            this.Initialize();
        }

        protected ModbusServer(IIdProvider idProvider)
            : base(idProvider)
        {
            this.Initialize();
        }

        public override IElementDefinition ElementDefinition => ModbusServer.PersistanceDefinition;

        /// <summary>
        /// All channel and relay counts here and the Total overrides below are fixed at zero and
        /// marked ProtoIgnore, so they are never written by protobuf.
        /// </summary>
        [ProtoIgnore]
        public int NumberOfDynamicInput => 0;

        [ProtoIgnore]
        public int NumberOfPoweredDynamicInput => 0;

        [ProtoIgnore]
        public int NumberOfDcInput => 0;

        [ProtoIgnore]
        public int NumberOfPoweredDcInput => 0;

        [ProtoIgnore]
        public int NumberOfTachoInput => 0;

        [ProtoIgnore]
        public int NumberOfPoweredTachoInput => 0;

        [ProtoIgnore]
        public int NumberOfRelays => 0;

        [ProtoIgnore]
        public int NumberOfDcOutputs => 0;

        [ProtoIgnore]
        public override int TotalNumberOfDynamicInput => 0;

        [ProtoIgnore]
        public override int TotalNumberOfPoweredDynamicInput => 0;

        [ProtoIgnore]
        public override int TotalNumberOfDcInput => 0;

        [ProtoIgnore]
        public override int TotalNumberOfPoweredDcInput => 0;

        [ProtoIgnore]
        public override int TotalNumberOfTachoInput => 0;

        [ProtoIgnore]
        public override int TotalNumberOfPoweredTachoInput => 0;

        [ProtoIgnore]
        public override int TotalNumberOfRelays => 0;

        [ProtoIgnore]
        public override int TotalNumberOfDcOutputs => 0;

        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.ModbusServer;

        /// <summary>
        /// The explicit IDevice implementation reports no slot number.
        /// </summary>
        int? IDevice.SlotNumber => null;

        public override IEnumerable<IDevice> Devices => Enumerable.Empty<IDevice>();

        /// <summary>
        /// The same device type is the one that GetDevices adds and that IsInvolvedInDevice looks
        /// for.
        /// </summary>
        public DeviceType DeviceType => ModbusGlobalProvider.DeviceType;

        /// <summary>
        /// The collection is stored through the base GetValue and SetValue under its property name.
        /// It is persisted both as protobuf field 1 and through PersistanceDefinition.
        /// </summary>
        [ProtoMember(1)]
        public ItemCollection<ModbusProcessingBlock> ProcessingBlocks
        {
            get => this.GetValue<ItemCollection<ModbusProcessingBlock>>(nameof(this.ProcessingBlocks));

            set => this.SetValue(value, nameof(this.ProcessingBlocks));
        }

        /// <summary>
        /// A plain auto-property serialized as protobuf field 2. Its byte type limits it to 0
        /// through 255.
        /// </summary>
        [ProtoMember(2)]
        public byte UnitId { get; set; }

        /// <summary>
        /// Routes through the explicit GetInputChannels, which yields an empty sequence.
        /// </summary>
        IEnumerable<IInputChannel> IDevice.InputChannels => ((IDevice)this).GetInputChannels<IInputChannel>();

        /// <summary>
        /// The property is get-only and has no initializer, so it keeps the default SystemType
        /// value.
        /// </summary>
        [ProtoIgnore]
        public override SystemType SystemIdentifier { get; }

        [ProtoIgnore]
        public CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption();

        /// <summary>
        /// An empty array, meaning this device lists no per-PSU efficiency values.
        /// </summary>
        [ProtoIgnore]
        public override float[] PowerEfficiencyPerPsu { get; } = new float[0];

        [ProtoIgnore]
        public CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption();

        [ProtoIgnore]
        public CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();

        [ProtoIgnore]
        public CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption();

        [ProtoIgnore]
        public CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();

        [ProtoIgnore]
        public CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption();

        [ProtoIgnore]
        public override CurrentConsumption CurrentGenerationPerPsu { get; } = new CurrentConsumption();

        [ProtoIgnore]
        public override CurrentConsumption CurrentDeviceConsumption { get; } = new CurrentConsumption();

        IEnumerable<T> IDevice.GetInputChannels<T>()
        {
            return Enumerable.Empty<T>();
        }

        public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
        {
            // Appends to the caller's list without clearing it. OfType keeps only blocks of the
            // requested type, and a null filter means no further filtering.
            list.AddRange(filter != null ? this.ProcessingBlocks.OfType<TProcessingBlock>().Where(filter) : this.ProcessingBlocks.OfType<TProcessingBlock>());
        }

        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            // Each block adds its own entities to the shared Guid-keyed dictionary.
            foreach (ModbusProcessingBlock modbusProcessingBlock in this.ProcessingBlocks)
            {
                modbusProcessingBlock.GetEntities(entities);
            }
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var modifiedThis = false;

            // A block is removed only when the node is a ModbusProcessingBlock and the collection
            // holds its Id. Other node types fall through untouched to the base handling.
            if (objToRemove is ModbusProcessingBlock processingBlock && this.ProcessingBlocks.Contains(objToRemove.Id))
            {
                this.ProcessingBlocks.Remove(processingBlock);
                modifiedThis = true;
            }

            // The check keeps this server from appearing twice in modifiedObjects when several
            // removals touch it.
            if (modifiedThis && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // The base class always gets its turn, whether or not a block was removed here.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The name is checked for uniqueness against the other ModbusServer instances in the
            // configuration's hardware devices, excluding this one, with an IsActive predicate
            // passed to the validator. A clash is raised at ActivationError level rather than as a
            // warning.
            this.ValidateProperty(s => s.Name, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.ModbusDeviceNameNotUnique, ConfigurationEntityValidationCategory, new UniqueValidator<ModbusServer, string>(s => s.Configuration.HardwareDevices.AsEnumerable().OfType<ModbusServer>().Where(ms => ms != this), s => s.IsActive), results);

            // Only an active server is warned when it has no active processing blocks, because the
            // count must be greater than 0.
            if (this.IsActive)
            {
                this.ValidateProperty(p => p.ProcessingBlocks, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.NumberOfProcessingBlocksNotZero, ConfigurationEntityValidationCategory, new CountValidator<ModbusServer, ModbusProcessingBlock>(ComparisonOperator.Greater, 0, e => e.IsActive), results);
            }

            // Warns when more than 5000 active processing blocks exist. With exactly 5000,
            // LessOrEqual still passes.
            this.ValidateProperty(p => p.ProcessingBlocks, ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.NumberOfProcessingBlockToHigh, ConfigurationEntityValidationCategory, new CountValidator<ModbusServer, ModbusProcessingBlock>(ComparisonOperator.LessOrEqual, 5000, e => e.IsActive), results);

            // SelectMany flattens the entities of all blocks before counting. For example, three
            // blocks of 2000 active entities each give 6000 and trigger the warning.
            this.ValidateProperty(p => p.ProcessingBlocks.SelectMany(pb => pb.Entities), ValidationResultLevel.Warning, ModbusValidationResultMessageProvider.NumberOfDataEntitiesToHigh, ConfigurationEntityValidationCategory, new CountValidator<ModbusServer, ModbusDataEntity>(ComparisonOperator.LessOrEqual, 5000, e => e.IsActive), results);

            this.ValidateProperty(s => s.UnitId, ValidationResultLevel.Warning, ConfigurationEntityValidationCategory, new RangeValidator<ModbusServer, byte>(byte.MinValue, true, byte.MaxValue, true), results);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Only processing blocks are reported as children.
            children.AddRange(this.ProcessingBlocks);
        }

        protected override void GetDevices(List<DeviceType> devices)
        {
            // Adds the Modbus device type once, even when several servers write into the same
            // list.
            if (!devices.Contains(ModbusGlobalProvider.DeviceType))
            {
                devices.Add(ModbusGlobalProvider.DeviceType);
            }
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // The server appears only in the Hardware view.
            return Equals(view, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware);
        }

        public override void GetViews(List<ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> views)
        {
            // Adds the Hardware view only if the list does not already contain it.
            if (!views.Contains(ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware))
            {
                views.Add(ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware);
            }
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true when any passed device type equals the Modbus type. An empty argument
            // list gives false.
            return new List<DeviceType>(devices).Contains(ModbusGlobalProvider.DeviceType);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base fields are copied first. The Modbus-specific values follow only when the source
            // is itself a ModbusServer.
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is ModbusServer rodi)
            {
                this.IsDisabled = rodi.IsDisabled;
                this.UnitId = rodi.UnitId;

                // Each block is obtained from the clone manager rather than taken from the source.
                // The blocks are appended to the collection created empty by Initialize.
                foreach (var pb in rodi.ProcessingBlocks)
                {
                    this.ProcessingBlocks.Add(cloneManager.GetClone<ModbusProcessingBlock>(pb));
                }
            }
        }

        private void Initialize()
        {
            // The collection must exist before anything reads ProcessingBlocks, since the property
            // getter reads the stored value.
            this.ProcessingBlocks = new ItemCollection<ModbusProcessingBlock>();
            this.AddEventEntities();
        }

        private void AddEventEntities()
        {
            // Attaches the connection and disconnection events and the connection state, each
            // bound to this server.
            this.AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceConnection, this, null));
            this.AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceDisconnection, this, null));
            this.AddStateEntity(new LantariaStateEntity(StatesDefinitionProvider.DeviceConnection.Definition, this, null));
        }

        static ModbusServer()
        {
            // Builds the persisted definition from a collection definition with getter, add and
            // remove delegates for ProcessingBlocks and an object definition for UnitId.
            // HardwareDevice.PersistanceDefinition is passed so inherited properties are persisted
            // too.
            const string Root = nameof(ModbusServer);
            PersistanceDefinition = new PersistedElementDefinition<ModbusServer>(Root, new IPropertyDefinition<ModbusServer>[] { new CollectionDefinition<ModbusServer, ModbusProcessingBlock>(nameof(ProcessingBlocks), m => m.ProcessingBlocks, (m, v) => m.ProcessingBlocks.Add(v), (m, v) => m.ProcessingBlocks.Remove(v), true), new ObjectDefinition<ModbusServer, byte>(nameof(UnitId), modbusServer => modbusServer.UnitId, (modbusServer, unitId) => modbusServer.UnitId = unitId, true) }, HardwareDevice.PersistanceDefinition, null);
        }

        /// <summary>
        /// The explicit IDevice members forward to the HardwareDevice implementations.
        /// </summary>
        IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>()
        {
            return base.GetProcessingBlocks<TProcessingBlock>();
        }

        IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter)
        {
            return base.GetProcessingBlocks<TProcessingBlock>(filter);
        }
        Dictionary<Guid, TEntity> IDevice.GetEntities<TEntity>()
        {
            return base.GetEntities<TEntity>();
        }

        /// <summary>
        /// Redeclaring ToString as abstract forces each concrete server type to supply its own
        /// text.
        /// </summary>
        public abstract override string ToString();
    }
}
