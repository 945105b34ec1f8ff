using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Vm600RackType = ch.AlraBex.Lantaria.Common.Configuration.Vm600.Vm600RackType;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public abstract class Vm600Rack : HardwareDevice, IConfigurationNodeWithSlots
	{
		public static new readonly PersistedElementDefinition<Vm600Rack> PersistanceDefinition = new PersistedElementDefinition<Vm600Rack>(nameof(Vm600Rack), new IPropertyDefinition<Vm600Rack>[]
		{
			new ObjectDefinition<Vm600Rack, SlotCollection<Vm600Card>>(nameof(Cards), rack => rack.Cards, (rack, cards) => rack.Cards = cards, true),
			new ObjectDefinition<Vm600Rack, string>(nameof(PhysicalLocation), rack => rack.PhysicalLocation, (rack, location) => rack.PhysicalLocation = location, false)
		}, HardwareDevice.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public SlotCollection<Vm600Card> Cards
		{
			get => GetValue<SlotCollection<Vm600Card>>(nameof(Cards));
			set => SetValue(value, nameof(Cards));
		}

		public string PhysicalLocation
		{
			get => GetValue<string>(nameof(PhysicalLocation));
			set => SetValue(value, nameof(PhysicalLocation));
		}

		public Vm600PsuModeDefinition PsuMode
		{
			get => GetValue<Vm600PsuModeDefinition>(nameof(PsuMode));
			set => SetValue(value, nameof(PsuMode));
		}

		public Vm600RackSubTypeDefinition RackSubType
		{
			get => GetValue<Vm600RackSubTypeDefinition>(nameof(RackSubType));
			set => SetValue(value, nameof(RackSubType));
		}

		public Vm600PsuDefinition Psu
		{
			get => GetValue<Vm600PsuDefinition>(nameof(Psu));
			set => SetValue(value, nameof(Psu));
		}

		public SystemUsage SystemBusUsage
		{
			get => GetValue<SystemUsage>(nameof(SystemBusUsage));
			set => SetValue(value, nameof(SystemBusUsage));
		}

		public abstract Vm600RackType RackType { get; }

		public bool SupportRedLineAndStatusLine => SystemBusUsage?.Descriptor?.Bus.Any(bus => bus.BusType == BusType.OcBus) ?? false;

		public abstract int MaxCpuDevicesSupported { get; }

		public IReadOnlyList<ISlotCollection> SlotCollections => new ISlotCollection[1] { Cards };

		public override IEnumerable<IDevice> Devices => Cards?.ActiveElements.OfType<IDevice>() ?? Enumerable.Empty<IDevice>();

		public override SystemType SystemIdentifier { get; } = new SystemType(new Guid("5A10BF0C-C428-4A21-B13E-069681D3B743"));

		public override int TotalNumberOfDynamicInput => Devices.Sum(c => c.NumberOfDynamicInput);

		public override int TotalNumberOfPoweredDynamicInput => Devices.Sum(c => c.NumberOfPoweredDynamicInput);

		public override int TotalNumberOfDcInput => Devices.Sum(c => c.NumberOfDcInput);

		public override int TotalNumberOfPoweredDcInput => Devices.Sum(c => c.NumberOfPoweredDcInput);

		public override int TotalNumberOfTachoInput => Devices.Sum(c => c.NumberOfTachoInput);

		public override int TotalNumberOfPoweredTachoInput => Devices.Sum(c => c.NumberOfPoweredTachoInput);

		public override int TotalNumberOfRelays => Devices.Sum(c => c.NumberOfRelays);

		public override int TotalNumberOfDcOutputs => Devices.Sum(c => c.NumberOfDcOutputs);

		public override CurrentConsumption CurrentGenerationPerPsu { get; } = new CurrentConsumption();

		public override float[] PowerEfficiencyPerPsu { get; } = new float[0];

		public override CurrentConsumption CurrentDeviceConsumption { get; } = new CurrentConsumption();

		protected Vm600Rack()
		{
		}

		protected Vm600Rack(Guid id)
			: base(id)
		{
		}

		public bool AddDevice(int slotNumber, IDevice device)
		{
			if (Cards == null || slotNumber < 0 || slotNumber >= Cards.Count || device is not Vm600Card card)
			{
				return false;
			}
			Cards.InsertObject(slotNumber, card);
			return true;
		}

		public void AddSlotElement(ISlot slot, IConfigurationNodeSlotElement slotElement)
		{
			slot.Object = slotElement;
		}

		public void RemoveSlotElement(IConfigurationNodeSlotElement slotElement)
		{
			ISlot slot = Cards?.Cast<ISlot>().FirstOrDefault(s => ReferenceEquals(s.Object, slotElement));
			if (slot != null)
			{
				slot.Object = null;
			}
		}

		public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
		{
			foreach (IDevice device in Devices)
			{
				device.GetProcessingBlocks(list, filter);
			}
		}

		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			foreach (IDevice device in Devices)
			{
				device.GetEntities(entities);
			}
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			if (Cards != null)
			{
				foreach (ISlot slot in Cards.Cast<ISlot>())
				{
					children.Add(slot);
				}
			}
		}
	}
}
