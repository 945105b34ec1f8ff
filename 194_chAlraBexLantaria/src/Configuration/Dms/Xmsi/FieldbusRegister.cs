/*
 * Abstract base for registers that place data at a destination address on a fieldbus. It adds a
 * persisted byte order and sorts registers by address and then bit number. It has an overlap test
 * that turns the address difference into bytes using BitsPerAddressLocation. Derived registers
 * supply the address width, byte size, bit number and the real-time-network checks. The register
 * is a leaf with a fixed, address-based name.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public abstract class FieldbusRegister : CommunicationInterfaceRegister, IFieldbusRegister
    {
        /// <summary>
        /// Converts the bit width of address locations into bytes in CompareAddress.
        /// </summary>
        private const int BITS_PER_BYTE = 8;
        /// <summary>
        /// Backing value for ByteOrder; it is kept but ignored while ByteSize is 1.
        /// </summary>
        private ByteOrder _byteOrder;

        #region public properties

        /// <summary>
        /// Persists only ByteOrder on top of the base register definition; there is no factory
        /// because the class is abstract.
        /// </summary>
        public static readonly PersistedElementDefinition<FieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<FieldbusRegister>("FieldbusRegister",
            new IPropertyDefinition<FieldbusRegister>[]
            {
              new ObjectDefinition<FieldbusRegister, ByteOrder>("ByteOrder",
                                                                            f => f.ByteOrder,
                                                                            (f, byteOrder) => f.ByteOrder = byteOrder,
                                                                            isSerializable: true)
            }, CommunicationInterfaceRegister.PersistanceDefinition);

        #region override public properties

        public abstract byte BitsPerAddressLocation { get; }

        public abstract int ByteSize { get; }

        internal abstract bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm);

        protected override ConfigurationNodeType NodeType
        {
            get { return DmsConfigurationNodeTypeProvider.DmsXmsiFieldbusRegister; }
        }

        public override string Name
        {
            // The name is always built from DestinationAddress through the resource format string.
            // The empty setter silently drops renames.
            get { return string.Format(Properties.Resources.FieldbusRegister_Name, DestinationAddress); }
            set { }
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        public virtual ByteOrder ByteOrder
        {
            get
            {
                // A one-byte value has no byte order, so BigEndian is reported whatever was
                // stored. CopyFrom reads through this getter, so a one-byte source passes on
                // BigEndian.
                if (ByteSize == 1)
                    return ByteOrder.BigEndian;

                return _byteOrder;
            }
            set { _byteOrder = value; }
        }

        public virtual DigitalDataType DataType
        {
            get
            {
                // The default type is fixed at UInt16 and cannot be set; derived registers
                // override this to change it.
                return DigitalDataType.UInt16;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public abstract byte DestinationBitNumber { get; set; }

        #endregion public properties

        #region constructors

        protected FieldbusRegister()
        {
        }

        protected FieldbusRegister(Guid id) : base(id)
        {
        }

        #endregion constructors

        /// <summary>
        /// Sorts by DestinationAddress, then by DestinationBitNumber, and returns the raw
        /// difference. Addresses 10 and 12 give -2. Equal addresses with bits 3 and 1 give 2. Any
        /// object that is not a FieldbusRegister, null included, throws NotSupportedException.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            var other = obj as FieldbusRegister;
            if (other == null)
            {
                throw new NotSupportedException("Obj is not a fieldbus register !");
            }

            if (DestinationAddress == other.DestinationAddress)
            {
                if (DestinationBitNumber == other.DestinationBitNumber)
                {
                    return 0;
                }
                else
                {
                    return (DestinationBitNumber - other.DestinationBitNumber);
                }
            }
            else
            {
                return (DestinationAddress - other.DestinationAddress);
            }
        }

        /// <summary>
        /// if this register and the passed register have overlapping addresses
        /// </summary>
        /// <param name="register">The register</param>
        /// <returns>if overlapping or not</returns>
        public virtual bool CompareAddress(FieldbusRegister register)
        {
            // Byte distance between the two start addresses, measured in this register's address
            // width. With 16 bits per location, addresses 12 and 10 give (2*16)/8 = 4. The integer
            // division truncates toward zero.
            int offset = ((DestinationAddress - register.DestinationAddress) * BitsPerAddressLocation) / BITS_PER_BYTE;

            // The lower register must reach the higher one. At addresses 10 and 12 the offset is
            // -4, so they overlap only if this.ByteSize exceeds 4. Equal addresses take the else
            // branch, where offset 0 overlaps whenever the other register's ByteSize is positive.
            if (DestinationAddress < register.DestinationAddress)
                return -offset < this.ByteSize;
            else
                return offset < register.ByteSize;
        }

        #region override protected methods

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var fieldbusRegisterSource = sourceNode as FieldbusRegister;

            if (fieldbusRegisterSource != null)
            {
                // Copies the address and byte order after the base copy, but only when the source
                // is also a fieldbus register.
                DestinationAddress = fieldbusRegisterSource.DestinationAddress;
                ByteOrder = fieldbusRegisterSource.ByteOrder;
            }
        }

        /// <summary>
        /// Registers have no child nodes, so the list is left unchanged.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            //does nothing
        }

        #endregion override protected methods
    }
}
