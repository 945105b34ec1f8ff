namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ch.AlraBex.Lantaria.Common.Configuration;
	using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
	using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
	using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
	using ch.AlraBex.Lantaria.Common.Configuration.Validation;
	using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
	using ch.AlraBex.Lantaria.Persistance.Definitions;
	using ch.AlraBex.Lantaria.TransferFunctions;
	using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
	using ch.AlraBex.Lantaria.Vm600.Configuration;
	using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
	using InputChannel = Lantaria.Localization.Packages.Common.InputChannel;
	using Vm600InputChannel = Lantaria.Localization.Packages.Vm600.InputChannel;
	using CommonBase = Lantaria.Localization.Packages.Common.Base;
	using IVm600Card = ch.AlraBex.Lantaria.Vm600.Configuration.IVm600Card;

	/// <summary>
	/// Represents the configuration of the Dynamic input channel on the Xmx module.
	/// </summary>
	[LocalizedDisplayName(typeof(Xmx), "XmxDynamicInputChannel_ClassName")]
	public class XmxDynamicInputChannel : XmxInputChannel, IXmxDynamicInputChannel
	{
		/// <summary>
		/// Defines the persistence blueprint.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxDynamicInputChannel> PersistanceDefinition =
			new PersistedElementDefinition<XmxDynamicInputChannel>(nameof(XmxDynamicInputChannel),
				new IPropertyDefinition<XmxDynamicInputChannel>[]
				{
					new ObjectDefinition<XmxDynamicInputChannel, PhysicalValue>(nameof(HighPassAnalogFilter),
						inputChannel => inputChannel.HighPassAnalogFilter,
						(inputChannel, highPassAnalogFilter) => inputChannel.HighPassAnalogFilter = highPassAnalogFilter),
					new ObjectDefinition<XmxDynamicInputChannel, PhysicalValue>(nameof(AcInputRange),
						inputChannel => inputChannel.AcInputRange,
						(inputChannel, inputRange) => inputChannel.AcInputRange = inputRange)
				},
				id => new XmxDynamicInputChannel(id), XmxInputChannel.PersistanceDefinition);

		/// <summary>
		/// Gets the property definition capable of persisting this element.
		/// </summary>
		public override IElementDefinition ElementDefinition
		{
			// The blueprint chains to the base channel definition, so persisted data holds both
			// the base properties and the filter and range.
			get { return PersistanceDefinition; }
		}

		/// <summary>
		/// Default value for <see cref="HighPassAnalogFilter"/> 
		/// </summary>
		private static readonly PhysicalValue _defaultHpAnalogFilter = new PhysicalValue(3, SystemUnitsProvider.Units.Hertz);

		/// <summary>
		/// Gets the type of the configuration container node.
		/// </summary>
		protected override ConfigurationNodeType NodeType
		{
			// This node type identifies the channel within the configuration tree.
			get { return XmxConfigurationNodeTypeProvider.XmxDynamicInputChannel; }
		}

		/// <summary>
		/// Possible values of the sensor power supply device on the XMX module.
		/// </summary>
		private static readonly IEnumerable<PhysicalValue> _sensorPowerSupplyDevicePossibleValues = new[]
		{
			new PhysicalValue(24, SystemUnitsProvider.Units.Volt),
			new PhysicalValue(-24, SystemUnitsProvider.Units.Volt),
			new PhysicalValue(6, SystemUnitsProvider.Units.Milliampere),
		};

		/// <inheritdoc />
		protected override IEnumerable<PhysicalValue> SensorPowerSupplyDevicePossibleValues
		{
			// A 24 V, -24 V or 6 mA supply is offered to the sensor.
			get { return _sensorPowerSupplyDevicePossibleValues; }
		}

		/// <summary>
		/// Explicit reimplementation of the interface because the DeviceProperty has a specialized type.
		/// </summary>
		IVm600Card IVm600InputChannel.Device
		{
			// This returns the specialized Device through the interface type.
			get { return Device; }
		}

		/// <summary>
		/// Possible High Pass Filter values.
		/// </summary>
		public static readonly PhysicalValue[] PossibleHighPassAnalogFilterValues = new[]
		{
			new PhysicalValue(1, SystemUnitsProvider.Units.Hertz),
			new PhysicalValue(3, SystemUnitsProvider.Units.Hertz),
			new PhysicalValue(10, SystemUnitsProvider.Units.Hertz),
		};

		/// <summary>
		/// Gets or sets the selected Hight Pass analog filter frequency.
		/// </summary>
		[LocalizedDisplayName(typeof(Vm600InputChannel), "HighPassAnalogFilter")]
		public PhysicalValue HighPassAnalogFilter
		{
			get { return GetValue<PhysicalValue>(nameof(HighPassAnalogFilter)); }
			set { SetValue(value, nameof(HighPassAnalogFilter)); }
		}

		/// <summary>
		/// Gets or sets the selected input range value.
		/// </summary>
		[LocalizedDisplayName(typeof(InputChannel), "AcInputRange")]
		public PhysicalValue AcInputRange
		{
			get { return GetValue<PhysicalValue>(nameof(AcInputRange)); }
			set { SetValue(value, nameof(AcInputRange)); }
		}

		/// <summary>
		/// Gets the AC input ranges matching the output unit of the sensor chain.
		/// </summary>
		public IEnumerable<PhysicalValue> AcInputRanges
		{
			get
			{
				// Without a sensor chain, or with a non-voltage output, the current ranges are
				// offered.
				if (SensorChain == null || !SensorChain.IsOutputUnitVoltage)
					return CurrentAcInputRanges;
				return VoltageAcInputRanges;
			}
		}

		/// <summary>
		/// Gets the AC input ranges for a voltage output.
		/// </summary>
		public IEnumerable<PhysicalValue> VoltageAcInputRanges
		{
			get
			{
				// A new array is built on every call, so callers never share instances.
				return new[]
				{
					new PhysicalValue(0.1f, SystemUnitsProvider.Units.Volt),
					new PhysicalValue(0.25f, SystemUnitsProvider.Units.Volt),
					new PhysicalValue(0.5f, SystemUnitsProvider.Units.Volt),
					new PhysicalValue(1, SystemUnitsProvider.Units.Volt),
					new PhysicalValue(2.5f, SystemUnitsProvider.Units.Volt),
					new PhysicalValue(5, SystemUnitsProvider.Units.Volt),
					new PhysicalValue(10, SystemUnitsProvider.Units.Volt),
				};
			}
		}

		/// <summary>
		/// Gets the AC input ranges for a current output.
		/// </summary>
		public IEnumerable<PhysicalValue> CurrentAcInputRanges
		{
			get
			{
				// A new array is built on every call, in ascending order from 1 mA to 100 mA.
				return new[]
				{
					new PhysicalValue(1, SystemUnitsProvider.Units.Milliampere),
					new PhysicalValue(2.5f, SystemUnitsProvider.Units.Milliampere),
					new PhysicalValue(5, SystemUnitsProvider.Units.Milliampere),
					new PhysicalValue(10, SystemUnitsProvider.Units.Milliampere),
					new PhysicalValue(25, SystemUnitsProvider.Units.Milliampere),
					new PhysicalValue(50, SystemUnitsProvider.Units.Milliampere),
					new PhysicalValue(100, SystemUnitsProvider.Units.Milliampere),
				};
			}
		}

		/// <summary>
		/// Gets the AC measurement range in engineering units.
		/// </summary>
		[DependsOnProperty("AcInputRange")]
		public PhysicalValueRange EngineeringAcMeasurementRange
		{
			get
			{
				// A non-null electrical range implies that SensorChain is not null, because the
				// electrical range returns null without a chain. The validity flag from the
				// conversion is discarded.
				if (ElectricalAcMeasurementRange != null)
				{
					bool isValid;
					return SensorChain.GetPhysicalValueRange(TransferFunctionCalculationMode.Default,
						ElectricalAcMeasurementRange, out isValid);
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the AC measurement range in electrical units.
		/// </summary>
		[DependsOnProperty("AcInputRange")]
		public PhysicalValueRange ElectricalAcMeasurementRange
		{
			get
			{
				if (AcInputRange == null || SensorChain == null)
					return null;
				// The electrical range is symmetric around zero. For example, an AC input range of
				// 2.5 mA gives -2.5 mA to 2.5 mA.
				return new PhysicalValueRange(AcInputRange.Value * -1f, AcInputRange.Value, AcInputRange.Unit);
			}
		}

		/// <inheritdoc />
		public override PhysicalValue VoltageDcInputRange
		{
			// The DC input range for a voltage output is fixed at 20 V, independent of the AC
			// range.
			get { return new PhysicalValue(20, SystemUnitsProvider.Units.Volt); }
		}

		/// <inheritdoc />
		public override PhysicalValue CurrentDcInputRange
		{
			// The DC input range for a current output is fixed at 25 mA.
			get { return new PhysicalValue(25, SystemUnitsProvider.Units.Milliampere); }
		}

		/// <summary>
		/// Gets whether the high pass analog filter applies, i.e. the coupling is not DC.
		/// </summary>
		public bool HasHighPassAnalogFilter
		{
			// This is true for every coupling other than DC, not only AC.
			get { return Coupling != SignalCoupling.Dc; }
		}

		/// <inheritdoc />
		public override IVm600DeviceScalarDataEntity DcInputDataEntity
		{
			// This channel provides no DC input data entity.
			get { return null; }
		}

		/// <summary>
		/// This constructor is used by the persistence factory to recreate a stored channel with
		/// its existing id.
		/// </summary>
		internal XmxDynamicInputChannel(Guid id)
			: base(id) {}

		public XmxDynamicInputChannel(ISensorChain sensorChain)
			: base(sensorChain)
		{
			// Only this constructor applies the 3 Hz default filter. The id constructor leaves the
			// value to be filled in from persisted data.
			HighPassAnalogFilter = _defaultHpAnalogFilter;
		}

		#region Validation

		/// <inheritdoc />
		public override ValidationRuleSet GetValidationRules()
		{
			// The base channel rules are passed as the parent set, so they are checked along with
			// the rules added here.
			ValidationRuleSet baseRules = base.GetValidationRules();

			// The trailing predicate on each rule limits when it runs and keeps it from
			// dereferencing null values. The high pass filter is checked against the allowed
			// values only with AC coupling. A DC channel that still carries a filter value fails
			// the last rule.
			List<IValidationRule> rules = new List<IValidationRule>
			{
				// The physical quantity must not be null.
				new IsNotNullValidationRule<XmxDynamicInputChannel, PhysicalQuantity>(
					ValidationResultLevel.ActivationError, inputChannel => inputChannel.PhysicalQuantity),

				// The sensitivity must not be null.
				new IsNotNullValidationRule<XmxDynamicInputChannel, PhysicalValue>(
					ValidationResultLevel.ActivationError, inputChannel => inputChannel.SensitivityElectricalValue),

				// The physical unit must not be null.
				new IsNotNullValidationRule<XmxDynamicInputChannel, Unit>(
					ValidationResultLevel.ActivationError, inputChannel => inputChannel.SensitivityPhysicalUnit),

				// The AC input range must not be null.
				new IsNotNullValidationRule<XmxDynamicInputChannel, PhysicalValue>(
					ValidationResultLevel.ActivationError, inputChannel => inputChannel.AcInputRange),

				// The sensitivity unit and the element physical quantity must have the same physical quantity.
				new EqualsValidationRule<XmxDynamicInputChannel, UnitsGroup>(
					ValidationResultLevel.ActivationError,
					inputChannel => inputChannel.SensitivityElectricalValue.Unit.UnitsGroup,
					inputChannel => inputChannel.SignalTransmissionMode.GetPhysicalQuantity().UnitsGroup,
					inputChannel =>
						String.Format(Base.UnexpectedElectricalPhysicalQuantityValidation, inputChannel.PhysicalQuantity,
							inputChannel.SignalTransmissionMode, inputChannel.SensitivityElectricalValue.Unit.UnitsGroup),
					inputChannel => inputChannel.SensitivityElectricalValue != null),

				// The input range unit and the element physical unit must have the same physical quantity.
				new EqualsValidationRule<XmxDynamicInputChannel, UnitsGroup>(
					ValidationResultLevel.ActivationError, inputChannel => inputChannel.AcInputRange.Unit.UnitsGroup,
					inputChannel => inputChannel.SignalTransmissionMode.GetPhysicalQuantity().UnitsGroup,
					inputChannel =>
						String.Format(Base.UnexpectedElectricalPhysicalQuantityValidation, inputChannel.PhysicalQuantity,
							inputChannel.SignalTransmissionMode, inputChannel.AcInputRange.Unit.UnitsGroup),
					inputChannel =>
						inputChannel.AcInputRange != null && inputChannel.SensitivityPhysicalUnit != null),

				// The sensitivity and physical quantity must have the same physical quantity.
				new EqualsValidationRule<XmxDynamicInputChannel, UnitsGroup>(
					ValidationResultLevel.ActivationError,
					inputChannel => inputChannel.PhysicalQuantity.UnitsGroup,
					inputChannel => inputChannel.SensitivityPhysicalUnit.UnitsGroup,
					inputChannel =>
						String.Format(Base.UnexpectedPhysicalQuantityValidation, inputChannel.PhysicalQuantity.UnitsGroup,
							inputChannel.SensitivityPhysicalUnit.UnitsGroup),
					inputChannel =>
						inputChannel.PhysicalQuantity != null && inputChannel.SensitivityPhysicalUnit != null),

				// The high pass filter value must be from possible values.
				new EnumerableComparisonValidationRule<XmxDynamicInputChannel>(
					ValidationResultLevel.ActivationError,
					inputChannel => new[] {inputChannel.HighPassAnalogFilter},
					inputChannel => PossibleHighPassAnalogFilterValues,
					EnumerableComparisonType.SourceEnumerableMembersMustBeFrom,
					ia => String.Format(CommonBase.InvalidValue, "HighPassAnalogFilter"),
					inputChannel => inputChannel.Coupling == SignalCoupling.Ac && inputChannel.HighPassAnalogFilter != null,
					inputChannel => inputChannel.HighPassAnalogFilter),

				// The high pass filter value must be null in case of DC signal.
				new EqualsValidationRule<XmxDynamicInputChannel, Boolean>(
					ValidationResultLevel.ActivationError,
					inputChannel => inputChannel.HasHighPassAnalogFilter,
					inputChannel => false,
					ia => String.Format(CommonBase.InvalidValue, "Coupling"),
					ia => ia.Coupling == SignalCoupling.Dc && ia.HighPassAnalogFilter != null),
			};

			return new ValidationRuleSet(GetType(), rules, baseRules);
		}
		#endregion Validation

		/// <inheritdoc />
		protected override void HandleSensorChainChanged()
		{
			base.HandleSensorChainChanged();
			// The base handling runs first so that the new sensor chain is in place before the
			// default range is derived from its output unit.
			SetDefaultInputRange();
		}

		private void SetDefaultInputRange()
		{
			// A null sensor chain or sensor system sensitivity leaves the units group null. No
			// offered range then matches, and the default chosen below ends up null.
			UnitsGroup chainOutputUnitsGroup = SensorChain?.SensorSystemSensitivity?.OutputSensitivityUnit.UnitsGroup;
			// The current range is kept only when it still has the units group of the chain
			// output. Otherwise the largest matching range becomes the default, for example 10 V
			// for a voltage output or 100 mA for a current output. With no match, Max over an
			// empty sequence of a reference type yields null, and the not-null rule then reports
			// the missing AC input range.
			if(AcInputRange == null || !Equals(AcInputRange.Unit.UnitsGroup, chainOutputUnitsGroup))
				AcInputRange = AcInputRanges.Where(r => Equals(chainOutputUnitsGroup, r.Unit.UnitsGroup)).Max();
		}
	}
}
