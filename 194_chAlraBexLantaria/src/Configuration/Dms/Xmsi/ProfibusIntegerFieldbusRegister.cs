using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	/// <summary>
	/// This class represents a fieldbus register.
	/// </summary>
	public abstract class ProfibusIntegerFieldbusRegister: ProfibusFieldbusRegister, IDmsIntegerFieldbusRegister
	{
		#region private fields

		private DigitalDataType _dataType;
		private ByteOrder _byteOrder;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the bit number in the destination register.
		/// </summary>
		/// <value>The bit number in the destination register.</value>
		/// <remarks>Always returns 0</remarks>
		public override byte DestinationBitNumber
		{
			// This register type always reports bit 0; any attempt to set a bit throws.
			get => 0;
			set => throw new NotSupportedException();
		}

		/// <summary>
		/// Gets the element definition used for serialization
		/// </summary>
		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		/// <summary>
		/// Gets or sets the data representation of the variable. Can be multiple 8- or 16-bit registers.
		/// </summary>
		/// <value>The data representation of the variable.</value>
		/// <exception cref="ArgumentException">if the data type is not valid</exception>
		public override DigitalDataType DataType
		{
			get { return _dataType; }
			set
			{
				// Only these eight types are accepted; every other DigitalDataType throws, and
				// _dataType keeps its previous value.
				if (value is DigitalDataType.SByte or DigitalDataType.Byte or DigitalDataType.Int16 or DigitalDataType.UInt16 or DigitalDataType.Int32 or DigitalDataType.UInt32 or DigitalDataType.Single or DigitalDataType.Double)
				{
					_dataType = value;
				}
				else
				{
					throw new ArgumentException(Properties.Resources.ProfibusIntegerFieldbusRegister_DataType_Exception_ValueNotAllowed);
				}
			}
		}

		/// <summary>
		/// Gets or sets the byte order.
		/// </summary>
		/// <value>The byte order of the data.</value>
		/// <remarks>If an incorrect byte order is passed as value for <see cref="DataType"/>, the default one will be returned</remarks>
		[SuppressMessage("style", "IDE0045", MessageId = "#IfElseToTernary", Justification = "#Shall stay so for readibility")]
		public override ByteOrder ByteOrder
		{
			get
			{
				var validByteOrders = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(DataType);
				// The stored value is kept even when invalid for the current DataType; the getter
				// re-checks on every read, so changing DataType later can silently switch the
				// returned order to the type's default without touching _byteOrder.
				return validByteOrders.Contains(_byteOrder) ? _byteOrder : ValidModbusTypeByteOrdering.GetDefaultModbusTypeByteOrdering(DataType);
			}
			set
			{
				_byteOrder = value;
			}
		}

		/// <summary>
		/// Get or sets the minimum IO value (lower hardware limit)
		/// </summary>
		public virtual decimal? MinFieldbusValue { get; set; }

		/// <summary>
		/// Get or sets the maximum IO value (upper hardware limit)
		/// </summary>
		public virtual decimal? MaxFieldbusValue { get; set; }

		/// <summary>
		/// Get or sets the minimum IO engineering value (lower hardware limit)
		/// </summary>
		public virtual float? MinEngValue { get; set; }

		/// <summary>
		/// Get or sets the maximum IO engineering value (upper hardware limit)
		/// </summary>
		public virtual float? MaxEngValue { get; set; }

		/// <summary>
		/// Calculates the scaling offset from Min/Max engineering value and min/max raw value.
		/// <para>ScalingOffset = MinRaw – ScalingFactor * MinEng</para>
		/// </summary>
		public double? ScalingOffset => (double?)MinFieldbusValue - ScalingFactor * MinEngValue;

		/// <summary>
		/// Calculates the scaling factor from Min/Max engineering value and min/max raw value.
		/// <para>ScalingFactor = (MaxRaw – MinRaw) / (MaxEng – MinEng)</para>
		/// </summary>
		public double? ScalingFactor => (double?)(MaxFieldbusValue - MinFieldbusValue) / (MaxEngValue - MinEngValue);

		/// <summary>
		/// Gets the register size in byte.
		/// </summary>
		/// <value>The register size in byte.</value>
		public override int ByteSize => DataType.GetByteSize();

		#endregion

		#region public constructor(s)

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfibusIntegerFieldbusRegister"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		protected ProfibusIntegerFieldbusRegister(Guid id) : base(id) => Init();

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfibusIntegerFieldbusRegister"/> class.
		/// </summary>
		protected ProfibusIntegerFieldbusRegister() => Init();

		#endregion

		#region CopyFrom

		/// <summary>
		/// Method used for copying a node
		/// </summary>
		/// <param name="sourceNode">The source node.</param>
		/// <param name="cloneManager">The clone manager.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
			Justification = "#High complexity is here for performance reasons.")]
		[DebuggerStepThrough]
		[DebuggerNonUserCode]
		[SuppressMessage("style", "IDE0020", MessageId = "#Base class copy in next version")]
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);

			//no need to refer to property for owned objects
			if (sourceNode is ProfibusIntegerFieldbusRegister profibusIntegerFieldbusRegister)
			{
				// DataType goes through its setter, so a source type outside the allowed set would
				// throw here. ByteOrder is not copied in this method.
				DataType = profibusIntegerFieldbusRegister.DataType;
				MinFieldbusValue = profibusIntegerFieldbusRegister.MinFieldbusValue;
				MaxFieldbusValue = profibusIntegerFieldbusRegister.MaxFieldbusValue;
				MaxEngValue = profibusIntegerFieldbusRegister.MaxEngValue;
				MinEngValue = profibusIntegerFieldbusRegister.MinEngValue;
			}
		}
		#endregion

		internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
		{
			// Registers of this type never report use on a real-time network, whether for an alarm
			// or a scalar component.
			return false;
		}

		internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
		{
			return false;
		}

		#region Init

		/// <summary>
		/// Initialize the register
		/// </summary>
		private void Init()
		{
			// Writes the field directly so the DataType setter check is skipped; UINT16 is in the
			// allowed set anyway. Must come before the raw limits, which are derived from
			// DataType.
			_dataType = DigitalDataType.UInt16;
			// ReSharper disable once VirtualMemberCallInConstructor
			ByteOrder = default(ByteOrder);
			// The raw limits start at the full range of UINT16; later DataType changes do not
			// update them.
			MaxFieldbusValue = (decimal)DataType.GetMaxValue();
			MinFieldbusValue = (decimal)DataType.GetMinValue();
		}
		#endregion

		#region Persistance definition
		/// <summary>
		/// Each entry reads and writes through the public properties, so loading a stored DataType
		/// runs the same check as the setter. The base definition is passed last so the inherited
		/// properties are persisted as well.
		/// </summary>
		public static readonly PersistedElementDefinition<ProfibusIntegerFieldbusRegister> PersistanceDefinition = new("ProfibusIntegerFieldbusRegister", new IPropertyDefinition<ProfibusIntegerFieldbusRegister>[] {
			new ObjectDefinition<ProfibusIntegerFieldbusRegister, DigitalDataType>(nameof(ProfibusIntegerFieldbusRegister.DataType), p => p.DataType, (p, value) => p.DataType = value, true),
			new ObjectDefinition<ProfibusIntegerFieldbusRegister, float?>(nameof(ProfibusIntegerFieldbusRegister.MaxEngValue), p => p.MaxEngValue, (p, value) => p.MaxEngValue = value, true),
			new ObjectDefinition<ProfibusIntegerFieldbusRegister, float?>(  nameof(ProfibusIntegerFieldbusRegister.MinEngValue), p => p.MinEngValue, (p, value) => p.MinEngValue = value, true),
			new ObjectDefinition<ProfibusIntegerFieldbusRegister, decimal?>(nameof(ProfibusIntegerFieldbusRegister.MaxFieldbusValue), p => p.MaxFieldbusValue, (p, value) => p.MaxFieldbusValue = value, true),
			new ObjectDefinition<ProfibusIntegerFieldbusRegister, decimal?>(nameof(ProfibusIntegerFieldbusRegister.MinFieldbusValue), p => p.MinFieldbusValue, (p, value) => p.MinFieldbusValue = value, true),
		}, ProfibusFieldbusRegister.PersistanceDefinition);
		#endregion PersistanceDefinition
	}
}
