/*
 * Abstract base for registers placed in a Profibus slot with byte-sized address locations of eight
 * bits each. The slot drives sorting, address comparison, the parent chain and validation.
 * Registers sort by slot number before the inherited order. They compare equal in address only
 * within the same slot. The slot is added as a parent. Validation checks that the register's last
 * byte fits inside the slot and, for ProfiSafe slots, checks the address against the ProfiSafe
 * memory map.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public abstract class ProfibusFieldbusRegister : FieldbusRegister
    {
        #region Fields

        public static readonly PersistedElementDefinition<ProfibusFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusFieldbusRegister>(
            "ProfibusFieldbusRegister",
            new IPropertyDefinition<ProfibusFieldbusRegister>[]
            {
            },
            FieldbusRegister.PersistanceDefinition);

        private const byte BITS_PER_BYTE = 0x8;

        /// <summary>
        /// Backing value for the bit number; the getter clamps it into the range allowed by
        /// BitsPerAddressLocation.
        /// </summary>
        private byte _destinationBitNumber;
        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public override byte BitsPerAddressLocation
        {
            get
            {
                return BITS_PER_BYTE;
            }
        }

        /// <summary>
        /// Valid bit numbers run from 0 to BitsPerAddressLocation - 1, which is 0 to 7 with eight
        /// bits. A stored value at or above the limit is clamped to the highest bit and written
        /// back on read, so 9 becomes 7. The setter instead throws for such values, so 8 is
        /// rejected while 7 is accepted.
        /// </summary>
        public override byte DestinationBitNumber
        {
            get
            {
                if (BitsPerAddressLocation <= _destinationBitNumber)
                {
                    _destinationBitNumber = (byte)(BitsPerAddressLocation - 1);
                }

                return _destinationBitNumber;
            }
            set
            {
                if (value >= BitsPerAddressLocation)
                {
                    throw new ArgumentException($"The number must be greater or equal to zero and smaller that {(BitsPerAddressLocation - 1)}.");
                }

                _destinationBitNumber = value;
            }
        }


        /// <summary>
        /// Read through GetValue under the key "Slot"; the attribute ties its value to the Parent
        /// property.
        /// </summary>
        [DependsOnPropertyAttribute("Parent")]
        public DmsXmsiProfibusSlot Slot
        {
            get
            {
                return GetValue<DmsXmsiProfibusSlot>("Slot");
            }
        }
        #endregion

        #region Constructors

        protected ProfibusFieldbusRegister(Guid id)
            : base(id)
        {
        }

        protected ProfibusFieldbusRegister()
            : base()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Throws for anything that is not a Profibus register. Slot numbers are compared first as
        /// a plain difference, so slot 2 against slot 5 gives -3. Only registers in the same slot
        /// fall through to the inherited comparison.
        /// </summary>
        public override int CompareTo(object obj)
        {
            if (!(obj is ProfibusFieldbusRegister other))
            {
                throw new NotSupportedException("Object type is not compatible for comparison");
            }

            if (Slot.SlotNumber != other.Slot.SlotNumber)
            {
                return Slot.SlotNumber - other.Slot.SlotNumber;
            }

            return base.CompareTo(obj);
        }

        /// <summary>
        /// A null register also fails the type pattern and throws. Otherwise both registers must
        /// share the same Slot and pass the inherited address comparison.
        /// </summary>
        public override bool CompareAddress(FieldbusRegister register)
        { 
            if (!(register is ProfibusFieldbusRegister other))
            {
                throw new ArgumentNullException("register");
            }

            return Slot == other.Slot && base.CompareAddress(register);
        }

        protected override void GetParents(System.Collections.Generic.List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // The slot is appended after the inherited parents.
            parents.Add(Slot);
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // Profibus registers always appear in the hardware view, in addition to any view the
            // base accepts.
            return object.Equals(view, ConfigurationView.Hardware) || base.IsInView(view);  
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Inactive registers are reported with warnings only, so incomplete configurations
            // stay loadable until activation.
            var validationLevel = IsActive ? ValidationResultLevel.ActivationError : ValidationResultLevel.Warning;

            // Checks the offset DestinationAddress + (ByteSize - 1) against the slot size,
            // inclusive of 0 and exclusive of Slot.ByteSize; for a 4-byte register at 10 the
            // checked value is 13. Inactive registers get warnings instead of errors.
            this.ValidateProperty(m => DestinationAddress + (ByteSize - 1), validationLevel, "Invalid.DestinationAddress", new RangeValidator<ProfibusFieldbusRegister, int>(0, true, Slot.ByteSize, false), results);

            // The ProfiSafe map check applies only to ProfiSafe slots and uses the same severity
            // as the range check.
            if (Slot.IsProfiSafe)
            {
                this.ValidateProperty(m => m.DestinationAddress, validationLevel, DmsValidationResultMessageProvider.ProfiSafeFieldbusMemoryMapInvalid, "Invalid.DestinationAddress", new ProfiSafeAddressMapValidator(new DmsXmsiProfiSafeAddressModel()), results);
            }
        }
        #endregion
    }
}
