using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2DeltaQuasiStaticPressureProcessingBlock : Mpc4g2DualProcessingBlock
	{
		public new static readonly PersistedElementDefinition<Mpc4g2DeltaQuasiStaticPressureProcessingBlock> PersistanceDefinition;

		public static MultiChannelProcessingBlockDescriptor Descriptor;

		public Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection Protection => GetValue<Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection>("Protection");

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

		public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Protection.XProcessingBlock, Protection.YProcessingBlock, Parent);

		public override Uri Image { get; } = Descriptor.Image;

		static Mpc4g2DeltaQuasiStaticPressureProcessingBlock()
		{
			PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DeltaQuasiStaticPressureProcessingBlock>(nameof(Mpc4g2DeltaQuasiStaticPressureProcessingBlock), Array.Empty<IPropertyDefinition<Mpc4g2DeltaQuasiStaticPressureProcessingBlock>>(), Mpc4g2DualProcessingBlock.PersistanceDefinition, null);
			Descriptor = new MultiChannelProcessingBlockDescriptor(ProcessingBlocks.DeltaQuasiStaticPressureProcessingBlock_Name, ProcessingBlockFamilies.TwoPressureSensors, new Uri("resource:///Images/DeltaQuasiStaticPressureProcessingBlock.png"), Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DeltaQuasiStaticPressureProcessingBlock);
		}

		protected Mpc4g2DeltaQuasiStaticPressureProcessingBlock()
		{
		}

		protected Mpc4g2DeltaQuasiStaticPressureProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
		{
			return Protection;
		}

		public override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste)
		{
			return channelToPaste?.ProcessingBlock is Mpc4g2QuasiStaticPressureProcessingBlock;
		}

		public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
		{
			return new Dictionary<ContextualPointName, ISinglePoint>
			{
				{ Mpc4g2ConfigurationNodeTypeProvider.XProcessingBlockContextualPointName, Protection.XProcessingBlock },
				{ Mpc4g2ConfigurationNodeTypeProvider.YProcessingBlockContextualPointName, Protection.YProcessingBlock }
			};
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			children.Add(Protection);
		}
	}
}
