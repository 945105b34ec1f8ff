using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection : Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase
{
	public new static readonly PersistedElementDefinition<Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition = new(nameof(Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection>[] { }, Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection;

	protected Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection(Mpc4g2DualRotorExpansionCollarProcessingBlock processingBlock)
		: base(processingBlock)
	{
	}

	protected Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}
}
