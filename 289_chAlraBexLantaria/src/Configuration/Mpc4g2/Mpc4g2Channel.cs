using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2Channel : ConfigurationNode, IChannel, IConfigurationNodeSlotElement
	{
		public static readonly PersistedElementDefinition<Mpc4g2Channel> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2Channel>(nameof(Mpc4g2Channel), new IPropertyDefinition<Mpc4g2Channel>[]
		{
			new ObjectDefinition<Mpc4g2Channel, Mpc4g2ProcessingBlock>(nameof(ProcessingBlock), channel => channel.ProcessingBlock, (channel, processingBlock) => channel.ProcessingBlock = processingBlock, true)
		}, ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2Channel;

		[DependsOnProperty("Parent")]
		public ISlot Slot => GetValue<ISlot>("Slot");

		[DependsOnProperty("Parent")]
		public Mpc4g2Device Device => Slot?.OwningCollection?.Owner as Mpc4g2Device;

		public Mpc4g2ProcessingBlock ProcessingBlock
		{
			get => GetValue<Mpc4g2ProcessingBlock>();
			set => SetValue(value);
		}

		IConfigurationNode IChannel.ProcessingBlock => ProcessingBlock;

		public bool CanRemove => true;

		protected Mpc4g2Channel()
		{
		}

		protected Mpc4g2Channel(Guid id)
			: base(id)
		{
		}

		public abstract bool IsUsingInputChannel(Mpc4g2InputChannel inputChannel);
	}
}
