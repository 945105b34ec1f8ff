#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
	/// <summary>
	/// Provides an abstract <see cref="ProfibusMappingAdapter"/> for float value registers for Profibus.
	/// </summary>
	public abstract class ProfibusFloatValueMappingAdapter : ProfibusMappingAdapter
	{
		/// <summary>
		/// List of supported <see cref="DigitalDataType"/>.
		/// </summary>
		private static readonly List<ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType> _supportedDataTypesList = new()
		{
			global::ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType.Single,
			global::ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType.Int32,
			global::ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType.Int16,
			global::ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType.UInt16,
			global::ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType.Counter16SignedAnd15Bits,
		};

		/// <summary>
		/// Gets the data type editable.
		/// </summary>
		/// <value>
		/// The data type editable.
		/// </value>
		public override ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType DataType
		{
			// Register is null when Configuration is not a ProfibusFloatFieldbusRegister, so these
			// accessors then throw.
			get => Register.DataType;

			set => Register.DataType = value;
		}


		/// <summary>
		/// Gets the default unit.
		/// </summary>
		/// <value>
		/// The default unit.
		/// </value>
		public override Unit DefaultUnit => Register.DefaultUnit;


		/// <summary>
		/// Gets a value indicating whether the data type editing toggle is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if the data type editing toggle must be enabled; otherwise, <c>false</c>.
		/// </value>
		public override bool IsDataTypeReadOnly => false;

		/// <summary>
		/// Gets the field bus value of the maximum.
		/// </summary>
		/// <value>
		/// The maximum value of the minimum maximum range.
		/// </value>
		public override decimal? MaxFieldbusValue
		{
			get => this.Register.MaxFieldbusValue;

			set => this.Register.MaxFieldbusValue = value;
		}

		/// <summary>
		/// Gets the field bus value of the minimum.
		/// </summary>
		/// <value>
		/// The minimum field bus value.
		/// </value>
		public override decimal? MinFieldbusValue
		{
			get => Register.MinFieldbusValue;

			set => Register.MinFieldbusValue = value;
		}

		/// <summary>
		/// Gets the maximum engineering value.
		/// </summary>
		/// <value>
		/// The maximum engineering value.
		/// </value>
		public override float? MaxEngValue
		{
			get => Register.MaxEngValue;

			set => Register.MaxEngValue = value;
		}

		/// <summary>
		/// Gets the minimum engineering value.
		/// </summary>
		/// <value>
		/// The minimum engineering value.
		/// </value>
		public override float? MinEngValue
		{
			get => Register.MinEngValue;

			set => Register.MinEngValue = value;
		}
		/// <summary>
		/// Gets the decode factor.
		/// </summary>
		/// <value>
		/// The decode factor.
		/// </value>
		public override float? DecodeFactor
		{
			get
			{
				const double dividend = 1d;
				var divisor = Register.ScalingFactor;
				// The decode factor is the reciprocal of the scaling factor; for example,
				// ScalingFactor 0.1 gives 10. A null ScalingFactor yields null, and a zero one
				// yields infinity from the double division.
				return divisor.HasValue ? (float)(dividend / divisor.Value) : null;
			}
		}

		/// <summary>
		/// Gets the decode offset.
		/// </summary>
		/// <value>
		/// The decode offset.
		/// </value>
		public override float? DecodeOffset
		{
			get
			{
				// The offset is negated and divided by the same factor. For example, ScalingOffset
				// 5 with ScalingFactor 0.1 gives -50, so raw * DecodeFactor + DecodeOffset equals
				// (raw - ScalingOffset) / ScalingFactor.
				var dividend = Register.ScalingOffset.HasValue ? -Register.ScalingOffset.Value : null as double?;
				var divisor = Register.ScalingFactor;
				// The result is null unless both the offset and the factor are set.
				return dividend.HasValue && divisor.HasValue ? (float)(dividend.Value / divisor.Value) : null;
			}
		}

		/// <summary>
		/// Gets the unit editing toggle.
		/// </summary>
		/// <value>
		/// The unit editing toggle.
		/// </value>
		public override Unit Unit
		{
			get
			{
				// A unit already stored on the register takes precedence over the interface
				// default.
				if (Register.Unit != null)
				{
					return Register.Unit;
				}

				// Nothing is stored on this path, so the default lookup runs again on the next
				// read.
				if (Register.ConfigurationItem == null || PhysicalQuantity == null)
				{
					return null;
				}

				// Reading Unit may store a default into the register. After that, UseDefaultValue
				// reads false, and UnitEditable can trigger the same write. First throws if no
				// default unit matches the physical quantity.
				Register.Unit = CommunicationInterface.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == PhysicalQuantity.SystemName).Unit;

				return Register.Unit;
			}

			// Without a configuration item, any assigned unit is discarded and the register unit
			// is cleared.
			set => Register.Unit = Register.ConfigurationItem != null ? value : null;
		}

		/// <summary>
		/// Gets the rectifier editing toggle.
		/// </summary>
		/// <value>
		/// The rectifier editing toggle.
		/// </value>
		public override Rectifier Rectifier
		{
			get => Register.Rectifier;

			set => Register.Rectifier = value;
		}


		/// <summary>
		/// Gets a value indicating whether to use default value.
		/// </summary>
		/// <value>
		/// <c>true</c> to use default value.
		/// </value>
		public override bool UseDefaultValue => Register.Unit == null && Register.Rectifier == null;

		/// <summary>
		/// Gets a value indicating whether the minimum maximum range is editable.
		/// </summary>
		/// <value>
		/// <c>true</c> if the minimum maximum range is editable; otherwise, <c>false</c>.
		/// </value>
		public override bool MinimumMaximumRangeEditable => DataType.IsIntegerType();

		/// <summary>
		/// Gets a value indicating whether the rectifier is editable.
		/// </summary>
		/// <value>
		/// <c>true</c> if the rectifier is editable; otherwise, <c>false</c>.
		/// </value>
		public override bool RectifierEditable => Rectifier != null;

		/// <summary>
		/// Gets a value indicating whether the unit is editable.
		/// </summary>
		/// <value>
		/// <c>true</c> if the unit is editable; otherwise, <c>false</c>.
		/// </value>
		public override bool UnitEditable => this.Unit != null;

		/// <summary>
		/// Gets the register.
		/// </summary>
		/// <value>
		/// The register.
		/// </value>
		private ProfibusFloatFieldbusRegister Register => Configuration as ProfibusFloatFieldbusRegister;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfibusFloatValueMappingAdapter"/> class.
		/// </summary>
		/// <param name="server">The <see cref="IProfibusSlotAdapter" />.</param>
		protected ProfibusFloatValueMappingAdapter(IProfibusSlotAdapter server)
			: base(server)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfibusFloatValueMappingAdapter"/> class.
		/// </summary>
		/// <param name="server">The <see cref="IProfibusSlotAdapter" />.</param>
		/// <param name="register">The configuration.</param>
		protected ProfibusFloatValueMappingAdapter(IProfibusSlotAdapter server, ProfibusFloatFieldbusRegister register)
			: base(server, register)
		{
		}

		/// <summary>
		/// Gets the supported data types.
		/// </summary>
		/// <returns></returns>
		public override List<ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType> SupportedDataTypes()
		{
			// Every caller and every adapter instance receives the same static list instance.
			return _supportedDataTypesList;
		}
	}
}
