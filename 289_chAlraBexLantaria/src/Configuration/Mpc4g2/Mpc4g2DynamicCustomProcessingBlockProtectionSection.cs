using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DynamicCustomProcessingBlockProtectionSection : Mpc4g2DynamicProcessingBlockProtectionSection, IMpc4g2ShaftAbsoluteVibrationSingleChannelProtectionSection
{
	public new static readonly PersistedElementDefinition<Mpc4g2DynamicCustomProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DynamicCustomProcessingBlockProtectionSection>(nameof(Mpc4g2DynamicCustomProcessingBlockProtectionSection), Array.Empty<IPropertyDefinition<Mpc4g2DynamicCustomProcessingBlockProtectionSection>>(), Mpc4g2DynamicProcessingBlockProtectionSection.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicCustomProcessingBlockProtectionSection;

	protected Mpc4g2DynamicCustomProcessingBlockProtectionSection(Rectifier spectrumDefaultPreferredRectifier)
		: base(spectrumDefaultPreferredRectifier)
	{
	}

	protected Mpc4g2DynamicCustomProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}
}
