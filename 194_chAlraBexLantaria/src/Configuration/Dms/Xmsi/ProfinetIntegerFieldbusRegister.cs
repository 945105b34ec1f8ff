/*
 * Defines an abstract Profinet register that carries an integer value and maps it linearly between
 * an engineering range and a fieldbus range. The persistence definition stores the data type and
 * the four range bounds on top of the base register's definition. DataType accepts only integer
 * types, and ByteOrder falls back to the data type's default order when the stored one does not
 * fit. Both constructors run Init to set UInt16 defaults, and CopyFrom copies the same settings
 * after the base copy.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public abstract class ProfinetIntegerFieldbusRegister : ProfinetFieldbusRegister, IDmsIntegerFieldbusRegister
    {
        /// <summary>
        /// The base register's definition is passed last, alongside these five properties.
        /// Restoring DataType goes through its setter, so a stored non-integer type throws.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfinetIntegerFieldbusRegister>
            PersistanceDefinition = new PersistedElementDefinition<ProfinetIntegerFieldbusRegister>(
                nameof(ProfinetIntegerFieldbusRegister),
                new IPropertyDefinition<ProfinetIntegerFieldbusRegister>[]
                {

                    new ObjectDefinition<ProfinetIntegerFieldbusRegister, DigitalDataType>(
                        nameof(DataType),
                        fieldbusRegister => fieldbusRegister.DataType,
                        (fieldbusRegister, dataType) => fieldbusRegister.DataType = dataType),

                    new ObjectDefinition<ProfinetIntegerFieldbusRegister, float?>(
                        nameof(MaxEngValue),
                        fieldbusRegister => fieldbusRegister.MaxEngValue,
                        (fieldbusRegister, value) => fieldbusRegister.MaxEngValue = value),

                    new ObjectDefinition<ProfinetIntegerFieldbusRegister, float?>(
                        nameof(MinEngValue),
                        fieldbusRegister => fieldbusRegister.MinEngValue,
                        (fieldbusRegister, value) => fieldbusRegister.MinEngValue = value),

                    new ObjectDefinition<ProfinetIntegerFieldbusRegister, decimal?>(
                        nameof(MaxFieldbusValue),
                        fieldbusRegister => fieldbusRegister.MaxFieldbusValue,
                        (fieldbusRegister, value) => fieldbusRegister.MaxFieldbusValue = value),

                    new ObjectDefinition<ProfinetIntegerFieldbusRegister, decimal?>(
                        nameof(MinFieldbusValue),
                        fieldbusRegister => fieldbusRegister.MinFieldbusValue,
                        (fieldbusRegister, value) => fieldbusRegister.MinFieldbusValue = value)
                },
                ProfinetFieldbusRegister.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        private ByteOrder _byteOrder;

        private DigitalDataType _dataType;

        /// <summary>
        /// the bit number is not used to parameterize the register since we are dealing with integer
        /// </summary>
        public override byte DestinationBitNumber
        {
            // Integer registers have no bit position, so reads always give 0 and any assignment
            // throws NotSupportedException.
            get => 0;
            set
            {
                throw new NotSupportedException();
            }
        }


        public override DigitalDataType DataType
        {
            get { return _dataType; }
            set
            {
                // Nine integer widths are accepted, including Int24. Any other DigitalDataType is
                // rejected.
                DigitalDataType[] validTypes = {
                                             DigitalDataType.Int64,
                                             DigitalDataType.Int32,
                                             DigitalDataType.Int16,
                                             DigitalDataType.SByte,
                                             DigitalDataType.UInt64,
                                             DigitalDataType.UInt32,
                                             DigitalDataType.UInt16,
                                             DigitalDataType.Byte,
                                             DigitalDataType.Int24
                                         };
                if (validTypes.Contains(value))
                {
                    _dataType = value;
                }
                else
                {
                    // On rejection the previous data type stays in place.
                    throw new ArgumentException("Invalid data type for profinet fieldbus register. Only integer types are allowed.");
                }
            }
        }

        public override ByteOrder ByteOrder
        {
            // The stored order is checked against the current DataType on every read. Changing
            // DataType later can therefore change the reported order while _byteOrder itself keeps
            // its value.
            get
            {
                // First check the byte order is a possible byte order for the selected data type
                if (ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(DataType).Contains(_byteOrder))
                {
                    return _byteOrder;
                }
                // ELSE return a valid byte order, the default one for the selected data type
                return ValidModbusTypeByteOrdering.GetDefaultModbusTypeByteOrdering(DataType);
            }
            // Any order is stored unchecked; the getter filters it.
            set { _byteOrder = value; }
        }

        public virtual decimal? MinFieldbusValue { get; set; }
        public virtual decimal? MaxFieldbusValue { get; set; }
        public virtual float? MinEngValue { get; set; }
        public virtual float? MaxEngValue { get; set; }

        /// <summary>
        /// Together with ScalingFactor this gives fieldbus = factor * engineering + offset.
        /// Example: fieldbus 0..1000 and engineering -50..50 give factor 10 and offset 0 - 10 *
        /// (-50) = 500, so engineering 0 maps to 500.
        /// </summary>
        public double? ScalingOffset
        {
            get
            {
                // Lifted nullable arithmetic makes this null if any of the four bounds is null.
                return (double?)MinFieldbusValue - (ScalingFactor * MinEngValue);
            }
        }
        public double? ScalingFactor
        {
            get
            {
                // The decimal difference is cast to double before dividing by the float
                // difference. Equal engineering bounds give infinity or NaN rather than an
                // exception, because the division is in floating point.
                return (double?)(MaxFieldbusValue - MinFieldbusValue) / (MaxEngValue - MinEngValue);
            }
        }

        public override int ByteSize
        {
            // Reads the field directly, so the size follows the current data type.
            get { return this._dataType.GetByteSize(); }
        }

        protected ProfinetIntegerFieldbusRegister(Guid id) : base(id)
        {
            this.Init();
        }

        protected ProfinetIntegerFieldbusRegister()
        {
            this.Init();
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            // A source of another type copies only the base state.
            ProfinetIntegerFieldbusRegister sourceRegister = sourceNode as ProfinetIntegerFieldbusRegister;
            if (sourceRegister != null)
            {
                // Goes through the validating setter; a source register can only hold an integer
                // type.
                this.DataType = sourceRegister.DataType;
                this.MinFieldbusValue = sourceRegister.MinFieldbusValue;
                this.MaxFieldbusValue = sourceRegister.MaxFieldbusValue;
                this.MaxEngValue = sourceRegister.MaxEngValue;
                this.MinEngValue = sourceRegister.MinEngValue;
            }
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            // Neither overload reports use on a real-time network for this register.
            return false;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }

        private void Init()
        {
            // Writes the field directly; UInt16 is in the allowed list in any case.
            this._dataType = DigitalDataType.UInt16;
            this.ByteOrder = ByteOrder.LittleEndian;
            // The fieldbus range starts as the full range of the data type, taken from GetMaxValue
            // and GetMinValue. The engineering bounds stay null, so both scaling properties stay
            // null until they are set.
            this.MaxFieldbusValue = (decimal)this._dataType.GetMaxValue();
            this.MinFieldbusValue = (decimal)this._dataType.GetMinValue();
        }
    }
}
