using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxChannel : ConfigurationNode, IXmxChannel, IConfigurationNodeSlotElement
	{
		public static readonly PersistedElementDefinition<XmxChannel> PersistanceDefinition = new PersistedElementDefinition<XmxChannel>(nameof(XmxChannel), new IPropertyDefinition<XmxChannel>[]
		{
			new ObjectDefinition<XmxChannel, XmxProcessingBlock>(nameof(ProcessingBlock), channel => channel.ProcessingBlock, (channel, processingBlock) => channel.ProcessingBlock = processingBlock, true)
		}, ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxChannel;

		[DependsOnProperty("Parent")]
		public ISlot Slot => GetValue<ISlot>("Slot");

		[DependsOnProperty("Parent")]
		public XmxDevice Device => Slot?.OwningCollection?.Owner as XmxDevice;

		public XmxProcessingBlock ProcessingBlock
		{
			get => GetValue<XmxProcessingBlock>();
			set => SetValue(value);
		}

		IConfigurationNode IChannel.ProcessingBlock => ProcessingBlock;

		public bool CanRemove => true;

		protected XmxChannel()
		{
		}

		protected XmxChannel(Guid id)
			: base(id)
		{
		}

		public abstract bool IsUsingInputChannel(XmxInputChannel inputChannel);
	}
}
