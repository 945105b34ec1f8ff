using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2PositionProcessingBlock : Mpc4g2QuasiStaticProcessingBlock
{
	public new static readonly PersistedElementDefinition<Mpc4g2PositionProcessingBlock> PersistanceDefinition;

	public static SingleChannelProcessingBlockDescriptor Descriptor;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	public override Uri Image { get; } = Descriptor.Image;

	public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

	protected Mpc4g2PositionProcessingBlock()
	{
	}

	protected Mpc4g2PositionProcessingBlock(Guid id)
		: base(id)
	{
	}

	static Mpc4g2PositionProcessingBlock()
	{
		PersistanceDefinition = new PersistedElementDefinition<Mpc4g2PositionProcessingBlock>(nameof(Mpc4g2PositionProcessingBlock), new IPropertyDefinition<Mpc4g2PositionProcessingBlock>[0], Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition, null);
		Descriptor = new SingleChannelProcessingBlockDescriptor(ProcessingBlocks.PositionProcessingBlock_Name, ProcessingBlockFamilies.ProximityProbe, new Uri("Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_position.svg", UriKind.Relative), SignalCoupling.Dc, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2PositionProcessingBlock, true);
	}
}
