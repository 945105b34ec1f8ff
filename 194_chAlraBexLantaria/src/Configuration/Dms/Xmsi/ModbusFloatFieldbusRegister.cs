/*
 * Abstract base for Modbus registers that carry a numeric value scaled linearly between an
 * engineering range and a fieldbus range. The DataType setter restricts the allowed types and
 * clears all four range bounds for non-integer types, and validation checks ranges only for
 * integer types. ByteOrder falls back to the data type's default when the stored order is not
 * valid for it. Derived classes supply Unit, DefaultUnit and Rectifier. The static constructor
 * registers seven persisted properties chained to ModbusFieldbusRegister's definition.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Linq;
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public abstract class ModbusFloatFieldbusRegister : ModbusFieldbusRegister, IDmsFloatFieldbusRegister, ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers.IDmsFloatCommunicationInterfaceRegister, ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers.ICommunicationInterfaceRegister, IConfigurationNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml.IConfigurationSerializationReferenceable, ISupportAutoNaming, ch.AlraBex.Lantaria.Model.IElementDescriptor, System.ComponentModel.INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, ch.AlraBex.Lantaria.Persistance.Definitions.IIdentifiableDefinedObject, ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject, ch.AlraBex.Lantaria.Persistance.Definitions.IDefinitionCapableObject, IRenewIdAble, IFieldbusRegister
	{
		private ByteOrder _byteOrder;

		private DigitalDataType _dataType;

		public abstract Unit Unit { get; set; }

		public abstract Unit DefaultUnit { get; }

		public abstract Rectifier Rectifier { get; set; }

		public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Fixed at bit 0; assigning any value throws NotSupportedException.
		/// </summary>
		public override byte DestinationBitNumber
		{
			get
			{
				return 0;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public override DigitalDataType DataType
		{
			get
			{
				return _dataType;
			}
			set
			{
				// Only these eleven numeric types are accepted; any other value throws
				// ArgumentException and leaves the current type unchanged.
				if (value != DigitalDataType.Single && value != DigitalDataType.SByte && value != DigitalDataType.Byte && value != DigitalDataType.Int16 && value != DigitalDataType.UInt16 && value != DigitalDataType.Int32 && value != DigitalDataType.UInt32 && value != DigitalDataType.Int64 && value != DigitalDataType.UInt64 && value != DigitalDataType.Double && value != DigitalDataType.Half)
				{
					throw new ArgumentException(global::StringTable.Get(59638));
				}
				_dataType = value;
				// Switching to a type that IsIntegerType rejects discards all four bounds, so
				// ScalingFactor and ScalingOffset become null.
				if (!DigitalDataTypeExtension.IsIntegerType(value))
				{
					MaxEngValue = null;
					MinEngValue = null;
					MaxFieldbusValue = null;
					MinFieldbusValue = null;
				}
			}
		}

		public sealed override ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder ByteOrder
		{
			get
			{
				// A one-byte value has no byte ordering, so BigEndian is reported whatever is
				// stored.
				if (ByteSize == 1)
				{
					return ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder.BigEndian;
				}
				// The stored order is kept in _byteOrder even when invalid, so it becomes visible
				// again if DataType later changes to a type that allows it.
				if (ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(DataType).Contains(_byteOrder))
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

		public decimal? MinFieldbusValue { get; set; }

		public decimal? MaxFieldbusValue { get; set; }

		public float? MinEngValue { get; set; }

		public float? MaxEngValue { get; set; }

		/// <summary>
		/// Null if any bound is null. Example: fieldbus 0..32000 and engineering -10..10 give a
		/// factor of 1600 and an offset of 0 - 1600 * -10 = 16000.
		/// </summary>
		public double? ScalingOffset => (double?)MinFieldbusValue - ScalingFactor * MinEngValue;

		/// <summary>
		/// Slope from engineering units to fieldbus units, computed in double from the decimal and
		/// float bounds.
		/// </summary>
		public double? ScalingFactor => (double?)(MaxFieldbusValue - MinFieldbusValue) / (MaxEngValue - MinEngValue);

		/// <summary>
		/// Follows DataType, so ByteOrder's one-byte check changes with it.
		/// </summary>
		public override int ByteSize => DigitalDataTypeExtension.GetByteSize(DataType);

		public static readonly PersistedElementDefinition<ModbusFloatFieldbusRegister> PersistanceDefinition;

		protected ModbusFloatFieldbusRegister(Guid id)
			: base(id)
		{
			// The field is set directly, bypassing the setter's checks and range clearing; Single
			// is the starting type.
			_dataType = DigitalDataType.Single;
			// SwapWords is used only while it is in the valid orderings for the current type;
			// otherwise the getter returns that type's default.
			ByteOrder = ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder.SwapWords;
		}

		protected ModbusFloatFieldbusRegister()
		{
			_dataType = DigitalDataType.Single;
			ByteOrder = ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder.SwapWords;
		}

		protected override void CopyFrom(ConfigurationNode source, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
		{
			base.CopyFrom(source, cloneManager);
			if (source is ModbusFloatFieldbusRegister modbusFloatFieldbusRegister)
			{
				// Unit and Rectifier are read through the source's getters, so the copy receives
				// the filtered values, which may be null.
				Unit = modbusFloatFieldbusRegister.Unit;
				Rectifier = modbusFloatFieldbusRegister.Rectifier;
				// DataType is copied before the bounds, because its setter may clear them; the
				// reverse order would lose copied ranges.
				DataType = modbusFloatFieldbusRegister.DataType;
				MinFieldbusValue = modbusFloatFieldbusRegister.MinFieldbusValue;
				MaxFieldbusValue = modbusFloatFieldbusRegister.MaxFieldbusValue;
				MaxEngValue = modbusFloatFieldbusRegister.MaxEngValue;
				MinEngValue = modbusFloatFieldbusRegister.MinEngValue;
			}
		}

		protected override void ValidateNode(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultCollection results)
		{
			base.ValidateNode(results);
			// For non-integer types no range check runs at all.
			if (!DigitalDataTypeExtension.IsIntegerType(DataType))
			{
				return;
			}
			// Each comparison runs only when both of its bounds are present, and it requires Max
			// to be strictly greater than Min, at activation-error level.
			if (MaxEngValue.HasValue)
			{
				float? minEngValue = MinEngValue;
				if (minEngValue.HasValue)
				{
					ch.AlraBex.Lantaria.Common.Configuration.Validation.ConfigurationValidable.ValidateProperty(this, (IDmsFloatFieldbusRegister fr) => MaxEngValue.Value, ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, global::StringTable.Get(59577), new ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators.ComparisonValidator<IDmsFloatFieldbusRegister, float>(ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators.ComparisonOperator.Greater, MinEngValue.Value), results);
				}
			}
			// Returning here skips only the fieldbus check, since the engineering check has
			// already run.
			if (!MaxFieldbusValue.HasValue)
			{
				return;
			}
			decimal? minFieldbusValue = MinFieldbusValue;
			if (minFieldbusValue.HasValue)
			{
				ch.AlraBex.Lantaria.Common.Configuration.Validation.ConfigurationValidable.ValidateProperty(this, (IDmsFloatFieldbusRegister fr) => MaxFieldbusValue.Value, ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, global::StringTable.Get(59547), new ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators.ComparisonValidator<IDmsFloatFieldbusRegister, decimal>(ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators.ComparisonOperator.Greater, MinFieldbusValue.Value), results);
			}
		}

		/// <summary>
		/// Neither overload ever reports use on the real-time network.
		/// </summary>
		internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
		{
			return false;
		}

		internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
		{
			return false;
		}

		/// <summary>
		/// All seven properties are marked referencable, covering unit, rectifier, data type, the
		/// engineering range and the fieldbus range.
		/// </summary>
		static ModbusFloatFieldbusRegister()
		{
			string name = global::StringTable.Get(59508);
			ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<ModbusFloatFieldbusRegister>[] propertyDefinitions = new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<ModbusFloatFieldbusRegister>[7]
			{
				new ObjectDefinition<ModbusFloatFieldbusRegister, Unit>(
global::StringTable.Get(59432),
(fieldbusRegister) => fieldbusRegister.Unit, delegate(ModbusFloatFieldbusRegister fieldbusRegister, Unit unit)
				{
					fieldbusRegister.Unit = unit;
				}, isReferencable: true),
				new ObjectDefinition<ModbusFloatFieldbusRegister, Rectifier>(
global::StringTable.Get(59445),
(fieldbusRegister) => fieldbusRegister.Rectifier, delegate(ModbusFloatFieldbusRegister fieldbusRegister, Rectifier rectifier)
				{
					fieldbusRegister.Rectifier = rectifier;
				}, isReferencable: true),
				new ObjectDefinition<ModbusFloatFieldbusRegister, DigitalDataType>(
global::StringTable.Get(59392),
(fieldbusRegister) => fieldbusRegister.DataType, delegate(ModbusFloatFieldbusRegister fieldbusRegister, DigitalDataType dataType)
				{
					fieldbusRegister.DataType = dataType;
				}, isReferencable: true),
				new ObjectDefinition<ModbusFloatFieldbusRegister, float?>(
global::StringTable.Get(59814),
(fieldbusRegister) => fieldbusRegister.MaxEngValue, delegate(ModbusFloatFieldbusRegister fieldbusRegister, float? value)
				{
					fieldbusRegister.MaxEngValue = value;
				}, isReferencable: true),
				new ObjectDefinition<ModbusFloatFieldbusRegister, float?>(
global::StringTable.Get(59068),
(fieldbusRegister) => fieldbusRegister.MinEngValue, delegate(ModbusFloatFieldbusRegister fieldbusRegister, float? value)
				{
					fieldbusRegister.MinEngValue = value;
				}, isReferencable: true),
				new ObjectDefinition<ModbusFloatFieldbusRegister, decimal?>(
global::StringTable.Get(59008),
(fieldbusRegister) => fieldbusRegister.MaxFieldbusValue, delegate(ModbusFloatFieldbusRegister fieldbusRegister, decimal? value)
				{
					fieldbusRegister.MaxFieldbusValue = value;
				}, isReferencable: true),
				new ObjectDefinition<ModbusFloatFieldbusRegister, decimal?>(
global::StringTable.Get(59025),
(fieldbusRegister) => fieldbusRegister.MinFieldbusValue, delegate(ModbusFloatFieldbusRegister fieldbusRegister, decimal? value)
				{
					fieldbusRegister.MinFieldbusValue = value;
				}, isReferencable: true)
			};
			// No factory is passed because the class is abstract; derived definitions such as the
			// constant register's chain to this one.
			PersistanceDefinition = new PersistedElementDefinition<ModbusFloatFieldbusRegister>(name, propertyDefinitions, ModbusFieldbusRegister.PersistanceDefinition);
		}

	}
}
