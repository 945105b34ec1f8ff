using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public class XmxAmplitudeFixedLimitsAlarm : XmxFixedLimitsAlarm, IAmplitudeFixedLimitsAlarm
{
	public static new readonly PersistedElementDefinition<XmxAmplitudeFixedLimitsAlarm> PersistanceDefinition = new(nameof(XmxAmplitudeFixedLimitsAlarm), Array.Empty<IPropertyDefinition<XmxAmplitudeFixedLimitsAlarm>>(), (id) => new XmxAmplitudeFixedLimitsAlarm(id), XmxFixedLimitsAlarm.PersistanceDefinition);

	protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxAmplitudeFixedLimitAlarm;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override XmxScalarComponent ScalarComponent => (Entity as XmxStaticDataEntityWithAmplitude)?.AmplitudeScalarComponent;

	public Unit FixedLimitsAlarmsLimitsUnit
	{
		get => ScalarComponent?.PhysicalQuantity?.DefaultUnit;
		set
		{
			foreach (XmxFixedLimitsAlarmLimit limit in Limits)
			{
				limit.UpdateUnit(value);
			}
		}
	}

	IEnumerable<IFixedLimitsAlarmLimit> IAmplitudeFixedLimitsAlarm.FixedLimitsAlarmLimits => Limits;

	public XmxAmplitudeFixedLimitsAlarm()
		: base(XmxEventDefinitionsProvider.FixedLimitAlarm)
	{
	}

	public XmxAmplitudeFixedLimitsAlarm(Guid id)
		: base(id, XmxEventDefinitionsProvider.FixedLimitAlarm)
	{
	}
}
