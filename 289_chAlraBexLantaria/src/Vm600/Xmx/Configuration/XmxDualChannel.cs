using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxDualChannel : XmxChannel, IXmxMultiChannel, IDualChannel
	{
		public new static readonly PersistedElementDefinition<XmxDualChannel> PersistanceDefinition = new PersistedElementDefinition<XmxDualChannel>(nameof(XmxDualChannel), new IPropertyDefinition<XmxDualChannel>[]
		{
			new ObjectDefinition<XmxDualChannel, Slot<XmxChannel>>(nameof(XSingleChannelSlot), channel => channel.XSingleChannelSlot, (channel, slot) => channel.XSingleChannelSlot = slot, false),
			new ObjectDefinition<XmxDualChannel, Slot<XmxChannel>>(nameof(YSingleChannelSlot), channel => channel.YSingleChannelSlot, (channel, slot) => channel.YSingleChannelSlot = slot, false)
		}, XmxChannel.PersistanceDefinition);

		protected XmxDualChannel()
		{
		}

		protected XmxDualChannel(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxDualChannel;

		public Slot<XmxChannel> XSingleChannelSlot
		{
			get => GetValue<Slot<XmxChannel>>(nameof(XSingleChannelSlot));
			set => SetValue(value, nameof(XSingleChannelSlot));
		}

		public Slot<XmxChannel> YSingleChannelSlot
		{
			get => GetValue<Slot<XmxChannel>>(nameof(YSingleChannelSlot));
			set => SetValue(value, nameof(YSingleChannelSlot));
		}

		public IEnumerable<IChannel> RelatedChannels => new[] { XSingleChannelSlot, YSingleChannelSlot }.Select(slot => slot?.Object).Where(channel => channel != null);

		public IEnumerable<ISingleChannel> RelatedSingleChannels => RelatedChannels.OfType<ISingleChannel>();

		public override bool IsUsingInputChannel(XmxInputChannel inputChannel)
		{
			return (XSingleChannelSlot?.Object?.IsUsingInputChannel(inputChannel) ?? false) || (YSingleChannelSlot?.Object?.IsUsingInputChannel(inputChannel) ?? false);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			if (ProcessingBlock != null)
			{
				children.Add(ProcessingBlock);
			}
		}
	}
}
