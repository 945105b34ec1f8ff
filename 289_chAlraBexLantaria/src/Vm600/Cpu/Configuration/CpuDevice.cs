using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;
using CpuLocalization = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Cpu;
using Vm600BaseTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Configuration
{
	[LocalizedDisplayName(typeof(Vm600BaseTexts), nameof(Vm600BaseTexts.Cpu_Name))]
	public class CpuDevice : Vm600ConnectableCard
	{
		private static readonly UnlimitedSlotCollectionDescriptor _fieldbusConfigurationsDescriptor = new UnlimitedSlotCollectionDescriptor(new SlotDescriptor(CpuConfigurationNodeTypeProvider.CpuFieldbusConfiguration, (int i) => string.Format(CpuLocalization.FieldbusConfigurationDefaultName, i + 1)), CpuLocalization.FieldbusConfigurations);

		public static new readonly PersistedElementDefinition<CpuDevice> PersistanceDefinition = new PersistedElementDefinition<CpuDevice>("Lantaria.Cpu.CpuDevice", new IPropertyDefinition<CpuDevice>[]
		{
			new ObjectDefinition<CpuDevice, SlotCollection<CpuFieldbusConfiguration>>(nameof(FieldbusConfigurations), device => device.FieldbusConfigurations, (device, configurations) => device.FieldbusConfigurations = configurations, true)
		}, (Guid id) => new CpuDevice(id), Vm600ConnectableCard.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => CpuConfigurationNodeTypeProvider.CpuDevice;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DeviceType DeviceType => GlobalProvider.CpuDeviceType;

		public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption();

		public override Guid NetworkNodeIdentifier => CpuNetworkNodeProvider.Identifier;

		public SlotCollection<CpuFieldbusConfiguration> FieldbusConfigurations
		{
			get => GetValue<SlotCollection<CpuFieldbusConfiguration>>(nameof(FieldbusConfigurations));
			set => SetValue(value, nameof(FieldbusConfigurations));
		}

		public CpuDevice RedundantDevice { get; set; }

		public override IReadOnlyList<ISlotCollection> SlotCollections => FieldbusConfigurations == null ? Array.Empty<ISlotCollection>() : new ISlotCollection[1] { FieldbusConfigurations };

		public CpuDevice()
		{
			IsAutoNaming = true;
			FieldbusConfigurations = new SlotCollection<CpuFieldbusConfiguration>(_fieldbusConfigurationsDescriptor);
		}

		public CpuDevice(Guid id)
			: base(id)
		{
		}

		public override string GetDefaultName()
		{
			return Slot == null ? Vm600BaseTexts.Cpu_Name ?? string.Empty : string.Format("{0} {1}", Vm600BaseTexts.Cpu_Name, Slot.Index);
		}

		public override bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
		{
			return sourceObj is CpuDevice;
		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			if (propertyName == nameof(FieldbusConfigurations) && FieldbusConfigurations != null)
			{
				FieldbusConfigurations.Descriptor = _fieldbusConfigurationsDescriptor;
			}
		}
	}
}
