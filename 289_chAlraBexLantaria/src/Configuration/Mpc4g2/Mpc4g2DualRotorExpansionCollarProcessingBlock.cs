using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualRotorExpansionCollarProcessingBlock : Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock
{
	public new static readonly PersistedElementDefinition<Mpc4g2DualRotorExpansionCollarProcessingBlock> PersistanceDefinition = new(nameof(Mpc4g2DualRotorExpansionCollarProcessingBlock), new IPropertyDefinition<Mpc4g2DualRotorExpansionCollarProcessingBlock>[] { }, Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock.PersistanceDefinition);

	public static MultiChannelProcessingBlockDescriptor Descriptor = new(Localization.Packages.Vm600.ProcessingBlocks.DualRotorExpansionCollarProcessingBlock_Name, ProcessingBlockFamilies.TwoProximityProbes, new Uri("pack://application:,,,/Lantaria.Configuration.Mpc4g2;Component/Images/Mpc4g2DualRotorExpansionCollarBlock24.png"), Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualRotorExpansionCollarProcessingBlock);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	public override Uri Image { get; } = Descriptor.Image;

	protected Mpc4g2DualRotorExpansionCollarProcessingBlock(Mpc4g2DualChannel dualChannel)
		: base(dualChannel)
	{
	}

	protected Mpc4g2DualRotorExpansionCollarProcessingBlock(Guid id)
		: base(id)
	{
	}
}
