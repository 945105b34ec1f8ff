/*
 * Base for Modbus fieldbus registers that fixes the memory space to holding registers and derives
 * bit width, ordering, address conflicts and range validation from it. BitsPerAddressLocation
 * reads MemorySpace and bounds DestinationBitNumber, and CompareTo and CompareAddress test
 * MemorySpace before deferring to the base register. The register lists its Modbus port as a
 * parent and always appears in the hardware view. Validation checks that the last address the
 * register spans stays within a fixed maximum.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public abstract class ModbusFieldbusRegister : FieldbusRegister
    {
        /// <summary>
        /// Width in bits of one holding or input register location.
        /// </summary>
        private const byte BITS_PER_ADDRESS_LOCATION = 16;
        /// <summary>
        /// Upper bound given to the range validator for the last address a register occupies.
        /// </summary>
        private const int MAXIMUM_ADDRESS_NUMBER = 720;
        private byte _destinationBitNumber;

        public static readonly PersistedElementDefinition<ModbusFieldbusRegister> PersistanceDefinition;

        static ModbusFieldbusRegister()
        {
            PersistanceDefinition = new PersistedElementDefinition<ModbusFieldbusRegister>(nameof(ModbusFieldbusRegister), Array.Empty<IPropertyDefinition<ModbusFieldbusRegister>>(), FieldbusRegister.PersistanceDefinition);
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public override byte BitsPerAddressLocation
        {
            get
            {
                // With MemorySpace fixed to HoldingRegisters this yields 16; discrete spaces would
                // give 1 bit, and any other value throws.
                switch (MemorySpace)
                {
                    case ModbusMemorySpace.CoilDiscretes:
                    case ModbusMemorySpace.InputDiscretes:
                        return 1;
                    case ModbusMemorySpace.HoldingRegisters:
                    case ModbusMemorySpace.InputRegisters:
                        return BITS_PER_ADDRESS_LOCATION;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <inheritdoc />
        public override byte DestinationBitNumber
        {
            get
            {
                // Clamps a stored value that no longer fits and keeps the clamped value, so 20
                // becomes 15 at 16 bits per location.
                if (BitsPerAddressLocation <= _destinationBitNumber)
                {
                    _destinationBitNumber = (byte) (BitsPerAddressLocation - 1);
                }

                return _destinationBitNumber;
            }
            set
            {
                // Valid bits are 0 to BitsPerAddressLocation - 1, which is 0 to 15 for holding
                // registers; larger values throw instead of being clamped.
                if (value >= BitsPerAddressLocation)
                {
                    throw new ArgumentException($"The destination bit number can only go up to {BitsPerAddressLocation - 1}.");
                }

                _destinationBitNumber = value;
            }
        }

        /// <inheritdoc />
        [DependsOnProperty(nameof(ConfigurationNode.Parent))]
        public DmsXmsiModbusPort Port => GetValue<DmsXmsiModbusPort>(nameof(Port));

        /// <inheritdoc />
        public ModbusMemorySpace MemorySpace
        {
            // Every Modbus register reports holding registers, and assigning any space throws.
            get => ModbusMemorySpace.HoldingRegisters;
            set => throw new NotSupportedException();
        }

        protected ModbusFieldbusRegister(Guid id) : base(id)
        {
        }

        protected ModbusFieldbusRegister()
        {
        }

        /// <summary>
        ///     Compares this object with another <see cref="ModbusFieldbusRegister"/>.
        /// </summary>
        public override int CompareTo(object obj)
        {
            if (!(obj is ModbusFieldbusRegister modbReg))
            {
                throw new NotSupportedException("The input object isn't supported.");
            }

            if (MemorySpace != modbReg.MemorySpace)
            {
                // The enum difference would order by memory space first, but since every register
                // reports holding registers the order comes from the base comparison.
                return MemorySpace - modbReg.MemorySpace;
            }

            return base.CompareTo(obj);
        }

        /// <summary>
        ///     Compares this register with another one by address (memory space, address and size)
        /// </summary>
        /// <param name="register">The register to compare to</param>
        /// <returns>True if the address conflicts.</returns>
        public override bool CompareAddress(FieldbusRegister register)
        {
            if (!(register is ModbusFieldbusRegister modbReg))
            {
                // Any register that is not a Modbus register, null included, raises
                // ArgumentNullException.
                throw new ArgumentNullException(nameof(register));
            }

           return MemorySpace == modbReg.MemorySpace && base.CompareAddress(register);
        }

        /// <inheritdoc />
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            parents.Add(Port);
        }

        /// <inheritdoc />
        protected override bool IsInView(ConfigurationView view)
        {
            // The hardware view always includes the register; the base decides all other views.
            return Equals(view, ConfigurationView.Hardware) || base.IsInView(view);
        }

        /// <inheritdoc />
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            ValidationResultLevel validationLevel = IsActive ? ValidationResultLevel.Warning : ValidationResultLevel.Information;
            // Checks the last address spanned: (ByteSize - 1) / 2 is added, so a 1-byte register
            // checks its own address and a 4-byte one at 719 checks 720. Inactive registers get
            // only Information.
            ConfigurationValidable.ValidateProperty<ModbusFieldbusRegister, int>(this, s => s.DestinationAddress + (ByteSize - 1) / 2, validationLevel, nameof(DestinationAddress),
                new RangeValidator<ModbusFieldbusRegister, int>(0, true, MAXIMUM_ADDRESS_NUMBER, false), results);
        }
    }
}
