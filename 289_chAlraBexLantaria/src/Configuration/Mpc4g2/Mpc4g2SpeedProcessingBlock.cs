using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2SpeedProcessingBlock : Mpc4g2SingleProcessingBlock
{
	public new static readonly PersistedElementDefinition<Mpc4g2SpeedProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SpeedProcessingBlock>(nameof(Mpc4g2SpeedProcessingBlock), new IPropertyDefinition<Mpc4g2SpeedProcessingBlock>[0], Mpc4g2SingleProcessingBlock.PersistanceDefinition, null);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public Mpc4g2SpeedProcessingBlockProtectionSection SpeedProtection => GetValue<Mpc4g2SpeedProcessingBlockProtectionSection>("Protection");

	public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.None;

	public override IMpc4g2InputChannel InputChannel => ((Mpc4g2SingleChannel)Channel)?.InputChannel;

	public IMpc4g2TachoInputChannel TachoInputChannel => InputChannel as IMpc4g2TachoInputChannel;

	protected Mpc4g2SpeedProcessingBlock()
	{
	}

	protected Mpc4g2SpeedProcessingBlock(Guid id)
		: base(id)
	{
	}

	public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
	{
		return SpeedProtection;
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		base.GetChildren(children);
		if (SpeedProtection != null)
		{
			children.Add(SpeedProtection);
		}
	}
}
