/*
 * Abstract base for Profinet fieldbus registers that carry a scaled numeric value. It restricts
 * the data type to a fixed set of 16-, 32- and 64-bit integer and floating types, and derives the
 * byte size and an effective byte order from that type. It computes a linear scaling factor and
 * offset from optional engineering and fieldbus ranges. Setting a non-integer data type clears all
 * four range bounds, so scaling and the range checks in ValidateNode only matter for integer
 * types. CopyFrom and the static persistence definition move the same set of values, and both pass
 * the data type through its validating setter.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Abstract base class for a value field bus register of the Profinet interface protocol.
    /// </summary>
    public abstract class ProfinetFloatFieldbusRegister : ProfinetFieldbusRegister, IDmsFloatFieldbusRegister
    {
        #region members
        /// <summary>
        /// Backing field for DataType; the constructors write it directly, and all other
        /// assignments in this class go through the checking property.
        /// </summary>
        private DigitalDataType _dataType;
        /// <summary>
        /// Raw byte order as last set; it may not suit the current data type, in which case the
        /// ByteOrder getter substitutes that type's default.
        /// </summary>
        private ByteOrder _byteOrder;
        #endregion members

        #region properties
        /// <summary>
        /// Gets/sets the unit for the corresponding value.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public abstract Unit Unit { get; set; }

        /// <summary>
        /// Gets/sets the rectifier.
        /// </summary>
        public abstract Rectifier Rectifier { get; set; }

        public abstract Unit DefaultUnit { get; }

        /// <summary>
        /// Gets the persistance definition.
        /// </summary>
        /// <value>
        /// The persistance definition.
        /// </value>
        public override IElementDefinition ElementDefinition
        {
            // Returns the static PersistanceDefinition below, which chains to
            // ProfinetFieldbusRegister's definition.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets/sets the destination bit number.
        /// </summary>
        /// <exception cref="System.NotSupportedException">Value can't be saved for float registers</exception>
        public override byte DestinationBitNumber
        {
            // A value register has no bit position: reads always give 0 and any write throws
            // NotSupportedException.
            get { return 0; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        ///     Gets/sets the data type.
        /// </summary>
        /// <exception cref="System.ArgumentException">No valid 16 or 32bit type for XMSi.</exception>
        public override DigitalDataType DataType
        {
            get { return _dataType; }
            set
            {
                // Only these seven types are accepted; any other value throws before the field is
                // touched, so the current type is kept.
                if (value != DigitalDataType.UInt16 &&
                    value != DigitalDataType.Int16 &&
                    value != DigitalDataType.Int32 &&
                    value != DigitalDataType.Single &&
                    value != DigitalDataType.UInt32 &&
                    value != DigitalDataType.Int64 &&
                    value != DigitalDataType.Double)
                {
                    throw new ArgumentException("No valid 16 or 32bit type for XMSi.");
                }

                _dataType = value;

                // For a non-integer type all four bounds become null; switching from Int16 to
                // Single, for instance, therefore also makes ScalingFactor and ScalingOffset null.
                if (!value.IsIntegerType())
                {
                    MaxEngValue = null;
                    MinEngValue = null;
                    MaxFieldbusValue = null;
                    MinFieldbusValue = null;
                }
            }
        }

        /// <summary>
        /// Gets/sets the order of the bytes.
        /// </summary>
        /// <value>
        /// The byte order.
        /// </value>
        public sealed override ByteOrder ByteOrder
        {
            get
            {
                // The stored order is returned only if it is valid for the current data type,
                // otherwise the type's default is returned; changing DataType thus never exposes
                // an invalid order, and the stored choice reappears if the type is changed back to
                // one that allows it.
                if(ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(DataType).Contains(_byteOrder))
                {
                    return _byteOrder;
                }
                return ValidModbusTypeByteOrdering.GetDefaultModbusTypeByteOrdering(DataType);
            }
            set
            {
                _byteOrder = value;
            }
        }

        /// <summary>
        /// Min value on fieldbus
        /// </summary>
        public decimal? MinFieldbusValue { get; set; }

        /// <summary>
        /// Max value on fieldbus
        /// </summary>
        public decimal? MaxFieldbusValue { get; set; }

        /// <summary>
        /// Min engineering value
        /// </summary>
        public float? MinEngValue { get; set; }

        /// <summary>
        /// Max engineering value
        /// </summary>
        public float? MaxEngValue { get; set; }

        /// <summary>
        /// Compute scaling offset from engineering and fieldbus values
        /// </summary>
        public double? ScalingOffset => (double?)MinFieldbusValue - (ScalingFactor*MinEngValue);

        /// <summary>
        /// Compute scaling factor from engineering and fieldbus values
        /// </summary>
        public double? ScalingFactor => (double?)(MaxFieldbusValue - MinFieldbusValue)/ (MaxEngValue - MinEngValue);

        /// <summary>
        /// Gets the size in bytes on the fieldbus.
        /// </summary>
        /// <value>
        /// The bytes size.
        /// </value>
        public override int ByteSize
        {
            // Size is taken from the data type, so it changes whenever DataType is set.
            get { return DataType.GetByteSize(); }
        }
        #endregion properties

        #region constructors
        /// <summary>
        ///     Initializes a new instance of the <see cref="ProfinetFloatFieldbusRegister" /> class.
        /// </summary>
        /// <param name="id">Identifier.</param>
        protected ProfinetFloatFieldbusRegister(Guid id)
            : base(id)
        {
            // Writing the field directly sets the UInt16 default without running the setter; the
            // BigEndian order is still checked by the getter against the orders valid for UInt16.
            _dataType = DigitalDataType.UInt16;
            ByteOrder = ByteOrder.BigEndian;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProfinetFloatFieldbusRegister" /> class.
        /// </summary>
        protected ProfinetFloatFieldbusRegister()
        {
            // Same defaults as the id constructor.
            _dataType = DigitalDataType.UInt16;
            ByteOrder = ByteOrder.BigEndian;
        }
        #endregion constructors

        #region methods
        protected override void CopyFrom(ConfigurationNode source, ConfigCloneManager cloneManager)
        {
            // The base copy runs first, and the values below are applied on top of it.
            base.CopyFrom(source, cloneManager);

            // A source of another type contributes only what the base class copies.
            var source2 = source as ProfinetFloatFieldbusRegister;

            if (source2 != null)
            {
                Unit = source2.Unit;
                Rectifier = source2.Rectifier;
                // DataType is copied before the four bounds because its setter clears them for
                // non-integer types; copying the bounds afterwards keeps the source's values from
                // being erased.
                DataType = source2.DataType;
                MinFieldbusValue = source2.MinFieldbusValue;
                MaxFieldbusValue = source2.MaxFieldbusValue;
                MaxEngValue = source2.MaxEngValue;
                MinEngValue = source2.MinEngValue;
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Range checks run only for integer types, and each pair only when both ends are set.
            // The comparison is strict, so equal bounds fail, which keeps ScalingFactor's divisor
            // nonzero. Example: fieldbus 0..1000 with engineering -50..50 gives ScalingFactor
            // 1000/100 = 10 and ScalingOffset 0 - 10 * (-50) = 500, so under fieldbus = factor *
            // eng + offset, -50 maps to 0 and 50 to 1000.
            if (DataType.IsIntegerType())
            {
                if (MaxEngValue != null)
                {
                    if (MinEngValue != null)
                    {
                        // Reports an ActivationError unless MaxEngValue is strictly greater than
                        // MinEngValue.
                        this.ValidateProperty<IDmsFloatFieldbusRegister, float>(
                            fr => (float)MaxEngValue.Value,
                            ValidationResultLevel.ActivationError,
                            "No valid value.",
                            new ComparisonValidator<IDmsFloatFieldbusRegister, float>(ComparisonOperator.Greater,
                                                                                      (float)MinEngValue.Value),
                            results);
                    }
                }

                if (MaxFieldbusValue != null)
                {
                    if (MinFieldbusValue != null)
                    {
                        // Same check for the fieldbus range, compared as decimal.
                        this.ValidateProperty<IDmsFloatFieldbusRegister, decimal>(
                            fr => MaxFieldbusValue.Value,
                            ValidationResultLevel.ActivationError,
                            "No valid value.",
                            new ComparisonValidator<IDmsFloatFieldbusRegister, decimal>(ComparisonOperator.Greater,
                                                                                        MinFieldbusValue.Value),
                            results);
                    }
                }
            }
        }

        /// <summary>
        /// Registers of this kind are never reported as used by a real-time network alarm.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            return false;
        }

        /// <summary>
        /// Nor by a scalar component.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }
        #endregion methods

        #region persistance overrides
        /// <summary>
        /// Stores the unit, rectifier, data type and the four range bounds under the listed names
        /// and chains to ProfinetFieldbusRegister's definition for the inherited values. Loading
        /// assigns through the property setters, so a stored data type is validated like any other
        /// assignment.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfinetFloatFieldbusRegister> PersistanceDefinition =
            new PersistedElementDefinition<ProfinetFloatFieldbusRegister>(
                "ModbusFloatFieldbusRegisterACSys", 
                new IPropertyDefinition<ProfinetFloatFieldbusRegister>[]
                {
                    new ObjectDefinition<ProfinetFloatFieldbusRegister, Unit>("UnitACSys",
                                                 fieldbusRegister => fieldbusRegister.Unit,
                                                 (fieldbusRegister, unit) => fieldbusRegister.Unit = unit, true),

                    new ObjectDefinition<ProfinetFloatFieldbusRegister, Rectifier>("RectifierACSys",
                                                 fieldbusRegister => fieldbusRegister.Rectifier,
                                                 (fieldbusRegister, rectifier) => fieldbusRegister.Rectifier = rectifier,
                                                 true),

                    new ObjectDefinition<ProfinetFloatFieldbusRegister, DigitalDataType>("DataTypeACSys",
                                                        fieldbusRegister => fieldbusRegister.DataType,
                                                        (fieldbusRegister, dataType) => fieldbusRegister.DataType = dataType,
                                                        true),

                    new ObjectDefinition<ProfinetFloatFieldbusRegister, float?>("MaxEngValueACSys",
                                                 fieldbusRegister => fieldbusRegister.MaxEngValue,
                                                 (fieldbusRegister, value) => fieldbusRegister.MaxEngValue = value, true),

                    new ObjectDefinition<ProfinetFloatFieldbusRegister, float?>("MinEngValueACSys",
                                                 fieldbusRegister => fieldbusRegister.MinEngValue,
                                                 (fieldbusRegister, value) => fieldbusRegister.MinEngValue = value, true),

                    new ObjectDefinition<ProfinetFloatFieldbusRegister, decimal?>("MaxFieldbusValueACSys",
                                                 fieldbusRegister => fieldbusRegister.MaxFieldbusValue,
                                                 (fieldbusRegister, value) => fieldbusRegister.MaxFieldbusValue = value, true),

                    new ObjectDefinition<ProfinetFloatFieldbusRegister, decimal?>("MinFieldbusValueACSys",
                                                 fieldbusRegister => fieldbusRegister.MinFieldbusValue,
                                                 (fieldbusRegister, value) => fieldbusRegister.MinFieldbusValue = value, true)
                },
                ProfinetFieldbusRegister.PersistanceDefinition);

        #endregion persistance overrides
    }
}
