using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Class containing every Profinet Slot configuration
    /// </summary>
    public class DmsXmsiProfinetSlot : ConfigurationNode, IProfinetSlot
    {
        /// <summary>
        /// PersistanceDefinition of the object
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiProfinetSlot> PersistanceDefinition = new PersistedElementDefinition<DmsXmsiProfinetSlot>(
            "ProfinetSlot", new IPropertyDefinition<DmsXmsiProfinetSlot>[]
            {
                new CollectionDefinition<DmsXmsiProfinetSlot, ProfinetFieldbusRegister>("Registers", m => m.Registers, (m, e) => m.Registers.Add(e), (p, e) => p.Registers.Remove(e)),
                new ObjectDefinition<DmsXmsiProfinetSlot, uint>(nameof(DestinationAddress), profinetSlot => profinetSlot.DestinationAddress, (profinetSlot, destinationAddress) => profinetSlot.DestinationAddress = destinationAddress),
                new ObjectDefinition<DmsXmsiProfinetSlot, XmsiProfinetSlotFormat>(nameof(SlotFormat), profinetSlot => profinetSlot.SlotFormat, (profinetSlot, slotFormat) => profinetSlot.SlotFormat = slotFormat),
                new ObjectDefinition<DmsXmsiProfinetSlot, int>(nameof(SlotNumber), profinetSlot => profinetSlot.SlotNumber, (profinetSlot, slotNumber) => profinetSlot.SlotNumber = slotNumber),
                new ObjectDefinition<DmsXmsiProfinetSlot, XmsiProfinetSlotType>(nameof(SlotType), profinetSlot => profinetSlot.SlotType, (profinetSlot, slotType) => profinetSlot.SlotType = slotType),
                new ObjectDefinition<DmsXmsiProfinetSlot, Int32>(nameof(SlotLength), profinetSlot => profinetSlot.SlotLength, (profinetSlot, slotLength) => profinetSlot.SlotLength = slotLength),
                new ObjectDefinition<DmsXmsiProfinetSlot, bool>("IsSystemDefined", profinetSlot => profinetSlot.IsSystemDefined, (profinetSlot, isSystemDefined) => profinetSlot.IsSystemDefined = isSystemDefined)
        },
            id => new DmsXmsiProfinetSlot(id), ConfigurationNode.PersistanceDefinition);

        /// <summary>
        /// Byte-Size of the Slot
        /// </summary>
        internal Int32 ByteSize
        {
            get
            {
                // Word slots count 16-bit words and byte slots count bytes, so ByteSize normalises
                // both to bytes; a Word slot of length 64 gives 128 bytes, a Byte slot of length
                // 64 gives 64.
                switch (SlotFormat)
                {
                    case XmsiProfinetSlotFormat.Word:
                        return SlotLength * sizeof(UInt16);
                    case XmsiProfinetSlotFormat.Byte:
                        return SlotLength;
                }

                // Any format other than Word or Byte has no known size, so reading ByteSize throws
                // instead of returning a guess.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Get the <see cref="ConfigurationNodeType"/> of the node
        /// </summary>
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXmsiSlot;

        /// <summary>
        /// Get the <see cref="IElementDefinition"/> of the node
        /// </summary>
        public override IElementDefinition ElementDefinition => DmsXmsiProfinetSlot.PersistanceDefinition;

        /// <summary>
        /// Gets the Profinet port
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public DmsXmsiProfinetPort Port => GetValue<DmsXmsiProfinetPort>();

      
        /// <summary>
        /// Gets or sets the Profinet registers
        /// </summary>
        public LantariaObservableCollection<ProfinetFieldbusRegister> Registers
        {
            get { return GetValue<LantariaObservableCollection<ProfinetFieldbusRegister>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Gets or sets the destination address
        /// </summary>
        public UInt32 DestinationAddress { get; set; }

        /// <summary>
        /// Gets or sets the slot format
        /// </summary>
        public XmsiProfinetSlotFormat SlotFormat { get; set; }

        /// <summary>
        /// Get the name of the object
        /// </summary>
        public override String Name => String.Format(Properties.Resources.SlotNameFormat, this.SlotNumber);

        /// <summary>
        /// Gets or sets the slot number
        /// </summary>
        public Int32 SlotNumber { get; set; }

        /// <summary>
        /// Gets or sets the Profinet slot usage
        /// </summary>
        public XmsiProfinetSlotType SlotType { get; set; }

        /// <summary>
        /// Gets or sets the slot length
        /// </summary>
        public Int32 SlotLength { get; set; }

        /// <summary>
        /// Gets or sets the Is system defined flag
        /// </summary>
        public Boolean IsSystemDefined { get; set; }


        /// <summary>
        /// Creates a new instance of the <see cref="DmsXmsiProfinetSlot"/>
        /// </summary>
        public DmsXmsiProfinetSlot()
        {
            // Every new slot starts at length 64; the persistence constructor sets the same
            // default, which loaded data then overwrites when it holds a value.
            SlotLength = 64;
            // Registers must never be null, because GetChildren, validation and RemoveReference
            // all enumerate it without a null check.
            Registers = new LantariaObservableCollection<ProfinetFieldbusRegister>();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DmsXmsiProfinetSlot"/>
        /// </summary>
        /// <param name="id"><see cref="Guid"/> representing the ID of the instance being created</param>
        public DmsXmsiProfinetSlot(Guid id)
            : base(id)
        {
            // Kept identical to the parameterless constructor so a slot created by id during
            // loading has the same defaults.
            SlotLength = 64;
            Registers = new LantariaObservableCollection<ProfinetFieldbusRegister>();
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // References are removed from the register collection first, then from whatever the
            // base node holds, so a deleted node is unlinked from both.
            base.RemoveReference(Registers, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Gets the children of the current node
        /// </summary>
        /// <param name="children">List of children for the current node</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Registers are the only children of a slot, so clone, validation and traversal reach
            // them through this list.
            children.AddRange(Registers);
        }

        /// <summary>
        /// Function to copy to another node all the properties of the current node
        /// </summary>
        /// <param name="sourceNode">Node of which the property need to be copy from</param>
        /// <param name="cloneManager"><see cref="ConfigCloneManager"/> instance</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            // A source of another type is ignored, and only the base properties get copied.
            var source = sourceNode as DmsXmsiProfinetSlot;
            if (source != null)
            {
                // Registers are not copied here; they are reached as children through GetChildren.
                IsDisabled = source.IsDisabled;
                this.SlotFormat = source.SlotFormat;
                this.SlotNumber = source.SlotNumber;
                this.SlotLength = source.SlotLength;
                this.SlotType = source.SlotType;
                this.DestinationAddress = source.DestinationAddress;
                this.IsSystemDefined = source.IsSystemDefined;
            }
        }

        /// <summary>
        ///     Content the possible parents of the node
        /// </summary>
        /// <param name="parents">List of possible parents</param>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            parents.Add(Port);
        }

        /// <summary>
        /// Gets all the errors found and if needed fix them
        /// </summary>
        /// <param name="results"><see cref="ValidationResultCollection"/></param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Checks run only on enabled slots, and only when redundancy is off or the slot has no
            // port.
            if ((Port == null || !Port.Module.RedundancyEnabled) && !IsDisabled)
            {
                // Uniqueness and range need the sibling slots of the port, so they are skipped for
                // a slot that has no port.
                if (Port != null)
                {
                    this.ValidateProperty(m => m.SlotNumber, ValidationResultLevel.Warning, PropertyNames.SlotNumber, new UniqueValidator<DmsXmsiProfinetSlot, Int32>(m => m.Port.Slots), results);
                    // Slot numbers must lie between 1 and the number of slots on the port, both
                    // ends inclusive; with 4 slots, only 1 to 4 pass.
                    this.ValidateProperty(s => s.SlotNumber, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.SlotNumberInvalidRange, PropertyNames.SlotNumber, new RangeValidator<DmsXmsiProfinetSlot, Int32>(1, true, Port.Slots.Count, true), results);
                }

                this.ValidateProperty(m => m.SlotLength, ValidationResultLevel.Warning, PropertyNames.SlotLength, new ProfinetSlotLengthValidator(), results);
                // A copy of the registers is handed over, because CheckRegisterAddresses sorts the
                // list in place and must not reorder the observable collection.
                CheckRegisterAddresses(Registers.ToList<FieldbusRegister>(), results);
            }
        }

     

        internal Boolean IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            // A slot counts as using the alarm when at least one of its registers does; with no
            // registers the result is false.
            return this.Registers.Any(r => r.IsUsedOnRealTimeNetwork(alarm));
        }

        internal Boolean IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // Each register is cast to CommunicationInterfaceRegister, so a register of any other
            // type throws InvalidCastException.
            return this.Registers.Any(r => r.IsUsedOnRealTimeNetwork(scalarComponent));
        }

        private void CheckRegisterAddresses(List<FieldbusRegister> registerList, ValidationResultCollection results)
        {
            // Sorting relies on the comparison the register types implement, so after it only
            // neighbouring registers need to be compared with each other.
            registerList.Sort();
            // The loop stops one item before the end because every step pairs a register with the
            // one after it; an empty list or a single register is never checked.
            for (Int32 i = 0; i < registerList.Count - 1; i++)
            {
                var previousRegister = registerList[i];
                var nextRegister = registerList[i + 1];
                // Address overlap and duplicated bits are both reported against the earlier
                // register of each pair.
                this.ValidateProperty<IConfigurationNode, FieldbusRegister>(r => previousRegister, ValidationResultLevel.Warning, PropertyNames.SlotByteLength, new FieldbusAddressesUsageValidator(nextRegister), results);
                this.ValidateProperty<IConfigurationNode, FieldbusRegister>(r => previousRegister, ValidationResultLevel.Warning, PropertyNames.SlotByteLength, new FieldbusBitDuplicationValidator(nextRegister), results);
            }
        }
    }
}
