using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public partial class Mpc4g2AmplitudeFixedLimitsAlarm : Mpc4g2FixedLimitsAlarm, IAmplitudeFixedLimitsAlarm
{
	public static new readonly PersistedElementDefinition<Mpc4g2AmplitudeFixedLimitsAlarm> PersistanceDefinition = new(nameof(Mpc4g2AmplitudeFixedLimitsAlarm), Array.Empty<IPropertyDefinition<Mpc4g2AmplitudeFixedLimitsAlarm>>(), (id) => new Mpc4g2AmplitudeFixedLimitsAlarm(id), Mpc4g2FixedLimitsAlarm.PersistanceDefinition);

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AmplitudeFixedLimitAlarm;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override Mpc4g2ScalarComponent ScalarComponent => Entity?.AmplitudeScalarComponent;

	public Unit FixedLimitsAlarmsLimitsUnit
	{
		get => ScalarComponent?.PhysicalQuantity?.DefaultUnit;
		set
		{
			foreach (Mpc4g2FixedLimitsAlarmLimit limit in Limits)
			{
				limit.UpdateUnit(value);
			}
		}
	}

	IEnumerable<IFixedLimitsAlarmLimit> IAmplitudeFixedLimitsAlarm.FixedLimitsAlarmLimits => Limits;

	public Mpc4g2AmplitudeFixedLimitsAlarm()
		: base(Mpc4g2EventDefinitionsProvider.AmplitudeFixedLimitAlarm)
	{
	}

	public Mpc4g2AmplitudeFixedLimitsAlarm(Guid id)
		: base(id, Mpc4g2EventDefinitionsProvider.AmplitudeFixedLimitAlarm)
	{
	}
}
