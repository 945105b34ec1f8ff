/*
 * Models a Profinet Ethernet port of an XMSI device as a configuration node that owns slots, a set
 * of default unit preferences and a default phase rectifier. The persistence definition stores
 * these three members on top of the base port's data and rebuilds ports through the Guid
 * constructor, which prepares empty collections for the loader to fill. When the node gets a
 * module, HandleParentChainChanged adds a system-defined input slot if the port has no slots yet.
 * Validation, run only while the module is enabled, checks the output slot count, the total slot
 * length, the sign-of-life register count and duplicated item mappings across all slots'
 * registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class DmsXmsiProfinetPort : DmsXmsiPort
    {
        /// <summary>
        /// Upper bound on enabled output slots checked in ValidateNode: with 15 such slots the port
        /// passes, while a sixteenth raises an activation error.
        /// </summary>
        private const int MAX_OUTPUT_SLOT_COUNT = 15;

        #region PersistanceDefinition
        /// <summary>
        /// The collection definitions add and remove through the live HashSet and ItemCollection,
        /// so both must exist before loading, which the Guid constructor ensures; the base
        /// definition is chained so inherited port members are persisted as well.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiProfinetPort> PersistanceDefinition = new PersistedElementDefinition<DmsXmsiProfinetPort>(
            "DmsXmsiProfinetPort",
                new IPropertyDefinition<DmsXmsiProfinetPort>[]
                {
                    new ObjectDefinition<DmsXmsiProfinetPort, Rectifier>("DefaultPhaseRectifier", port => port.DefaultPhaseRectifier, (profinetPort, defaultPhaseRectifier) => profinetPort.DefaultPhaseRectifier = defaultPhaseRectifier, true),
                    new CollectionDefinition<DmsXmsiProfinetPort, UnitPreference>("DefaultUnits", n => n.DefaultUnits, (n, v) => n.DefaultUnits.Add(v), (n, v) => n.DefaultUnits.Remove(v), true),
                    new CollectionDefinition<DmsXmsiProfinetPort, DmsXmsiProfinetSlot>("Slots", n => n.Slots, (n, v) => n.Slots.Add(v), (n, v) => n.Slots.Remove(v), true)                
                },
                id => new DmsXmsiProfinetPort(id),
                DmsXmsiPort.PersistanceDefinition);
        #endregion PersistanceDefinition

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXmsiProfinetPort;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override XmsiPortType PortType => XmsiPortType.Ethernet;

        public override string PortProtocol => Properties.Resources.XmsiPortProtocol_Profinet;

        /// <summary>
        /// Equality of entries is decided by DefaultUnitPreferenceComparer, so a second preference
        /// it judges equal is not added; the whole set is replaced in CopyFrom and
        /// InitializeDefaultUnits.
        /// </summary>
        public HashSet<UnitPreference> DefaultUnits { get; private set; }

        public Rectifier DefaultPhaseRectifier { get; set; }

        /// <summary>
        /// Stored through the base node's GetValue/SetValue rather than a backing field.
        /// </summary>
        public ItemCollection<DmsXmsiProfinetSlot> Slots { get => GetValue<ItemCollection<DmsXmsiProfinetSlot>>(); set => SetValue(value); }

        /// <summary> Default constructor. </summary>
        public DmsXmsiProfinetPort() : base()
        {
            DefaultPhaseRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
            Slots = new ItemCollection<DmsXmsiProfinetSlot>();

            // DefaultUnits is still null at this point, so InitializeDefaultUnits always fills it
            // from the current settings for a new port.
            InitializeDefaultUnits();

            CreateStateEntities();
        }

        /// <summary> Constructor to initialize a profinet port (for persistance purpose only). </summary>
        /// <param name="id"> The identifier. </param>
        public DmsXmsiProfinetPort(Guid id) : base(id)
        {
            Slots = new ItemCollection<DmsXmsiProfinetSlot>();
            // InitializeDefaultUnits and CreateStateEntities are not called here, so a loaded port
            // gets its units only from the stored data and gets no link-status state entity.
            DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
        }

        /// <summary> Handles changes made to the 'Parent' or 'Module' property of the node. </summary>
        public override void HandleParentChainChanged()
        {
            base.HandleParentChainChanged();
            // Runs after the base update so the system slot is only created once a Module is set;
            // a port that already has slots is left unchanged.
            InitializeSystemSlot();
        }

        /// <summary> Gets the children. </summary>
        /// <param name="children"> List of children. </param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            // Slots are listed after the base children, so traversal over children reaches every
            // slot and its registers.
            children.AddRange(Slots);
        }

        /// <summary> Copies the data of the specified node into this node. </summary>
        /// <param name="sourceNode"> The source node. </param>
        /// <param name="cloneManager"> The clone manager. </param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            DmsXmsiProfinetPort xmsiSource = sourceNode as DmsXmsiProfinetPort;

            if (xmsiSource != null)
            {
                IsDisabled = xmsiSource.IsDisabled;

                // A fresh set with the same comparer is built instead of sharing the source's set,
                // though the UnitPreference objects themselves are added as they are.
                DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
                foreach (var unit in xmsiSource.DefaultUnits)
                {
                    DefaultUnits.Add(unit);
                }

                DefaultPhaseRectifier = xmsiSource.DefaultPhaseRectifier;

                foreach (var slotSource in xmsiSource.Slots)
                {
                    // The slot instance is obtained from the clone manager, and its registers are
                    // then handled separately below.
                    var slot = cloneManager.GetClone<DmsXmsiProfinetSlot>(slotSource);
                    Slots.Add(slot);
                    
                    // When the clone's origin is a Profinet port node, register copying is skipped
                    // for every slot; otherwise each source register is cloned and added to the
                    // cloned slot.
                    if (cloneManager.Origin.Is(DmsConfigurationNodeTypeProvider.DmsXmsiProfinetPort)) continue;

                    foreach (var registerSource in slotSource.Registers)
                    {
                        slot.Registers.Add((ProfinetFieldbusRegister)registerSource.Clone(cloneManager));
                    }
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Nothing in this block is checked while the owning module is disabled.
            if (!Module.IsDisabled)
            {
                // Only enabled output slots are counted, so disabled output slots never count
                // toward the limit of 15.
                this.ValidateProperty(port => port.Slots.Where(s => !s.IsDisabled && s.SlotType == XmsiProfinetSlotType.Output), ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.MaximumProfinetActiveOutputSlotsCount, nameof(Slots),
                    new CountValidator<DmsXmsiProfinetPort, DmsXmsiProfinetSlot>(ComparisonOperator.LessOrEqual, MAX_OUTPUT_SLOT_COUNT), results);

                this.ValidateProperty(x => x.Slots.Where(s => !s.IsDisabled), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.ProfinetSlotsTotalLength, nameof(Slots), new ProfinetConcatenatedSlotLengthValidator(), results);

                // Collects registers from every slot, disabled ones included; the sign-of-life
                // check filters disabled slots through its predicate, while the duplication check
                // below does not.
                List<FieldbusRegister> allSlotsRegisters = Slots.SelectMany(s => s.Registers).ToList<FieldbusRegister>();

                this.ValidateProperty(_ => allSlotsRegisters.OfType<ProfinetSignOfLifeFieldbusRegister>(),
                    ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusSignOfLifeCount, nameof(Slots),
                    new CountValidator<DmsXmsiProfinetPort, ProfinetSignOfLifeFieldbusRegister>(ComparisonOperator.LessOrEqual, 1, reg => !reg.Slot.IsDisabled), results);

                // Registers are grouped by the configuration item they map, and each group is
                // checked separately by FieldbusMaxMappingDuplicationValidator.
                foreach (var itemGrouping in allSlotsRegisters.GroupBy(r => r.ConfigurationItem))
                {
                    this.ValidateProperty(_ => itemGrouping, ValidationResultLevel.ActivationError, nameof(Slots), new FieldbusMaxMappingDuplicationValidator(), results);
                }
            }
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // False when there are no slots; otherwise true as soon as one slot reports the
            // component.
            return Slots.Any(s => s.IsUsedOnRealTimeNetwork(scalarComponent));
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            return Slots.Any(s => s.IsUsedOnRealTimeNetwork(alarm));
        }

        private void CreateStateEntities()
        {
            // Adds the fieldbus port link-status entity; only the default constructor calls this.
            StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.FieldbusPortLinkStatus.Definition));
        }

        /// <summary> Initializes Default Units. </summary>
        private void InitializeDefaultUnits()
        {
            // Settings are only read when the set is missing or empty, so existing units are kept.
            if (DefaultUnits == null || DefaultUnits.Count == 0)
            {
                // Initialize with settings.
                DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());

                // One preference per physical quantity of the selected preferences set, each using
                // that quantity's default unit.
                foreach (PhysicalQuantityPreferences physicalQuantityPreferences in LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.SelectedPreferencesSet.Preferences)
                {
                    DefaultUnits.Add(new UnitPreference { PhysicalQuantity = physicalQuantityPreferences.Quantity, Unit = physicalQuantityPreferences.Quantity.DefaultUnit });
                }
            }
        }

        private void InitializeSystemSlot()
        {
            // Without a module nothing is created, and any existing slot, user-defined or not,
            // prevents a second system slot.
            if (Module == null || Slots.Any()) return;

            // Slot 1 is a 4-byte input slot in byte format, matching the four system registers
            // below at destination addresses 0 to 3.
            var slot = new DmsXmsiProfinetSlot
            {
                IsSystemDefined = true,
                SlotNumber = 1,
                SlotType = XmsiProfinetSlotType.Input,
                SlotFormat = XmsiProfinetSlotFormat.Byte,
                SlotLength = 4
            };

            Slots.Add(slot);

            // Each system register occupies bit 0 of its own byte, big-endian, starting here with
            // byte 0.
            var register = new ProfinetSystemInputFieldbusRegister(Properties.Resources.XmsiProfinetInputRegister_TripMultiply)
            {
                DestinationAddress = 0,
                DestinationBitNumber = 0,
                ByteOrder = ByteOrder.BigEndian
            };
            slot.Registers.Add(register);

            register = new ProfinetSystemInputFieldbusRegister(Properties.Resources.XmsiProfinetInputRegister_AlarmBypass)
            {
                DestinationAddress = 1,
                DestinationBitNumber = 0,
                ByteOrder = ByteOrder.BigEndian
            };
            slot.Registers.Add(register);

            register = new ProfinetSystemInputFieldbusRegister(Properties.Resources.XmsiProfinetInputRegister_AlarmReset)
            {
                DestinationAddress = 2,
                DestinationBitNumber = 0,
                ByteOrder = ByteOrder.BigEndian
            };
            slot.Registers.Add(register);

            register = new ProfinetSystemInputFieldbusRegister(Properties.Resources.XmsiProfinetInputRegister_MultiPurpose)
            {
                DestinationAddress = 3,
                DestinationBitNumber = 0,
                ByteOrder = ByteOrder.BigEndian
            };
            slot.Registers.Add(register);
        }
    }
}
