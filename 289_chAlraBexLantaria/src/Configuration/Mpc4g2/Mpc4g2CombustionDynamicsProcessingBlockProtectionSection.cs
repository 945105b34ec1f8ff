using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2CombustionDynamicsProcessingBlockProtectionSection : Mpc4g2DynamicProcessingBlockProtectionSection
{
	public new static readonly PersistedElementDefinition<Mpc4g2CombustionDynamicsProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2CombustionDynamicsProcessingBlockProtectionSection>(nameof(Mpc4g2CombustionDynamicsProcessingBlockProtectionSection), Array.Empty<IPropertyDefinition<Mpc4g2CombustionDynamicsProcessingBlockProtectionSection>>(), Mpc4g2DynamicProcessingBlockProtectionSection.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2CombustionDynamicsProcessingBlockProtectionSection;

	protected Mpc4g2CombustionDynamicsProcessingBlockProtectionSection()
		: base(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
	{
	}

	protected Mpc4g2CombustionDynamicsProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}
}
