using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Temperature;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Voltage;
using XmxTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract partial class XmxDevice : Vm600ConnectableCard, IXmxDevice
	{
		public const int NUMBER_OF_DYNAMIC_CHANNELS = 16;

		public const int NUMBER_OF_AUXILIARY_CHANNELS = 4;

		private static readonly FixedSizeCollectionDescriptor _channelsDescriptor = new FixedSizeCollectionDescriptor(new Tuple<IntegerRange, SlotDescriptor>[2]
		{
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(0, NUMBER_OF_DYNAMIC_CHANNELS - 1), new SlotDescriptor(XmxConfigurationNodeTypeProvider.XmxDynamicChannel, (int i) => string.Format(XmxTexts.XmxMainChannelDefault_Name, i + 1), (int i) => string.Format(XmxTexts.XmxMainChannelDefault_ShortName, i + 1), XmxTexts.XmxMainChannelType_ShortName)),
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(NUMBER_OF_DYNAMIC_CHANNELS, NUMBER_OF_DYNAMIC_CHANNELS + NUMBER_OF_AUXILIARY_CHANNELS - 1), new SlotDescriptor(XmxConfigurationNodeTypeProvider.XmxAuxiliaryChannel, (int i) => string.Format(XmxTexts.XmxAuxiliaryChannelDefault_Name, i - NUMBER_OF_DYNAMIC_CHANNELS + 1), (int i) => string.Format(XmxTexts.XmxAuxiliaryChannelDefault_ShortName, i - NUMBER_OF_DYNAMIC_CHANNELS + 1), XmxTexts.XmxAuxiliaryChannelType_ShortName))
		}, XmxTexts.XmxChannels_Name);

		public static new readonly PersistedElementDefinition<XmxDevice> PersistanceDefinition = new PersistedElementDefinition<XmxDevice>(nameof(XmxDevice), new IPropertyDefinition<XmxDevice>[]
		{
			new ObjectDefinition<XmxDevice, SlotCollection<XmxChannel>>(nameof(Channels), device => device.Channels, (device, channels) => device.Channels = channels, true),
			new ObjectDefinition<XmxDevice, XmxVoltagesProcessingBlock>(nameof(VoltagesProcessingBlock), device => device.VoltagesProcessingBlock, (device, processingBlock) => device.VoltagesProcessingBlock = processingBlock, true),
			new ObjectDefinition<XmxDevice, XmxTemperaturesProcessingBlock>(nameof(TemperaturesProcessingBlock), device => device.TemperaturesProcessingBlock, (device, processingBlock) => device.TemperaturesProcessingBlock = processingBlock, true),
			new ObjectDefinition<XmxDevice, string>(nameof(HostNameOrAddress2), device => device.HostNameOrAddress2, (device, hostNameOrAddress) => device.HostNameOrAddress2 = hostNameOrAddress, false)
		}, Vm600ConnectableCard.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption();

		public SlotCollection<XmxChannel> Channels
		{
			get => GetValue<SlotCollection<XmxChannel>>(nameof(Channels));
			set => SetValue(value, nameof(Channels));
		}

		public XmxVoltagesProcessingBlock VoltagesProcessingBlock
		{
			get => GetValue<XmxVoltagesProcessingBlock>(nameof(VoltagesProcessingBlock));
			set => SetValue(value, nameof(VoltagesProcessingBlock));
		}

		public XmxTemperaturesProcessingBlock TemperaturesProcessingBlock
		{
			get => GetValue<XmxTemperaturesProcessingBlock>(nameof(TemperaturesProcessingBlock));
			set => SetValue(value, nameof(TemperaturesProcessingBlock));
		}

		public string HostNameOrAddress2
		{
			get => GetValue<string>(nameof(HostNameOrAddress2));
			set => SetValue(value, nameof(HostNameOrAddress2));
		}

		public override IReadOnlyList<ISlotCollection> SlotCollections => Channels == null ? Array.Empty<ISlotCollection>() : new ISlotCollection[1] { Channels };

		public override int NumberOfDynamicInput => Channels?.ActiveElements.OfType<XmxSingleChannel>().Count(c => c.Slot != null && c.Slot.Index < NUMBER_OF_DYNAMIC_CHANNELS) ?? 0;

		public override int NumberOfDcInput => Channels?.ActiveElements.OfType<XmxQuasiStaticChannel>().Count() ?? 0;

		public override int NumberOfTachoInput => Channels?.ActiveElements.OfType<XmxTachoChannel>().Count() ?? 0;

		protected XmxDevice()
		{
			Channels = new SlotCollection<XmxChannel>(_channelsDescriptor);
			VoltagesProcessingBlock = new XmxVoltagesProcessingBlock();
			TemperaturesProcessingBlock = new XmxTemperaturesProcessingBlock();
		}

		protected XmxDevice(Guid id)
			: base(id)
		{
		}

		public override IEnumerable<string> GetUsedHostOrIpAddresses()
		{
			foreach (string address in base.GetUsedHostOrIpAddresses())
			{
				yield return address;
			}
			if (!string.IsNullOrWhiteSpace(HostNameOrAddress2))
			{
				yield return HostNameOrAddress2;
			}
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			if (VoltagesProcessingBlock != null)
			{
				children.Add(VoltagesProcessingBlock);
			}
			if (TemperaturesProcessingBlock != null)
			{
				children.Add(TemperaturesProcessingBlock);
			}
		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			if (propertyName == nameof(Channels) && Channels != null)
			{
				Channels.Descriptor = _channelsDescriptor;
			}
		}
	}
}
