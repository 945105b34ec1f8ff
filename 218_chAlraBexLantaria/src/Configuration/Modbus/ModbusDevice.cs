/*
 * Models a Modbus hardware device in the configuration tree. It holds a mode, a unit id and two
 * slot collections, one of processing blocks and one of state groups. The static constructor
 * builds the persistence definition for these four properties and two shared slot descriptors.
 * Initialize creates the collections with those descriptors, and HandleAfterNewValueSet reattaches
 * a descriptor whenever a collection is replaced. Values are stored by name through
 * GetValue/SetValue, so the names in the persistence definition, the accessors and that switch
 * must agree. The device reports zero I/O counts and no input channels, and it appears only in the
 * hardware view.
 */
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
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public abstract class ModbusDevice : HardwareDevice, IDevice, ISystemWithProcessingSlotCollection, ISystem, IConfigurationNodeWithSlots, ISlotCollectionsOwner
    {
        // Constants and Static fields

        public static readonly PersistedElementDefinition<ModbusDevice> PersistanceDefinition;
        /// <summary>
        /// Shared by every instance's processing block collection; Initialize and
        /// HandleAfterNewValueSet both assign it, so all devices name their slots the same way.
        /// </summary>
        private static readonly UnlimitedSlotCollectionDescriptor _processingBlocksDescriptor;
        private static readonly UnlimitedSlotCollectionDescriptor _stateGroupsDescriptor;


        // Constructors and Destructors
        static ModbusDevice()
        {
            string persistedElementName = "ModbusDevice";
            // The names given here are the keys that the Mode, ProcessingBlocks, StatesGroups and
            // UnitId accessors pass to GetValue/SetValue; renaming one side alone would break
            // loading or saving of that value.
            IPropertyDefinition<ModbusDevice>[] propertyDefinitions =
            {
                new ObjectDefinition<ModbusDevice, ModbusDeviceMode>("Mode", s => s.Mode, (s, v) => s.Mode = v, true),
                new ObjectDefinition<ModbusDevice, SlotCollection<ModbusProcessingBlock>>("ProcessingBlocks", n => n.ProcessingBlocks, (n, v) => n.ProcessingBlocks = v, true),
                new ObjectDefinition<ModbusDevice, SlotCollection<ModbusStatesGroup>>("StatesGroups", n => n.StatesGroups, (n, v) => n.StatesGroups = v, true),
                new ObjectDefinition<ModbusDevice, byte>("UnitId", modbusServer => modbusServer.UnitId, (modbusServer, unitId) => modbusServer.UnitId = unitId, true)
            };

            // Receives the hardware device definition as its base, so the inherited hardware
            // properties are described alongside the four listed here.
            PersistanceDefinition = new PersistedElementDefinition<ModbusDevice>(persistedElementName, propertyDefinitions, HardwareDevice.PersistanceDefinition);

            // The short name lambda turns the zero-based slot index into a one-based number: index
            // 0 is formatted with 1, index 2 with 3.
            _processingBlocksDescriptor = new UnlimitedSlotCollectionDescriptor(
                new SlotDescriptor(
                    ModbusConfigurationNodeTypeProvider.ModbusProcessingBlock,
                    i => string.Format(ch.AlraBex.Lantaria.Localization.Packages.Modbus.Modbus.ProcessingBlockSlotShortName, i + 1),
                    null,
                    null,
                    true),
                ch.AlraBex.Lantaria.Localization.Packages.Modbus.Modbus.ProcessingBlocks);

            _stateGroupsDescriptor = new UnlimitedSlotCollectionDescriptor(
                new SlotDescriptor(
                    ModbusConfigurationNodeTypeProvider.ModbusStatesGroup,
                    i => string.Format(ch.AlraBex.Lantaria.Localization.Packages.Modbus.Modbus.StateGroupSlotShortName, i + 1),
                    null,
                    null,
                    true),
                ch.AlraBex.Lantaria.Localization.Packages.Modbus.Modbus.StateGroups);
        }

        // Properties and Indexers
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// A Modbus device has no local I/O, so these counts stay 0 and the consumption values are
        /// fresh, unmodified CurrentConsumption objects.
        /// </summary>
        public CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption();
        public override float[] PowerEfficiencyPerPsu { get; } = Array.Empty<float>();
        public int NumberOfDynamicInput { get; } = 0;
        public int NumberOfPoweredDynamicInput { get; } = 0;
        public int NumberOfDcInput { get; } = 0;
        public int NumberOfPoweredDcInput { get; } = 0;
        public int NumberOfTachoInput { get; } = 0;
        public int NumberOfPoweredTachoInput { get; } = 0;
        public int NumberOfRelays { get; } = 0;
        public int NumberOfDcOutputs { get; } = 0;

        public CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption();
        public CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();
        public CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption();
        public CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();
        public CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption();

        public override CurrentConsumption CurrentGenerationPerPsu { get; } = new CurrentConsumption();
        public override CurrentConsumption CurrentDeviceConsumption { get; } = new CurrentConsumption();
        /// <summary>
        /// These overrides have no initializer and no setter call anywhere in this class, so they
        /// always read 0.
        /// </summary>
        public override int TotalNumberOfDynamicInput { get; }
        public override int TotalNumberOfPoweredDynamicInput { get; }
        public override int TotalNumberOfDcInput { get; }
        public override int TotalNumberOfPoweredDcInput { get; }
        public override int TotalNumberOfTachoInput { get; }
        public override int TotalNumberOfPoweredTachoInput { get; }
        public override int TotalNumberOfRelays { get; }
        public override int TotalNumberOfDcOutputs { get; }

        /// <summary>
        /// Returns no slot number for this device.
        /// </summary>
        int? IDevice.SlotNumber => null;

        public override IEnumerable<IDevice> Devices => Enumerable.Empty<IDevice>();

        public DeviceType DeviceType => ModbusGlobalProvider.DeviceType;
        /// <summary>
        /// Routes through the explicit GetInputChannels below, which yields an empty sequence, so
        /// this is always empty.
        /// </summary>
        IEnumerable<IInputChannel> IDevice.InputChannels => ((IDevice)this).GetInputChannels<IInputChannel>();

        /// <summary>
        /// Backed by the property bag under "Mode"; setting it runs HandleAfterNewValueSet, which
        /// does nothing extra for this name.
        /// </summary>
        public ModbusDeviceMode Mode
        {
            get => GetValue<ModbusDeviceMode>("Mode");
            set => SetValue(value, "Mode");
        }

        public byte UnitId
        {
            get => GetValue<byte>("UnitId");
            set => SetValue(value, "UnitId");
        }

        /// <summary>
        /// Exposes the typed processing block collection through the non-generic interface.
        /// </summary>
        ISlotCollection ISystemWithProcessingSlotCollection.ProcessingBlocks => ProcessingBlocks;

        /// <summary>
        /// Assigning a new collection goes through SetValue, and HandleAfterNewValueSet then gives
        /// it the shared descriptor.
        /// </summary>
        public SlotCollection<ModbusProcessingBlock> ProcessingBlocks
        {
            get => GetValue<SlotCollection<ModbusProcessingBlock>>("ProcessingBlocks");
            set => SetValue(value, "ProcessingBlocks");
        }

        public SlotCollection<ModbusStatesGroup> StatesGroups
        {
            get => GetValue<SlotCollection<ModbusStatesGroup>>("StatesGroups");
            set => SetValue(value, "StatesGroups");
        }

        /// <summary>
        /// A new array is built on every call, with processing blocks first and state groups
        /// second.
        /// </summary>
        public IReadOnlyList<ISlotCollection> SlotCollections => new ISlotCollection[] { ProcessingBlocks, StatesGroups };

        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.ModbusDevice;
        /// <summary>
        /// The parameterless constructor keeps this identifier, while the Guid constructor replaces
        /// it with a different one.
        /// </summary>
        public override SystemType SystemIdentifier { get; } = new(new Guid("422227cf-47a8-4a64-8197-f7b43e91abbd"));

        // Constructor
        protected ModbusDevice()
        {
            // Initialize must run first so the collections exist and the event entities are added;
            // only this constructor also adds the connection state entity.
            this.Initialize();
            this.CreateStateEntities();
        }

        protected ModbusDevice(Guid id)
            : base(id)
        {
            // Get-only auto properties may be reassigned in a constructor. These values match the
            // initializers, except SystemIdentifier.
            this.DeviceCurrentConsumption = new CurrentConsumption();
            this.PowerEfficiencyPerPsu = Array.Empty<float>();
            this.ConsumptionPerDynamicInput = new CurrentConsumption();
            this.ConsumptionPerDcInput = new CurrentConsumption();
            this.ConsumptionPerTacho = new CurrentConsumption();
            this.ConsumptionPerRelay = new CurrentConsumption();
            this.ConsumptionPerDcOutput = new CurrentConsumption();
            this.CurrentGenerationPerPsu = new CurrentConsumption();
            this.CurrentDeviceConsumption = new CurrentConsumption();
            this.SystemIdentifier = new SystemType(new Guid("5b3ba676-bf27-45ec-b882-92ff5f9a45fd"));
            Initialize();
        }

        public abstract override string ToString();

        public override void GetViews(List<ConfigurationView> views)
        {
            // The check keeps the hardware view from appearing twice when several nodes contribute
            // to the same list.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        IEnumerable<T> IDevice.GetInputChannels<T>()
        {
            return Enumerable.Empty<T>();
        }

        public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
        {
            // With a null filter, every active block of the requested type is added; otherwise
            // only those the filter accepts are added.
            list.AddRange(filter != null
                ? ProcessingBlocks.ActiveElements.OfType<TProcessingBlock>().Where(filter)
                : ProcessingBlocks.ActiveElements.OfType<TProcessingBlock>());
        }

        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            // Only active processing blocks contribute entities; state groups are not walked here.
            foreach (var block in this.ProcessingBlocks.ActiveElements)
            {
                block.GetEntities(entities);
            }
        }

        /// <summary>
        /// Removes the node from whichever collection holds it among the active elements, matched
        /// by Id. It records this device once in modifiedObjects and always lets the base class
        /// continue.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool isReferenceRemoved = false;

            ModbusProcessingBlock? processingBlockToRemove = objToRemove as ModbusProcessingBlock;
            // The Id check means a block that is not active in this device is left alone and does
            // not mark the device as modified.
            if (processingBlockToRemove != null && this.ProcessingBlocks.ActiveElements.Any(pb => pb.Id.Equals(processingBlockToRemove.Id)))
            {
                this.ProcessingBlocks.Remove(processingBlockToRemove);
                isReferenceRemoved = true;
            }

            ModbusStatesGroup statesGroupToRemove = objToRemove as ModbusStatesGroup;
            if (statesGroupToRemove != null && this.StatesGroups.ActiveElements.Any(pb => pb.Id.Equals(statesGroupToRemove.Id)))
            {
                this.StatesGroups.Remove(statesGroupToRemove);
                isReferenceRemoved = true;
            }

            // The Contains guard keeps the device from being listed twice when several removals
            // share one modifiedObjects list.
            if (isReferenceRemoved && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Places the element straight into the given slot without checking its type or which
        /// collection owns the slot.
        /// </summary>
        public void AddSlotElement(ISlot slot, IConfigurationNodeSlotElement slotElement)
        {
            slot.Object = slotElement;
        }

        public void RemoveSlotElement(IConfigurationNodeSlotElement slotElement)
        {
            // The element type decides the collection: blocks go to ProcessingBlocks, groups to
            // StatesGroups, and any other type throws NotSupportedException.
            switch (slotElement)
            {
                case ModbusProcessingBlock processingBlock:
                    this.ProcessingBlocks.Remove(processingBlock);
                    break;

                case ModbusStatesGroup statesGroup:
                    this.StatesGroups.Remove(statesGroup);
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The name must be unique among the other Modbus devices in the configuration,
            // counting only active ones, and a clash is an activation error.
            this.ValidateProperty(s => s.Name,
                ValidationResultLevel.ActivationError,
                ModbusValidationResultMessageProvider.ModbusDeviceNameNotUnique,
                "Name",
                new UniqueValidator<ModbusDevice, string>(
                    s => s.Configuration.HardwareDevices.OfType<ModbusDevice>().Where(ms => ms != this),
                    s => s.IsActive),
                results);

            // Collects the entities of active blocks and the state entities of active groups.
            // Union drops duplicates, so an entity reachable both ways counts once.
            Func<ModbusDevice, IEnumerable<ILantariaEntity>> function = p => p.ProcessingBlocks.ActiveElements.SelectMany(pb => pb.Entities)
                .Union(p.StatesGroups.ActiveElements.SelectMany(g => g.StateEntities).Cast<ILantariaEntity>());
            // Warns when the active entities exceed the licensed client tag count, e.g. 5 active
            // tags against a limit of 4. If the license value cannot be read, the limit is 0, so
            // any active entity warns.
            this.ValidateProperty(function,
                ValidationResultLevel.Warning,
                ModbusValidationResultMessageProvider.TooManyClientTagsComparingToLicense,
                "ClientTags",
                new CountValidator<ModbusDevice, ILantariaEntity>(
                    ComparisonOperator.LessOrEqual,
                    LicenseManager.TryGetInformation(ModbusProductInfoParser.Instance, ModbusLicenseInformation.NumberOfClientTags, out int num) ? num : 0,
                    e => e.IsActive),
                results);

            // Both bounds are inclusive, 0 to 255, which covers every value a byte can hold.
            this.ValidateProperty(
                s => s.UnitId, ValidationResultLevel.Warning,
                nameof(UnitId),
                new RangeValidator<ModbusDevice, byte>(0, true, 255, true),
                results);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Base children come first, then everything the two collections enumerate, with
            // processing blocks ahead of state groups.
            base.GetChildren(children);

            children.AddRange(ProcessingBlocks);
            children.AddRange(StatesGroups);
        }

        protected override void GetDevices(List<DeviceType> devices)
        {
            // Adds the Modbus device type at most once, even when the same list is shared across
            // devices.
            if (!devices.Contains(ModbusGlobalProvider.DeviceType))
            {
                devices.Add(ModbusGlobalProvider.DeviceType);
            }
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // Hardware is the only view that contains this device.
            return Equals(view, ConfigurationView.Hardware);
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True when any of the passed types is the Modbus device type; an empty argument list
            // gives false.
            return new List<DeviceType>(devices).Contains(ModbusGlobalProvider.DeviceType);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base properties are copied first. The collections of this node are then extended,
            // not replaced, with clones of every slot's object from the source, active or not.
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is ModbusDevice ms)
            {
                this.IsDisabled = ms.IsDisabled;
                this.UnitId = ms.UnitId;
                this.Mode = ms.Mode;
                foreach (Slot<ModbusProcessingBlock> processingBlock in ms.ProcessingBlocks)
                {
                    // Each clone comes from cloneManager, so a block that is referenced elsewhere
                    // in the same clone run can map to one shared copy.
                    this.ProcessingBlocks.Add(cloneManager.GetClone(processingBlock.Object));
                }

                foreach (Slot<ModbusStatesGroup> statesGroup in ms.StatesGroups)
                {
                    this.StatesGroups.Add(cloneManager.GetClone(statesGroup.Object));
                }
            }
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base handler runs first. When a whole collection is replaced, for example by
            // loading or by Initialize, it gets the shared descriptor back so its slot names and
            // limits stay consistent.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            switch (propertyName)
            {
                case nameof(this.ProcessingBlocks):
                    this.ProcessingBlocks.Descriptor = _processingBlocksDescriptor;
                    break;

                case nameof(this.StatesGroups):
                    this.StatesGroups.Descriptor = _stateGroupsDescriptor;
                    break;
            }
        }

        private void Initialize()
        {
            // These assignments go through SetValue, so HandleAfterNewValueSet runs and sets the
            // descriptor a second time, to the same value.
            this.ProcessingBlocks = new SlotCollection<ModbusProcessingBlock>(_processingBlocksDescriptor);
            this.StatesGroups = new SlotCollection<ModbusStatesGroup>(_stateGroupsDescriptor);

            // Event entities are added on every construction path, because both constructors call
            // Initialize.
            this.AddEventEntities();
        }

        private void AddEventEntities()
        {
            // Registers connection and disconnection events, each one generated by the system for
            // this device.
            this.AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceConnection, this));
            this.AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.DeviceDisconnection, this));
        }

        private void CreateStateEntities()
        {
            // Called only from the parameterless constructor, so a device built with an explicit
            // Guid gets no connection state entity here.
            this.StateEntities.Add(new LantariaGenericStateEntity(StatesDefinitionProvider.DeviceConnection.Definition));
        }

        /// <summary>
        /// The IDevice members forward to the base class helpers, which are expected to go through
        /// the list-filling overrides above.
        /// </summary>
        IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>() => base.GetProcessingBlocks<TProcessingBlock>();

        IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter) => base.GetProcessingBlocks(filter);

        Dictionary<Guid, TEntity> IDevice.GetEntities<TEntity>() => base.GetEntities<TEntity>();
    }
}
