using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public abstract partial class DmsXtranInputChannel : ConfigurationNode, IDmsInputChannel, IBooleanEntityProvider
	{
		public const string EnumNameParameterName = "Name";

		public const string EnumDescriptionParameterName = "Description";

		public const string EnumStateParameterName = "IsDisabled";

		public const string EnumSensorOrientationParameterName = "SensorOrientation";

		public const string EnumPhysicalQuantityParameterName = "PhysicalQuantity";

		public const string EnumSignalTransmissionModeParameterName = "SignalTransmissionMode";

		public const string EnumSensitivityElectricalValueParameterName = "SensitivityElectricalValue";

		public const string EnumSensitivityElectricalUnitParameterName = "SensitivityPhysicalUnit";

		public const string EnumInputRangeParameterName = "InputRange";

		public static readonly SignalTransmissionMode[] AvailableSignalTransmissionModes = new SignalTransmissionMode[2]
		{
			SignalTransmissionMode.Voltage,
			SignalTransmissionMode.Current
		};

		public static readonly PhysicalValue[] AcdcRangeVoltageMode = new PhysicalValue[]
		{
			new PhysicalValue(1f, SystemUnitsProvider.Units.Volt, true),
			new PhysicalValue(2f, SystemUnitsProvider.Units.Volt, true),
			new PhysicalValue(5f, SystemUnitsProvider.Units.Volt, true),
			new PhysicalValue(10f, SystemUnitsProvider.Units.Volt, true),
			new PhysicalValue(20f, SystemUnitsProvider.Units.Volt, true)
		};

		public static readonly PhysicalValue[] AcdcRangeCurrentMode = new PhysicalValue[]
		{
			new PhysicalValue(0.005f, SystemUnitsProvider.Units.Ampere, true),
			new PhysicalValue(0.01f, SystemUnitsProvider.Units.Ampere, true),
			new PhysicalValue(0.02f, SystemUnitsProvider.Units.Ampere, true)
		};

		public static readonly PhysicalValue AuxiliaryInputChannelVoltageMode = new PhysicalValue(10f, SystemUnitsProvider.Units.Volt, true);

		public static readonly PhysicalValue AuxiliaryInputChannelCurrentMode = new PhysicalValue(20f, SystemUnitsProvider.Units.Milliampere, true);

		private static readonly Duration _defaultSensorOkCheckDelay = new Duration(1.0, DurationUnit.Second);

		private SignalTransmissionMode _signalTransmissionMode;

		private PhysicalValue _sensorOkCheckUpperLimit;

		private PhysicalValue _sensorOkCheckLowerLimit;

		private IBooleanEntity[] _booleanEntities;

		private ISensorChain _sensorChain;

		public static readonly PersistedElementDefinition<DmsXtranInputChannel> PersistanceDefinition = new PersistedElementDefinition<DmsXtranInputChannel>("DmsXtranInputChannel", new IPropertyDefinition<DmsXtranInputChannel>[]
		{
			new ObjectDefinition<DmsXtranInputChannel, SignalTransmissionMode>("SignalTransmissionMode", c => c._signalTransmissionMode, (c, v) => c._signalTransmissionMode = v, true),
			new ObjectDefinition<DmsXtranInputChannel, PhysicalValue>("SensorOkCheckUpperLimit", c => c._sensorOkCheckUpperLimit, (c, v) => c._sensorOkCheckUpperLimit = v, false),
			new ObjectDefinition<DmsXtranInputChannel, PhysicalValue>("SensorOkCheckLowerLimit", c => c._sensorOkCheckLowerLimit, (c, v) => c._sensorOkCheckLowerLimit = v, false),
			new ObjectDefinition<DmsXtranInputChannel, Duration>("SensorOkCheckDelay", c => c.SensorOkCheckDelay, (c, v) => c.SensorOkCheckDelay = v, true),
			new ObjectDefinition<DmsXtranInputChannel, SensorOrientationValue>("SensorOrientation", c => c.SensorOrientation, (c, v) => c.SensorOrientation = v, false)
		}, ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty("Parent")]
		public DmsXtranModule Module => GetValue<DmsXtranModule>();

		DmsModule IDmsInputChannel.Module => Module;

		public SignalTransmissionMode SignalTransmissionMode
		{
			get
			{
				return _signalTransmissionMode;
			}
			set
			{
				if (_signalTransmissionMode != value)
				{
					_signalTransmissionMode = value;
					HandleSignalTransmissionModeChanged();
					RaisePropertyChanged(nameof(SignalTransmissionMode));
				}
			}
		}

		public PhysicalValue SensorOkCheckUpperLimit
		{
			get => _sensorOkCheckUpperLimit ?? DefaultSensorOkCheckUpperLimit;
			set => _sensorOkCheckUpperLimit = value;
		}

		public PhysicalValue SensorOkCheckLowerLimit
		{
			get => _sensorOkCheckLowerLimit ?? DefaultSensorOkCheckLowerLimit;
			set => _sensorOkCheckLowerLimit = value;
		}

		public Duration SensorOkCheckDelay { get; set; }

		public SensorOrientationValue SensorOrientation { get; set; }

		public IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities ??= BuildBooleanEntities();

		protected abstract PhysicalValue DefaultSensorOkCheckUpperLimit { get; }

		protected abstract PhysicalValue DefaultSensorOkCheckLowerLimit { get; }

		ISensorChain IInputChannel.SensorChain
		{
			get => _sensorChain;
			set => _sensorChain = value;
		}

		PhysicalValue IInputChannel.DcInputRange => (this as IDmsSensitivityInputChannel)?.InputRange;

		PhysicalQuantity IInputChannel.PhysicalQuantity => SignalTransmissionMode.GetPhysicalQuantity();

		PhysicalValueRange IInputChannel.EngineeringDcMeasurementRange
		{
			get
			{
				PhysicalValue maxValue = (this as IDmsSensitivityInputChannel)?.MaxMeasurementRangeValue;
				if (maxValue == null)
				{
					return null;
				}
				return new PhysicalValueRange(-maxValue.Value, maxValue.Value, maxValue.Unit);
			}
		}

		PhysicalValueRange IInputChannel.ElectricalDcMeasurementRange
		{
			get
			{
				PhysicalValue inputRange = (this as IDmsSensitivityInputChannel)?.InputRange;
				if (inputRange == null)
				{
					return null;
				}
				return new PhysicalValueRange(-inputRange.Value, inputRange.Value, inputRange.Unit);
			}
		}

		SignalCoupling IInputChannel.Coupling
		{
			get
			{
				if (this is DmsXtranDynamicInputChannel dynamicInputChannel)
				{
					return dynamicInputChannel.Coupling == DynamicInputChannelCoupling.AC ? SignalCoupling.Ac : SignalCoupling.Dc;
				}
				if (this is DmsXtranTachoInputChannel)
				{
					return SignalCoupling.Tacho;
				}
				return SignalCoupling.Dc;
			}
		}

		IDevice IInputChannel.Device => Module;

		IChannel IInputChannel.Channel => null;

		string IInputChannel.InputName => Name;

		protected DmsXtranInputChannel()
		{
			SensorOkCheckDelay = _defaultSensorOkCheckDelay;
			SignalTransmissionMode = SignalTransmissionMode.Voltage;
		}

		protected DmsXtranInputChannel(Guid id)
			: base(id)
		{
			SensorOkCheckDelay = _defaultSensorOkCheckDelay;
		}

		public static PhysicalValue GetDefaultSensitivityValue(PhysicalQuantity physicalQuantity)
		{
			if (physicalQuantity == null)
			{
				return null;
			}
			return new PhysicalValue(1f, physicalQuantity.DefaultUnit, true);
		}

		public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity
		{
			list.AddRange(BooleanEntities.OfType<TBooleanEntity>().Where(e => filter == null || filter(e)));
		}

		protected PhysicalValue GetDefaultInputRange()
		{
			if (SignalTransmissionMode == SignalTransmissionMode.Current)
			{
				return AcdcRangeCurrentMode.Last().ConvertTo(SystemUnitsProvider.Units.Milliampere);
			}
			return AcdcRangeVoltageMode.Last();
		}

		protected virtual IBooleanEntity[] BuildBooleanEntities()
		{
			return new IBooleanEntity[0];
		}

		protected abstract void HandleSignalTransmissionModeChanged();

		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is DmsXtranInputChannel sourceChannel)
			{
				_signalTransmissionMode = sourceChannel._signalTransmissionMode;
				_sensorOkCheckUpperLimit = sourceChannel._sensorOkCheckUpperLimit?.Clone();
				_sensorOkCheckLowerLimit = sourceChannel._sensorOkCheckLowerLimit?.Clone();
				SensorOkCheckDelay = sourceChannel.SensorOkCheckDelay;
				SensorOrientation = sourceChannel.SensorOrientation;
			}
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);
			this.ValidateProperty(c => c.SignalTransmissionMode, ValidationResultLevel.ActivationError, EnumSignalTransmissionModeParameterName, new EnumerationValidator<DmsXtranInputChannel, SignalTransmissionMode>(AvailableSignalTransmissionModes), results);
			this.ValidateProperty(c => c.SensorOkCheckUpperLimit, ValidationResultLevel.ActivationError, "SensorOkCheckUpperLimit", new PhysicalValueUnitsGroupValidator<DmsXtranInputChannel>(SignalTransmissionMode.GetPhysicalQuantity()), results);
			this.ValidateProperty(c => c.SensorOkCheckLowerLimit, ValidationResultLevel.ActivationError, "SensorOkCheckLowerLimit", new PhysicalValueUnitsGroupValidator<DmsXtranInputChannel>(SignalTransmissionMode.GetPhysicalQuantity()), results);
		}
	}
}
