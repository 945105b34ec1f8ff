/*
 * Fieldbus form of the mapping adapter: it views Configuration as a FieldbusRegister and exposes
 * byte order, byte size, bit position and a user-facing address. Address and DestinationBitNumber
 * add the server's address-base modifier on read and subtract it on write, so values round-trip.
 * Scaling, range and memory-space members default to fixed values whose writes are ignored or
 * rejected, for subclasses to override. Id, ByteOrder, ByteSize, DestinationBitNumber and
 * BitsPerAddressLocation all read through FieldbusRegister and so need Configuration to hold one.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters
{

    using Resources = ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties.Resources;

    public abstract class FieldbusMappingAdapter : CommunicationInterfaceMappingAdapter, IFieldbusMappingAdapter
    {
        /// <summary>
        /// Static and returned by reference from SupportedDataTypes, so every instance and caller
        /// shares this one list.
        /// </summary>
        protected static List<DigitalDataType> SupportedDataTypesList = new List<DigitalDataType>() { DigitalDataType.DigitalMask16 };

        /// <summary>
        /// A direct cast: a Configuration of another register type throws InvalidCastException,
        /// while a null Configuration gives null.
        /// </summary>
        public FieldbusRegister FieldbusRegister => (FieldbusRegister)Configuration;

        public Guid Id => FieldbusRegister.Id;

        public abstract DigitalDataType DataType { get; set; }

        public virtual ModbusMemorySpace MemorySpace
        {
            get => ModbusMemorySpace.InputRegisters;
            // The setter discards the value; subclasses that support other memory spaces override
            // both accessors.
            set { }
        }

        public virtual bool IsDataTypeReadOnly => true;

        public ByteOrder ByteOrder
        {
            get => FieldbusRegister.ByteOrder;
            set => FieldbusRegister.ByteOrder = value;
        }

        public int ByteSize => FieldbusRegister.ByteSize;

        public uint Address
        {
            // Example: with an address modifier of 1, a stored DestinationAddress of 0 reads as 1,
            // and writing 1 stores 0 again.
            get => (uint)(Configuration.DestinationAddress + CommunicationInterface.FieldbusAddressBaseType.ToAddressModifier());
            set => Configuration.DestinationAddress = (int)value - CommunicationInterface.FieldbusAddressBaseType.ToAddressModifier();
        }

        public virtual float? DecodeOffset => null;

        public virtual float? DecodeFactor => null;

        public string UnitShortName
        {
            get
            {
                if (Unit != null)
                {
                    if (Unit == SystemUnitsProvider.Units.NoUnit)
                    {
                        return Resources.NotApplicable;
                    }
                    return Unit.Symbol;
                }

                return null;
            }
        }

        public string RectifierShortName
        {
            get
            {
                if (Rectifier != null)
                {
                    return Rectifier.Name;
                }
                // A missing rectifier shows the not-applicable text, whereas UnitShortName returns
                // null for a missing unit.
                return Resources.NotApplicable;
            }
        }

        /// <summary>
        /// A single-byte register has no byte order to choose, so editing is offered only when
        /// ByteSize exceeds one.
        /// </summary>
        public bool ByteOrderEditable => ByteSize > 1;

        public byte DestinationBitNumber
        {
            // Uses the same modifier as Address, so bit numbers follow the server's address base
            // too.
            get => (byte)(FieldbusRegister.DestinationBitNumber + CommunicationInterface.FieldbusAddressBaseType.ToAddressModifier());
            set => FieldbusRegister.DestinationBitNumber = (byte)(value - CommunicationInterface.FieldbusAddressBaseType.ToAddressModifier());
        }

        public byte BitsPerAddressLocation => FieldbusRegister.BitsPerAddressLocation;

        public virtual decimal? MinFieldbusValue
        {
            get => null;
            set
            {
                // Range setters throw NotSupportedException; a subclass that allows range editing
                // must override both getter and setter.
                throw new NotSupportedException();
            }
        }

        public virtual decimal? MaxFieldbusValue
        {
            get => null;
            set
            {
                throw new NotSupportedException();
            }
        }

        public virtual float? MinEngValue
        {
            get => null;
            set
            {
                throw new NotSupportedException();
            }
        }

        public virtual float? MaxEngValue
        {
            get => null;
            set
            {
                throw new NotSupportedException();
            }
        }

        protected FieldbusMappingAdapter(ICommunicationInterfaceServerAdapter server) : base(server)
        {
        }

        protected FieldbusMappingAdapter(ICommunicationInterfaceServerAdapter server, FieldbusRegister register) : base(
            server, register)
        {
        }

        public virtual List<DigitalDataType> SupportedDataTypes()
        {
            return SupportedDataTypesList;
        }
    }
}
