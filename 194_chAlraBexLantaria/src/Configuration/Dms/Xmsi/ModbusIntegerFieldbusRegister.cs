using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	/// <summary>
	/// Represents a Modbus register holding at least one Integer value to publish.
	/// </summary>
	/// <remarks>
	/// This class is the base class of every Modbus register that can publish single integer values like:
	/// <list type="bullet">
	/// <item>
	/// A full integer representation of a single engineering value (e.g. measurement)
	/// </item>
	/// <item>
	/// A state representation in an arrays of bits within a register
	/// </item>
	/// <item>
	/// A single alarm state
	/// </item>
	/// </list>
	/// </remarks>
	public abstract class ModbusIntegerFieldbusRegister : ModbusFieldbusRegister, IDmsIntegerFieldbusRegister
	{
		/// <summary>
		/// Represents the persistence definition of this element.
		/// </summary>
		public static readonly PersistedElementDefinition<ModbusIntegerFieldbusRegister> PersistanceDefinition;

		/// <summary>
		/// Represents the persistence definition of this element.
		/// </summary>
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Gets the data type whose size corresponds to the count of bytes covered by this register when ordered in big endian order.
		/// </summary>
		/// <value>  The data type. </value>
		public override DigitalDataType DataType
		{
			get => _dataType;
			set
			{
				// Only these data types are accepted; any other value throws and leaves the
				// previous data type in place.
				if (value == DigitalDataType.Byte ||
				    value == DigitalDataType.Int16 || value == DigitalDataType.UInt16 || value == DigitalDataType.Int32 ||
				    value == DigitalDataType.UInt32 || value == DigitalDataType.Int64 || value == DigitalDataType.UInt64 ||
				    value == DigitalDataType.Single || value == DigitalDataType.Double)
				{
					_dataType = value;
				}
				else
				{
					throw new ArgumentException("The specified data type is not valid.");
				}
			}
		}

		/// <summary>
		/// Index of the destination bit when the register contains a bitfield or a state value.
		/// </summary>
		public override byte DestinationBitNumber
		{
			get
			{
				// An integer register holds a whole value rather than a single bit, so the
				// destination bit is always zero and cannot be set.
				return 0;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets the byte order of the stored data type.
		/// </summary>
		public override ByteOrder ByteOrder
		{
			get
			{
				// A single-byte value has no byte ordering to choose, so big endian is reported
				// regardless of the stored order.
				if (ByteSize == 1)
				{
					return ByteOrder.BigEndian;
				}

				// A stored order not valid for the current data type is never returned; the type's
				// default order is substituted, so changing DataType can change the effective
				// order without touching _byteOrder.
				return ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(DataType).Contains(_byteOrder) ? _byteOrder : ValidModbusTypeByteOrdering.GetDefaultModbusTypeByteOrdering(DataType);
			}

			set
			{
				// Stored without validation; the getter decides whether this value is usable for
				// the data type in effect at read time.
				_byteOrder = value;
			}
		}

		/// <summary>
		/// Minimum value in Fieldbus representation of this communication register.
		/// </summary>
		public virtual decimal? MinFieldbusValue { get; set; }

		/// <summary>
		/// Maximum value in Fieldbus representation of this communication register.
		/// </summary>
		public virtual decimal? MaxFieldbusValue { get; set; }

		/// <summary>
		/// Minimum value in Engineering representation of the component to publish over modbus registers.
		/// </summary>
		public virtual float? MinEngValue { get; set; }

		/// <summary>
		/// Maximum value in Engineering representation of the component to publish over modbus registers.
		/// </summary>
		public virtual float? MaxEngValue { get; set; }

		/// <summary>
		/// Gets the offset between eng values and scaled values.
		/// </summary>
		/// <remarks>
		/// The calculation takes places as follows: FieldbusValue = EngValue * ScalingFactor + ScalingOffset.
		/// </remarks>
		public double? ScalingOffset => (double?)MinFieldbusValue - ScalingFactor * MinEngValue;

		/// <summary>
		/// Gets the factor between eng values and scaled values.
		/// </summary>
		/// <remarks>
		/// The calculation takes places as follows: FieldbusValue = EngValue * ScalingFactor + ScalingOffset.
		/// </remarks>
		public double? ScalingFactor => (double?)(MaxFieldbusValue - MinFieldbusValue) / (MaxEngValue - MinEngValue);

		/// <summary>
		/// Gets the size in bytes of the value to be sent regarding the data type.
		/// </summary>
		public override int ByteSize
		{
			get
			{
				// ByteSize follows DataType, so changing the data type also changes the size and
				// possibly the effective byte order.
				return DataType.GetByteSize();
			}
		}

		static ModbusIntegerFieldbusRegister()
		{
			IPropertyDefinition<ModbusIntegerFieldbusRegister>[] propertyDefinitions =
			{
				new ObjectDefinition<ModbusIntegerFieldbusRegister, DigitalDataType>("DataType",
				                                                                     fieldbusRegister => fieldbusRegister.DataType,
				                                                                     (fieldbusRegister, dataType) => fieldbusRegister.DataType = dataType, true),

				new ObjectDefinition<ModbusIntegerFieldbusRegister, float?>("MaxEngValue",
				                                                             fieldbusRegister => fieldbusRegister.MaxEngValue,
				                                                             (fieldbusRegister, value) => fieldbusRegister.MaxEngValue = value, true),

				new ObjectDefinition<ModbusIntegerFieldbusRegister, float?>("MinEngValue",
				                                                             fieldbusRegister => fieldbusRegister.MinEngValue,
				                                                             (fieldbusRegister, value) => fieldbusRegister.MinEngValue = value, true),

				new ObjectDefinition<ModbusIntegerFieldbusRegister, decimal?>("MaxFieldbusValue",
				                                                               fieldbusRegister => fieldbusRegister.MaxFieldbusValue,
				                                                               (fieldbusRegister, value) => fieldbusRegister.MaxFieldbusValue = value, true),

				new ObjectDefinition<ModbusIntegerFieldbusRegister, decimal?>("MinFieldbusValue",
				                                                               fieldbusRegister => fieldbusRegister.MinFieldbusValue,
				                                                               (fieldbusRegister, value) => fieldbusRegister.MinFieldbusValue = value, true)
			};

			// The base definition is passed in so the properties persisted by
			// ModbusFieldbusRegister are stored together with the five declared here.
			PersistanceDefinition = new PersistedElementDefinition<ModbusIntegerFieldbusRegister>("ModbusIntegerFieldbusRegister", propertyDefinitions, ModbusFieldbusRegister.PersistanceDefinition);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModbusIntegerFieldbusRegister"/> class.
		/// </summary>
		/// <param name="id">
		/// The identifier.
		/// </param>
		protected ModbusIntegerFieldbusRegister(Guid id)
			: base(id)
		{
			Init();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModbusIntegerFieldbusRegister"/> class.
		/// </summary>
		/// <remarks>
		/// Used by serialization and to create default settings.
		/// </remarks>
		protected ModbusIntegerFieldbusRegister()
		{
			Init();
		}

		/// <summary>
		/// Copies the data attributes from a source object to here except the parent Router and children.
		/// </summary>
		/// <param name="source">
		/// Source (resource) object.
		/// </param>
		/// <param name="cloneManager">
		/// Clone Manager that needs to be used to clone sub-objects.
		/// </param>
		protected override void CopyFrom(ConfigurationNode source, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(source, cloneManager);

			// A source of another register type keeps only what the base copy transferred; the
			// range and type settings here stay unchanged.
			if (source is ModbusIntegerFieldbusRegister typedSource)
			{
				// DataType is copied through its setter, so an invalid source type would throw
				// here after the base part has already been copied.
				DataType = typedSource.DataType;
				MinFieldbusValue = typedSource.MinFieldbusValue;
				MaxFieldbusValue = typedSource.MaxFieldbusValue;
				MaxEngValue = typedSource.MaxEngValue;
				MinEngValue = typedSource.MinEngValue;
			}
		}

		internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
		{
			// Registers of this kind are never counted as used on the real-time network, for
			// alarms or for scalar components.
			return false;
		}

		internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
		{
			return false;
		}

		private void Init()
		{
			// The backing field is assigned directly, so the default UInt16 is set without passing
			// through the setter's type check.
			_dataType = DigitalDataType.UInt16;
			// Undefined is not expected to be a valid order for UInt16, so the ByteOrder getter
			// then falls back to the type's default order.
			ByteOrder = ByteOrder.SwapWords;
			// The default fieldbus range spans the full range of UInt16, so a freshly created
			// register maps onto every representable raw value.
			MaxFieldbusValue = (decimal)DataType.GetMaxValue();
			MinFieldbusValue = (decimal)DataType.GetMinValue();
		}

		private ByteOrder _byteOrder;
		private DigitalDataType _dataType;
	}
}
