using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2AnalogOutput : AnalogOutput, IConfigurationNodeSlotElement
	{
		public static new readonly PersistedElementDefinition<Mpc4g2AnalogOutput> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AnalogOutput>(nameof(Mpc4g2AnalogOutput), new IPropertyDefinition<Mpc4g2AnalogOutput>[]
		{
			new ObjectDefinition<Mpc4g2AnalogOutput, Mpc4g2ScalarComponent>(nameof(DcInput), output => output.DcInput, (output, dcInput) => output.DcInput = dcInput, false),
			new ObjectDefinition<Mpc4g2AnalogOutput, SignalTransmissionMode>(nameof(SignalTransmissionMode), output => output.SignalTransmissionMode, (output, mode) => output.SignalTransmissionMode = mode, true),
			new ObjectDefinition<Mpc4g2AnalogOutput, bool>(nameof(FlagBadData), output => output.FlagBadData, (output, flagBadData) => output.FlagBadData = flagBadData, true)
		}, (Guid id) => new Mpc4g2AnalogOutput(id), AnalogOutput.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AnalogOutput;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty(nameof(Parent))]
		public ISlot Slot => GetValue<ISlot>(nameof(Slot));

		public int OutputId => Slot?.Index ?? -1;

		public bool CanRemove => false;

		public Mpc4g2Device Device => Slot?.Parent as Mpc4g2Device;

		public Mpc4g2ScalarComponent DcInput
		{
			get => GetValue<Mpc4g2ScalarComponent>(nameof(DcInput));
			set => SetValue(value, nameof(DcInput));
		}

		public SignalTransmissionMode SignalTransmissionMode
		{
			get => GetValue<SignalTransmissionMode>(nameof(SignalTransmissionMode));
			set => SetValue(value, nameof(SignalTransmissionMode));
		}

		public bool FlagBadData
		{
			get => GetValue<bool>(nameof(FlagBadData));
			set => SetValue(value, nameof(FlagBadData));
		}

		public override PhysicalValue SensitivityElectricalValue
		{
			get => GetValue<PhysicalValue>(nameof(SensitivityElectricalValue));
			set => SetValue(value, nameof(SensitivityElectricalValue));
		}

		public override Unit SensitivityPhysicalUnit
		{
			get => GetValue<Unit>(nameof(SensitivityPhysicalUnit));
			set => SetValue(value, nameof(SensitivityPhysicalUnit));
		}

		public override PhysicalValue Offset
		{
			get => GetValue<PhysicalValue>(nameof(Offset));
			set => SetValue(value, nameof(Offset));
		}

		public override PhysicalQuantity PhysicalQuantity => DcInput?.PhysicalQuantity;

		public override PhysicalValue MinimumElectricalOutput => SignalTransmissionMode == SignalTransmissionMode.Voltage ? new PhysicalValue(0f, SystemUnitsProvider.Units.Volt) : new PhysicalValue(4f, SystemUnitsProvider.Units.Milliampere);

		public override PhysicalValue MaximumElectricalOutput => SignalTransmissionMode == SignalTransmissionMode.Voltage ? new PhysicalValue(10f, SystemUnitsProvider.Units.Volt) : new PhysicalValue(20f, SystemUnitsProvider.Units.Milliampere);

		public override PhysicalValue HardwareMinimumSaturationElectricalOutput => SignalTransmissionMode == SignalTransmissionMode.Voltage ? new PhysicalValue(0f, SystemUnitsProvider.Units.Volt) : new PhysicalValue(0f, SystemUnitsProvider.Units.Milliampere);

		public override PhysicalValue HardwareMaximumSaturationElectricalOutput => SignalTransmissionMode == SignalTransmissionMode.Voltage ? new PhysicalValue(10f, SystemUnitsProvider.Units.Volt) : new PhysicalValue(22f, SystemUnitsProvider.Units.Milliampere);

		public Mpc4g2DeviceScalarDataEntity ValueDataEntity
		{
			get
			{
				var processingBlock = Device?.VoltagesTemperaturesProcessingBlock;
				if (processingBlock == null)
				{
					return null;
				}
				switch (OutputId)
				{
					case 0:
						return processingBlock.AnalogOutput1Value;
					case 1:
						return processingBlock.AnalogOutput2Value;
					case 2:
						return processingBlock.AnalogOutput3Value;
					case 3:
						return processingBlock.AnalogOutput4Value;
					default:
						return null;
				}
			}
		}

		public Mpc4g2StaticDataEntity InputDataEntity => DcInput?.DataEntity;

		public Mpc4g2DeviceScalarDataEntity StateDataEntity
		{
			get
			{
				var processingBlock = Device?.VoltagesTemperaturesProcessingBlock;
				if (processingBlock == null)
				{
					return null;
				}
				switch (OutputId)
				{
					case 0:
						return processingBlock.AnalogOutput1State;
					case 1:
						return processingBlock.AnalogOutput2State;
					case 2:
						return processingBlock.AnalogOutput3State;
					case 3:
						return processingBlock.AnalogOutput4State;
					default:
						return null;
				}
			}
		}

		public Mpc4g2AnalogOutput()
		{
			SignalTransmissionMode = SignalTransmissionMode.Current;
			SensitivityElectricalValue = new PhysicalValue(16f, SystemUnitsProvider.Units.Milliampere);
			Offset = new PhysicalValue(4f, SystemUnitsProvider.Units.Milliampere);
		}

		public Mpc4g2AnalogOutput(Guid id)
			: base(id)
		{
		}

		public override string GetDefaultName()
		{
			return string.Format(Localization.Packages.Vm600.Mpc4g2.Mpc4g2AnalogOutput_DefaultName, OutputId + 1);
		}

		protected override void GetChildren(System.Collections.Generic.List<IConfigurationNode> children)
		{
		}
	}
}
