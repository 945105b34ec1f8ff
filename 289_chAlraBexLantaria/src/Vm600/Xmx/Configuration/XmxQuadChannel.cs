using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxQuadChannel : XmxChannel, IXmxMultiChannel, IQuadChannel
	{
		public new static readonly PersistedElementDefinition<XmxQuadChannel> PersistanceDefinition = new PersistedElementDefinition<XmxQuadChannel>(nameof(XmxQuadChannel), new IPropertyDefinition<XmxQuadChannel>[]
		{
			new ObjectDefinition<XmxQuadChannel, Slot<XmxChannel>>(nameof(SingleChannelSlotA), channel => channel.SingleChannelSlotA, (channel, slot) => channel.SingleChannelSlotA = slot, false),
			new ObjectDefinition<XmxQuadChannel, Slot<XmxChannel>>(nameof(SingleChannelSlotB), channel => channel.SingleChannelSlotB, (channel, slot) => channel.SingleChannelSlotB = slot, false),
			new ObjectDefinition<XmxQuadChannel, Slot<XmxChannel>>(nameof(SingleChannelSlotC), channel => channel.SingleChannelSlotC, (channel, slot) => channel.SingleChannelSlotC = slot, false),
			new ObjectDefinition<XmxQuadChannel, Slot<XmxChannel>>(nameof(SingleChannelSlotD), channel => channel.SingleChannelSlotD, (channel, slot) => channel.SingleChannelSlotD = slot, false),
			new ObjectDefinition<XmxQuadChannel, Slot<XmxChannel>>(nameof(DualChannelSlotA), channel => channel.DualChannelSlotA, (channel, slot) => channel.DualChannelSlotA = slot, false),
			new ObjectDefinition<XmxQuadChannel, Slot<XmxChannel>>(nameof(DualChannelSlotB), channel => channel.DualChannelSlotB, (channel, slot) => channel.DualChannelSlotB = slot, false),
			new ObjectDefinition<XmxQuadChannel, Slot<XmxChannel>>(nameof(DualChannelSlotC), channel => channel.DualChannelSlotC, (channel, slot) => channel.DualChannelSlotC = slot, false),
			new ObjectDefinition<XmxQuadChannel, Slot<XmxChannel>>(nameof(DualChannelSlotD), channel => channel.DualChannelSlotD, (channel, slot) => channel.DualChannelSlotD = slot, false)
		}, XmxChannel.PersistanceDefinition);

		protected XmxQuadChannel()
		{
		}

		protected XmxQuadChannel(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxQuadChannel;

		public Slot<XmxChannel> SingleChannelSlotA
		{
			get => GetValue<Slot<XmxChannel>>(nameof(SingleChannelSlotA));
			set => SetValue(value, nameof(SingleChannelSlotA));
		}

		public Slot<XmxChannel> SingleChannelSlotB
		{
			get => GetValue<Slot<XmxChannel>>(nameof(SingleChannelSlotB));
			set => SetValue(value, nameof(SingleChannelSlotB));
		}

		public Slot<XmxChannel> SingleChannelSlotC
		{
			get => GetValue<Slot<XmxChannel>>(nameof(SingleChannelSlotC));
			set => SetValue(value, nameof(SingleChannelSlotC));
		}

		public Slot<XmxChannel> SingleChannelSlotD
		{
			get => GetValue<Slot<XmxChannel>>(nameof(SingleChannelSlotD));
			set => SetValue(value, nameof(SingleChannelSlotD));
		}

		public Slot<XmxChannel> DualChannelSlotA
		{
			get => GetValue<Slot<XmxChannel>>(nameof(DualChannelSlotA));
			set => SetValue(value, nameof(DualChannelSlotA));
		}

		public Slot<XmxChannel> DualChannelSlotB
		{
			get => GetValue<Slot<XmxChannel>>(nameof(DualChannelSlotB));
			set => SetValue(value, nameof(DualChannelSlotB));
		}

		public Slot<XmxChannel> DualChannelSlotC
		{
			get => GetValue<Slot<XmxChannel>>(nameof(DualChannelSlotC));
			set => SetValue(value, nameof(DualChannelSlotC));
		}

		public Slot<XmxChannel> DualChannelSlotD
		{
			get => GetValue<Slot<XmxChannel>>(nameof(DualChannelSlotD));
			set => SetValue(value, nameof(DualChannelSlotD));
		}

		public IEnumerable<XmxChannel> RelatedChannels => new[] { SingleChannelSlotA, SingleChannelSlotB, SingleChannelSlotC, SingleChannelSlotD, DualChannelSlotA, DualChannelSlotB, DualChannelSlotC, DualChannelSlotD }.Select(slot => slot?.Object).Where(channel => channel != null);

		IEnumerable<IChannel> IMultiChannel.RelatedChannels => RelatedChannels;

		public IEnumerable<ISingleChannel> RelatedSingleChannels => RelatedChannels.OfType<ISingleChannel>();

		public override bool IsUsingInputChannel(XmxInputChannel inputChannel)
		{
			return new[] { SingleChannelSlotA, SingleChannelSlotB, SingleChannelSlotC, SingleChannelSlotD }.Any(slot => slot?.Object?.IsUsingInputChannel(inputChannel) ?? false);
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
