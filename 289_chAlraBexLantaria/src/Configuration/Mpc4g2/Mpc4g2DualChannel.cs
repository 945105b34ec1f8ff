using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2DualChannel : Mpc4g2Channel, IDualChannel
	{
		public new static readonly PersistedElementDefinition<Mpc4g2DualChannel> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualChannel>(nameof(Mpc4g2DualChannel), new IPropertyDefinition<Mpc4g2DualChannel>[]
		{
			new ObjectDefinition<Mpc4g2DualChannel, Slot<Mpc4g2Channel>>(nameof(XSingleChannelSlot), channel => channel.XSingleChannelSlot, (channel, slot) => channel.XSingleChannelSlot = slot, false),
			new ObjectDefinition<Mpc4g2DualChannel, Slot<Mpc4g2Channel>>(nameof(YSingleChannelSlot), channel => channel.YSingleChannelSlot, (channel, slot) => channel.YSingleChannelSlot = slot, false)
		}, Mpc4g2Channel.PersistanceDefinition);

		protected Mpc4g2DualChannel()
		{
		}

		protected Mpc4g2DualChannel(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

		public Slot<Mpc4g2Channel> XSingleChannelSlot
		{
			get => GetValue<Slot<Mpc4g2Channel>>(nameof(XSingleChannelSlot));
			set => SetValue(value, nameof(XSingleChannelSlot));
		}

		public Slot<Mpc4g2Channel> YSingleChannelSlot
		{
			get => GetValue<Slot<Mpc4g2Channel>>(nameof(YSingleChannelSlot));
			set => SetValue(value, nameof(YSingleChannelSlot));
		}

		public IEnumerable<Slot<Mpc4g2Channel>> GetSingleChannelSlots()
		{
			return new[] { XSingleChannelSlot, YSingleChannelSlot };
		}

		public IEnumerable<IChannel> RelatedChannels => new[] { XSingleChannelSlot, YSingleChannelSlot }.Select(slot => slot?.Object).Where(channel => channel != null);

		public IEnumerable<ISingleChannel> RelatedSingleChannels => RelatedChannels.OfType<ISingleChannel>();

		public override bool IsUsingInputChannel(Mpc4g2InputChannel inputChannel)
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
