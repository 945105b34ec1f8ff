/*
 * A configuration node for one Profibus slot of an XMSI port. It holds the slot's fieldbus
 * registers, its geometry (number, length, format, type) and a destination address, and describes
 * them for persistence. While IsProfiSafe is true, the SlotLength and SlotFormat getters ignore
 * the stored values and report 12 and Byte, so ByteSize, validation, copying and saving all see
 * that fixed geometry. Validation first runs uniqueness and range checks against the sibling slots
 * of the parent port, then checks adjacent registers for overlapping addresses and duplicated
 * bits. The ConfigurationNode overrides connect the node to its port and registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Properties = ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Implementation of the communication interface profibus slot.
    /// </summary>
    public class DmsXmsiProfibusSlot : ConfigurationNode, IProfibusSlot
    {
        #region Constants

        /// <summary>
        /// Length reported by SlotLength while the slot is ProfiSafe; with the fixed Byte format
        /// this gives a ByteSize of 12.
        /// </summary>
        private const int PROFISAFE_SLOT_LENGTH = 12;
        private const XmsiProfibusSlotFormat PROFISAFE_SLOT_FORMAT = XmsiProfibusSlotFormat.Byte;

        #endregion

        #region Private attributes

        /// <summary>
        /// The backing fields keep their values while ProfiSafe masks them, so clearing IsProfiSafe
        /// brings back the earlier length and format.
        /// </summary>
        private int _slotLength;
        private XmsiProfibusSlotFormat _slotFormat;

        #endregion

        #region Public definition

        /// <summary>
        /// Each entry pairs a persisted name with a getter and a setter. Registers are restored by
        /// adding to the collection the constructor already created, not by replacing it. The
        /// SlotFormat and SlotLength setters write the backing fields whatever IsProfiSafe is, so
        /// load order does not change them. Saving reads the getters, so a ProfiSafe slot is saved
        /// with length 12 and Byte format, and those become its backing values after loading. New
        /// instances come from the Guid constructor, and the ConfigurationNode definition is
        /// chained as the base.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiProfibusSlot> PersistanceDefinition = new PersistedElementDefinition<DmsXmsiProfibusSlot>(
            nameof(DmsXmsiProfibusSlot),
            new IPropertyDefinition<DmsXmsiProfibusSlot>[]
            {
                new CollectionDefinition<DmsXmsiProfibusSlot, ProfibusFieldbusRegister>(nameof(Registers), n => n.Registers, (n, v) => n.Registers.Add(v), (n, v) => n.Registers.Remove(v), true),
                new ObjectDefinition<DmsXmsiProfibusSlot, bool>(nameof(IsProfiSafe), profibusSlot => profibusSlot.IsProfiSafe, (profibusSlot, isProfiSafe) => profibusSlot.IsProfiSafe = isProfiSafe, true),
                new ObjectDefinition<DmsXmsiProfibusSlot, uint>(PropertyNames.DestinationAddress, profibusSlot => profibusSlot.DestinationAddress, (profibusSlot, destinationAddress) => profibusSlot.DestinationAddress = destinationAddress, true),
                new ObjectDefinition<DmsXmsiProfibusSlot, XmsiProfibusSlotFormat>(nameof(SlotFormat), profibusSlot => profibusSlot.SlotFormat, (profibusSlot, slotFormat) => profibusSlot.SlotFormat = slotFormat, true),
                new ObjectDefinition<DmsXmsiProfibusSlot, int>(PropertyNames.SlotNumber, profibusSlot => profibusSlot.SlotNumber, (profibusSlot, slotNumber) => profibusSlot.SlotNumber = slotNumber, true),
                new ObjectDefinition<DmsXmsiProfibusSlot, XmsiProfibusSlotType>(nameof(SlotType), profibusSlot => profibusSlot.SlotType, (profibusSlot, slotType) => profibusSlot.SlotType = slotType, true),
                new ObjectDefinition<DmsXmsiProfibusSlot, int>(PropertyNames.SlotLength, profibusSlot => profibusSlot.SlotLength, (profibusSlot, slotLength) => profibusSlot.SlotLength = slotLength, true)
            },
            id => new DmsXmsiProfibusSlot(id),
            ConfigurationNode.PersistanceDefinition,
            null);
        #endregion

        #region Internal Properties

        /// <summary>
        /// Converts the slot length to bytes: Word counts two bytes per unit and Byte counts one.
        /// For example, SlotLength 64 gives 128 in Word and 64 in Byte. A ProfiSafe slot always
        /// yields 12. Any other format throws NotSupportedException.
        /// </summary>
        internal int ByteSize
        {
            get
            {
                switch (SlotFormat)
                {
                    case XmsiProfibusSlotFormat.Word:
                        return SlotLength * 2;
                    case XmsiProfibusSlotFormat.Byte:
                        return SlotLength;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return DmsConfigurationNodeTypeProvider.DmsXmsiSlot;
            }
        }
        #endregion

        #region IProfibusSlot Members

        /// <summary>
        /// Gets the profibus port.
        /// </summary>
        /// <value>
        /// The profibus port.
        /// </value>
        [DependsOnProperty("Parent")]
        public DmsXmsiProfibusPort Port
        {
            // May be null; ValidateNode tests for null before it reads Port.Module or Port.Slots.
            get
            {
                return this.GetValue<DmsXmsiProfibusPort>();
            }
        }

        /// <summary>
        /// Gets or sets the slot registers.
        /// </summary>
        /// <value>
        /// The slot registers.
        /// </value>
        public LantariaObservableCollection<ProfibusFieldbusRegister> Registers
        {
            // The collection lives in the node's GetValue/SetValue store. The constructors set it,
            // so it is not null after construction.
            get
            {
                return this.GetValue<LantariaObservableCollection<ProfibusFieldbusRegister>>();
            }
            set
            {
                this.SetValue(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this profibus slot is profiSafe.
        /// </summary>
        /// <value>
        /// <c>true</c> if this profibus slot is profiSafe; otherwise, <c>false</c>.
        /// </value>
        public bool IsProfiSafe { get; set; }

        /// <summary>
        /// Gets or sets the destination address.
        /// </summary>
        /// <value>
        /// The destination address.
        /// </value>
        public uint DestinationAddress { get; set; }

        /// <summary>
        /// Gets or sets the type of the slot format.
        /// </summary>
        /// <value>
        /// The type of the slot format.
        /// </value>
        public XmsiProfibusSlotFormat SlotFormat
        {
            get
            {
                // ProfiSafe forces Byte without touching _slotFormat.
                return (IsProfiSafe ? PROFISAFE_SLOT_FORMAT : _slotFormat);
            }
            set
            {
                _slotFormat = value;
            }
        }

        /// <summary>
        /// Gets the name of the node.
        /// </summary>
        /// <value>
        /// The name of the node.
        /// </value>
        public override string Name
        {
            get
            {
                // The name is derived from SlotNumber through a resource format string and cannot
                // be set.
                return String.Format(Properties.Resources.SlotNameFormat, SlotNumber);
            }
        }
        /// <summary>
        /// Gets or sets the slot number.
        /// </summary>
        /// <value>
        /// The slot number.
        /// </value>
        public int SlotNumber { get; set; }
        /// <summary>
        /// Gets or sets the type of the slot.
        /// </summary>
        /// <value>
        /// The type of the slot.
        /// </value>
        public XmsiProfibusSlotType SlotType { get; set; }
        /// <summary>
        /// Gets or sets the length of the slot.
        /// </summary>
        /// <value>
        /// The length of the slot.
        /// </value>
        public int SlotLength
        {
            get
            {
                // ProfiSafe forces 12 without touching _slotLength.
                return (IsProfiSafe ? PROFISAFE_SLOT_LENGTH : _slotLength);
            }
            set
            {
                _slotLength = value;
            }
        }

        #endregion
        /// <summary>
        /// Defaults are a non-ProfiSafe slot of length 64 with an empty register list. SlotFormat
        /// keeps the enum's default value.
        /// </summary>
        public DmsXmsiProfibusSlot()
        {
            SlotLength = 64;
            IsProfiSafe = false;
            Registers = new LantariaObservableCollection<ProfibusFieldbusRegister>();
        }

        /// <summary>
        /// Used by the persistence factory. It applies the same defaults as the parameterless
        /// constructor before loaded values overwrite them.
        /// </summary>
        public DmsXmsiProfibusSlot(Guid id)
            : base(id)
        {
            SlotLength = 64;
            IsProfiSafe = false;
            Registers = new LantariaObservableCollection<ProfibusFieldbusRegister>();
        }

        /// <summary>
        /// Registers that refer to objToRemove are removed before the base cleanup runs, and the
        /// nodes that change are collected in modifiedObjects.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Remove all registers using the given object
            RemoveReference(Registers, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Registers are the slot's only children; GetParents reports the port as its parent.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.AddRange(Registers);
        }

        /// <summary>
        /// The base state is copied first. IsProfiSafe is copied before the length and format, but
        /// those values are read through the source's getters. Copying a ProfiSafe slot therefore
        /// stores 12 and Byte in this slot's backing fields. Registers are not copied here.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            DmsXmsiProfibusSlot sourceProfibusSlot = sourceNode as DmsXmsiProfibusSlot;
            if (sourceProfibusSlot != null)
            {
                IsDisabled = sourceProfibusSlot.IsDisabled;
                IsProfiSafe = sourceProfibusSlot.IsProfiSafe;
                SlotFormat = sourceProfibusSlot.SlotFormat;
                SlotNumber = sourceProfibusSlot.SlotNumber;
                SlotLength = sourceProfibusSlot.SlotLength;
                SlotType = sourceProfibusSlot.SlotType;
                DestinationAddress = sourceProfibusSlot.DestinationAddress;
            }
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            parents.Add(Port);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Slot checks run only for an enabled slot whose port is missing or belongs to a
            // module without redundancy. The null test comes first, so Port.Module is read only
            // when a port exists.
            if ((Port == null || Port.Module.RedundancyEnabled == false) && (IsDisabled == false))
            {
                if (Port != null)
                {
                    // The destination address must be unique only among the ProfiSafe slots of the
                    // same port, and the slot number among all its slots. Every failure is a
                    // warning, not an error.
                    this.ValidateProperty(m => m.DestinationAddress, ValidationResultLevel.Warning, PropertyNames.DestinationAddress, new UniqueValidator<DmsXmsiProfibusSlot, uint>(m => m.Port.Slots.Where(s => s.IsProfiSafe)), results);
                    this.ValidateProperty(m => m.SlotNumber, ValidationResultLevel.Warning, PropertyNames.SlotNumber, new UniqueValidator<DmsXmsiProfibusSlot, int>(m => m.Port.Slots), results);
                    // The slot number must lie in 1..Slots.Count inclusive; with three slots on
                    // the port, only 1, 2 or 3 pass.
                    this.ValidateProperty(s => s.SlotNumber, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.SlotNumberInvalidRange, PropertyNames.SlotNumber, new RangeValidator<DmsXmsiProfibusSlot, int>(1, true, Port.Slots.Count, true), results);
                }
                if (IsProfiSafe == true)
                {
                    // A ProfiSafe destination address must lie in 1..0xFFFE inclusive, so 0 and
                    // 0xFFFF are reported.
                    this.ValidateProperty(m => m.DestinationAddress, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.SlotDestinationAddressInvalidRange, PropertyNames.DestinationAddress, new RangeValidator<DmsXmsiProfibusSlot, uint>(1, true, 0xFFFE, true), results);
                }
                else
                {
                    // The slot length is checked only for non-ProfiSafe slots, because a ProfiSafe
                    // slot's length is fixed.
                    this.ValidateProperty(m => m.SlotLength, ValidationResultLevel.Warning, PropertyNames.SlotLength, new ProfibusSlotLengthValidator(), results);
                }

                //Validate that the registers are not using the same bit of the same byte and that address+size doesn't exceed slot length
                CheckRegisterAddresses(Registers.ToList<FieldbusRegister>(), results);
            }

        }

        /// <summary>
        /// Returns true if any register refers to the alarm; a slot without registers returns
        /// false.
        /// </summary>
        internal bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            return Registers.Any(r => r.IsUsedOnRealTimeNetwork(alarm));
        }

        internal bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return Registers.Any(r => r.IsUsedOnRealTimeNetwork(scalarComponent));
        }

        /// <summary>
        /// The list is a copy made with ToList, so sorting it leaves the order of Registers
        /// unchanged. The sort uses FieldbusRegister's default comparison, and only neighbours in
        /// that order are compared. With fewer than two registers the loop does not run.
        /// </summary>
        private void CheckRegisterAddresses(List<FieldbusRegister> registerList, ValidationResultCollection results)
        {
            registerList.Sort();  //Sort the register list

            for (int i = 0; i < registerList.Count - 1; i++)
            {
                FieldbusRegister r1 = registerList[i];

                FieldbusRegister r2 = registerList[i + 1];

                // Overlap and bit-duplication findings for the pair (r1, r2) are both reported as
                // warnings under the SlotByteLength property name.
                this.ValidateProperty<IConfigurationNode, FieldbusRegister>(n => r1, ValidationResultLevel.Warning, PropertyNames.SlotByteLength, new FieldbusAddressesUsageValidator(r2), results);

                // Duplicate bits
                this.ValidateProperty<IConfigurationNode, FieldbusRegister>(n => r1, ValidationResultLevel.Warning, PropertyNames.SlotByteLength, new FieldbusBitDuplicationValidator(r2), results);
            }
        }
    }
}
