using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.TransferFunctions;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2InputChannel : ConfigurationNode, IMpc4g2InputChannel, ISensorChainOwner
	{
		public static readonly PersistedElementDefinition<Mpc4g2InputChannel> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2InputChannel>(nameof(Mpc4g2InputChannel), new IPropertyDefinition<Mpc4g2InputChannel>[]
		{
			new ObjectDefinition<Mpc4g2InputChannel, ISensorChain>(nameof(SensorChain), inputChannel => inputChannel.SensorChain, (inputChannel, sensorChain) => inputChannel.SensorChain = sensorChain),
			new ObjectDefinition<Mpc4g2InputChannel, SensorOrientationValue>(nameof(SensorOrientation), inputChannel => inputChannel.SensorOrientation, (inputChannel, sensorOrientation) => inputChannel.SensorOrientation = sensorOrientation),
			new ObjectDefinition<Mpc4g2InputChannel, PhysicalValue>(nameof(SensorPowerSupply), inputChannel => inputChannel.SensorPowerSupply, (inputChannel, sensorPowerSupply) => inputChannel.SensorPowerSupply = sensorPowerSupply),
			new ObjectDefinition<Mpc4g2InputChannel, SignalTransmissionMode>(nameof(SignalTransmissionMode), inputChannel => inputChannel.SignalTransmissionMode, (inputChannel, signalTransmissionMode) => inputChannel.SignalTransmissionMode = signalTransmissionMode),
			new ObjectDefinition<Mpc4g2InputChannel, Mpc4g2InputId>(nameof(InputId), inputChannel => inputChannel.InputId, (inputChannel, inputId) => inputChannel.InputId = inputId)
		}, ConfigurationNode.PersistanceDefinition);

		protected Mpc4g2InputChannel(ISensorChain sensorChain)
		{
			SensorChain = sensorChain;
		}

		protected Mpc4g2InputChannel(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2InputChannel;

		protected abstract IEnumerable<PhysicalValue> SensorPowerSupplyDevicePossibleValues { get; }

		public abstract PhysicalValue VoltageDcInputRange { get; }

		public abstract PhysicalValue CurrentDcInputRange { get; }

		public abstract Mpc4g2DeviceScalarDataEntity DcInputDataEntity { get; }

		IVm600DeviceScalarDataEntity IVm600InputChannel.DcInputDataEntity => DcInputDataEntity;

		public ISensorChain SensorChain
		{
			get => GetValue<ISensorChain>(nameof(SensorChain));
			set => SetValue(value, nameof(SensorChain));
		}

		public SensorOrientationValue SensorOrientation
		{
			get => GetValue<SensorOrientationValue>(nameof(SensorOrientation));
			set => SetValue(value, nameof(SensorOrientation));
		}

		public PhysicalValue SensorPowerSupply
		{
			get => GetValue<PhysicalValue>(nameof(SensorPowerSupply));
			set => SetValue(value, nameof(SensorPowerSupply));
		}

		public SignalTransmissionMode SignalTransmissionMode
		{
			get => GetValue<SignalTransmissionMode>(nameof(SignalTransmissionMode));
			set => SetValue(value, nameof(SignalTransmissionMode));
		}

		public Mpc4g2InputId InputId
		{
			get => GetValue<Mpc4g2InputId>(nameof(InputId));
			set => SetValue(value, nameof(InputId));
		}

		[DependsOnProperty("Parent")]
		public Mpc4g2SingleChannel Channel => Parent as Mpc4g2SingleChannel;

		IChannel IInputChannel.Channel => Channel;

		public Mpc4g2Device Device => Channel?.Device;

		IDevice IInputChannel.Device => Device;

		IVm600Card IVm600InputChannel.Device => Device;

		public string InputName => InputId.ToString();

		public SignalCoupling Coupling => (Channel?.ProcessingBlock as IProcessingBlock)?.Coupling ?? SignalCoupling.Dc;

		public PhysicalQuantity PhysicalQuantity => SensorChain?.PhysicalQuantity;

		[DependsOnProperty(nameof(SensorChain))]
		public PhysicalValue DcInputRange => SensorChain == null || !SensorChain.IsOutputUnitVoltage ? CurrentDcInputRange : VoltageDcInputRange;

		[DependsOnProperty(nameof(SensorChain))]
		public PhysicalValueRange ElectricalDcMeasurementRange
		{
			get
			{
				PhysicalValue dcInputRange = DcInputRange;
				if (dcInputRange == null || SensorChain == null)
				{
					return null;
				}
				return new PhysicalValueRange(dcInputRange.Value * -1f, dcInputRange.Value, dcInputRange.Unit);
			}
		}

		[DependsOnProperty(nameof(SensorChain))]
		public PhysicalValueRange EngineeringDcMeasurementRange
		{
			get
			{
				if (ElectricalDcMeasurementRange != null)
				{
					bool minMaxSwitched;
					return SensorChain.GetPhysicalValueRange(TransferFunctionCalculationMode.Default, ElectricalDcMeasurementRange, out minMaxSwitched);
				}
				return null;
			}
		}

		public PhysicalValue SensitivityElectricalValue
		{
			get
			{
				Sensitivity? sensitivity = SensorChain?.SensorSystemSensitivity;
				return sensitivity.HasValue && sensitivity.Value.IsValid ? new PhysicalValue(sensitivity.Value.OutputSensitivity, sensitivity.Value.OutputSensitivityUnit) : null;
			}
		}

		public Unit SensitivityPhysicalUnit => SensorChain?.SensorSystemSensitivity?.InputSensitivityUnit;

		public PhysicalValue SensorOkCheckUpperLimit => SensorChain?.SensorOkCheckParameters?.UpperLimitValue;

		public PhysicalValue SensorOkCheckLowerLimit => SensorChain?.SensorOkCheckParameters?.LowerLimitValue;

		public Duration SensorOkCheckDelay => SensorChain?.SensorOkCheckParameters?.Delay ?? default;

		public IEnumerable<PhysicalValue> SensorPowerSupplyPossibleValues => SensorChain?.GetSensorPowerSupplyPossibleValues(SensorPowerSupplyDevicePossibleValues) ?? Enumerable.Empty<PhysicalValue>();

		public bool SensorPowerSupplyAvailable => SensorPowerSupplyPossibleValues.Any();

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			if (DcInputDataEntity is IConfigurationNode dcInputDataEntity)
			{
				children.Add(dcInputDataEntity);
			}
		}

		protected virtual void HandleSensorChainChanged()
		{
			if (SensorPowerSupply != null && !SensorPowerSupplyPossibleValues.Contains(SensorPowerSupply))
			{
				SensorPowerSupply = SensorPowerSupplyPossibleValues.FirstOrDefault();
			}
			RaisePropertyChanged(nameof(DcInputRange));
			RaisePropertyChanged(nameof(SensorPowerSupplyAvailable));
		}

		protected override void HandleAfterNewValueSet<TV>(string propertyName, TV previousValue, TV newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			if (propertyName == nameof(SensorChain))
			{
				HandleSensorChainChanged();
			}
		}
	}
}
