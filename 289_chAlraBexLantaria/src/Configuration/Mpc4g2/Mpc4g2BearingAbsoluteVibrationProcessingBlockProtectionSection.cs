using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection : Mpc4g2DynamicProcessingBlockProtectionSection, IMpc4g2ShaftAbsoluteVibrationSingleChannelProtectionSection
{
	public new static readonly PersistedElementDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection>(nameof(Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection), Array.Empty<IPropertyDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection>>(), Mpc4g2DynamicProcessingBlockProtectionSection.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection;

	public override bool FrequencySpanIso2954CompatibleAvailable => true;

	protected Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection(Rectifier spectrumDefaultPreferredRectifier)
		: base(spectrumDefaultPreferredRectifier)
	{
	}

	protected Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}
}
