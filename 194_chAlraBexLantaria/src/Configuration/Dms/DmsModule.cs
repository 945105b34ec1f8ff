using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public abstract partial class DmsModule : HardwareDevice, IDmsModule, IDevice, IBooleanEntityProvider, IXnpDevice
	{
		protected const string ValidatorMessageFreezed = "Freezed";

		protected const string ValidatorMessageInput = "Input";

		public new static readonly PersistedElementDefinition<DmsModule> PersistanceDefinition = new PersistedElementDefinition<DmsModule>("DmsModule", new IPropertyDefinition<DmsModule>[]
		{
			new ObjectDefinition<DmsModule, string>("SerialNumber", n => n.SerialNumber, (n, v) => n.SerialNumber = v, true),
			new ObjectDefinition<DmsModule, byte>("NodeId", n => n.NodeId, (n, v) => n.NodeId = v, true)
		}, HardwareDevice.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public abstract Guid NetworkNodeIdentifier { get; }

		public abstract string HostNameOrAddress { get; set; }

		public abstract string SerialNumber { get; set; }

		public abstract ConnectionMode ConnectionMode { get; set; }

		public byte NodeId { get; set; }

		public TimeSpan StandardUpdateRate { get; set; }

		public abstract bool HasSensors { get; }

		public DmsMeasurementBlock MeasurementBlock => Parent as DmsMeasurementBlock;

		public int? SlotNumber => null;

		public DeviceType DeviceType => DmsGlobalProvider.DeviceType;

		IEnumerable<IInputChannel> IDevice.InputChannels => GetInputChannels<IInputChannel>();

		public abstract CurrentConsumption DeviceCurrentConsumption { get; }

		public abstract int NumberOfDynamicInput { get; }

		public abstract int NumberOfPoweredDynamicInput { get; }

		public abstract CurrentConsumption ConsumptionPerDynamicInput { get; }

		public abstract int NumberOfDcInput { get; }

		public abstract int NumberOfPoweredDcInput { get; }

		public abstract CurrentConsumption ConsumptionPerDcInput { get; }

		public abstract int NumberOfTachoInput { get; }

		public abstract int NumberOfPoweredTachoInput { get; }

		public abstract CurrentConsumption ConsumptionPerTacho { get; }

		public abstract int NumberOfRelays { get; }

		public abstract CurrentConsumption ConsumptionPerRelay { get; }

		public abstract int NumberOfDcOutputs { get; }

		public abstract CurrentConsumption ConsumptionPerDcOutput { get; }

		public abstract IEnumerable<IBooleanEntity> BooleanEntities { get; }

		IEnumerable<DmsLogicalFunction> IDmsModule.LogicalFunctions => GetLogicalFunctions();

		IEnumerable<DmsRelay> IDmsModule.Relays => GetRelays();

		public override IEnumerable<IDevice> Devices => new IDevice[] { this };

		public override SystemType SystemIdentifier => DmsGlobalProvider.SystemType;

		public override int TotalNumberOfDynamicInput => NumberOfDynamicInput;

		public override int TotalNumberOfPoweredDynamicInput => NumberOfPoweredDynamicInput;

		public override int TotalNumberOfTachoInput => NumberOfTachoInput;

		public override int TotalNumberOfPoweredTachoInput => NumberOfPoweredTachoInput;

		public override int TotalNumberOfDcInput => NumberOfDcInput;

		public override int TotalNumberOfPoweredDcInput => NumberOfPoweredDcInput;

		public override int TotalNumberOfDcOutputs => NumberOfDcOutputs;

		public override int TotalNumberOfRelays => NumberOfRelays;

		public override CurrentConsumption CurrentDeviceConsumption => DeviceCurrentConsumption;

		public override CurrentConsumption CurrentGenerationPerPsu { get; } = new CurrentConsumption();

		public override float[] PowerEfficiencyPerPsu { get; } = Array.Empty<float>();

		protected DmsModule()
		{
		}

		protected DmsModule(Guid id)
			: base(id)
		{
		}

		public abstract IEnumerable<T> GetInputChannels<T>() where T : IInputChannel;

		public new abstract IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>() where TProcessingBlock : ProcessingBlock;

		public new abstract IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter) where TProcessingBlock : ProcessingBlock;

		public abstract void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity;

		public abstract IEnumerable<DmsModule> GetModulesDependencies();

		protected abstract IEnumerable<DmsRelay> GetRelays();

		protected abstract IEnumerable<DmsLogicalFunction> GetLogicalFunctions();

		internal abstract bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm);

		internal abstract bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel);

		internal abstract bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent);

		internal abstract IEnumerable<IDmsRealTimeNetworkAlarm> GetRealTimeNetworkAlarms();

		internal abstract void GetRealTimeNetworkTachoChannels(List<IDmsRealTimeNetworkTachoChannel> tachoChannels);

		protected override void GetDevices(List<DeviceType> devices)
		{
			if (!devices.Contains(DmsGlobalProvider.DeviceType))
			{
				devices.Add(DmsGlobalProvider.DeviceType);
			}
		}

		protected override bool IsInView(ConfigurationView view)
		{
			return Equals(view, ConfigurationView.Hardware);
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return devices.Contains(DmsGlobalProvider.DeviceType);
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is DmsModule sourceModule)
			{
				NodeId = sourceModule.NodeId;
				StandardUpdateRate = sourceModule.StandardUpdateRate;
			}
		}
	}
}
