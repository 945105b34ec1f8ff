/*
 * Holds an alarm with fixed limits for a DMS Xtran entity. The base class
 * DmsXtranFixedLimitsAlarmBase supplies the four limits, the severity levels and the entity. The
 * explicit IFixedLimitsAlarm members flatten these into the enabled limit values and the severity
 * regions around them. The static constructor registers a persistence definition whose factory
 * rebuilds an instance from its stored id.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

public class DmsXtranAmplitudeFixedLimitsAlarm : 
	DmsXtranFixedLimitsAlarmBase, 
	IAmplitudeFixedLimitsAlarm, 
	IFixedLimitsAlarm, 
	IAlarm, 
	IConfigurationNode, 
	ILantariaCloneable, 
	ICloneable, 
	IConfigurationValidable, 
	ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, 
	IConfigurationSerializationReferenceable, 
	IIdentifiableDefinedObject, 
	IDefinedObject, 
	IDefinitionCapableObject, 
	IRenewIdAble
{
	/// <summary>
	/// Set once by the static constructor and hides the base definition, so this type persists
	/// under its own name.
	/// </summary>
	public new static readonly PersistedElementDefinition<DmsXtranAmplitudeFixedLimitsAlarm> PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranAmplitudeFixedLimitAlarm;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ch.AlraBex.Lantaria.PhysicalQuantity LimitPhysicalQuantity => base.Entity?.PhysicalQuantity;

	/// <summary>
	/// Reads Entity without a null check, unlike LimitPhysicalQuantity, which yields null when no
	/// entity is attached.
	/// </summary>
	public override IDmsScalarComponent ScalarComponent => base.Entity.AmplitudeScalarComponent;

	/// <summary>
	/// Both accessors throw NotSupportedException, so the unit cannot be read or set through this
	/// type.
	/// </summary>
	public Unit FixedLimitsAlarmsLimitsUnit
	{
		get
		{
			throw new NotSupportedException();
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	PhysicalValue[] IFixedLimitsAlarm.Limits
	{
		get
		{
			// Adds the enabled limits in the order danger minus, alarm minus, alarm plus, danger
			// plus, giving zero to four values.
			List<PhysicalValue> list = new List<PhysicalValue>();
			if (!DangerMinusLimit.IsDisabled)
			{
				list.Add(DangerMinusLimit.Limit);
			}
			if (!AlarmMinusLimit.IsDisabled)
			{
				list.Add(AlarmMinusLimit.Limit);
			}
			if (!AlarmPlusLimit.IsDisabled)
			{
				list.Add(AlarmPlusLimit.Limit);
			}
			if (!DangerPlusLimit.IsDisabled)
			{
				list.Add(DangerPlusLimit.Limit);
			}
			return list.ToArray();
		}
	}

	SeverityLevel[] IFixedLimitsAlarm.Regions
	{
		get
		{
			// Always adds the middle level SeverityLevels[2], and each enabled limit adds its
			// neighbouring level, so there is always one more region than Limits has values. For
			// example, with only the alarm limits enabled you get levels 1, 2 and 3.
			List<SeverityLevel> list = new List<SeverityLevel>();
			if (!DangerMinusLimit.IsDisabled)
			{
				list.Add(SeverityLevels[0]);
			}
			if (!AlarmMinusLimit.IsDisabled)
			{
				list.Add(SeverityLevels[1]);
			}
			list.Add(SeverityLevels[2]);
			if (!AlarmPlusLimit.IsDisabled)
			{
				list.Add(SeverityLevels[3]);
			}
			if (!DangerPlusLimit.IsDisabled)
			{
				list.Add(SeverityLevels[4]);
			}
			return list.ToArray();
		}
	}

	/// <summary>
	/// Returns all four limits, disabled ones included, in reverse order starting from
	/// DangerPlusLimit.
	/// </summary>
	IEnumerable<IFixedLimitsAlarmLimit> IAmplitudeFixedLimitsAlarm.FixedLimitsAlarmLimits => new DmsXtranFixedLimitsAlarmLimit[4] { DangerPlusLimit, AlarmPlusLimit, AlarmMinusLimit, DangerMinusLimit };

	public DmsXtranAmplitudeFixedLimitsAlarm()
		: base(DmsEventDefinitionsProvider.AmplitudeFixedLimitAlarm)
	{
	}

	public DmsXtranAmplitudeFixedLimitsAlarm(Guid id)
		: base(id, DmsEventDefinitionsProvider.AmplitudeFixedLimitAlarm)
	{
	}

	public bool IsSimilar(IFixedLimitsAlarm other)
	{
		return FixedLimitsAlarmComparerHelper.IsSimilar(this, other);
	}

	public bool IsSimilarFsd(IFixedLimitsAlarm other)
	{
		return FixedLimitsAlarmComparerHelper.IsSimilarFsd(this, other);
	}

	static DmsXtranAmplitudeFixedLimitsAlarm()
	{
		// Declares no properties of its own and inherits them through the base definition. The
		// lambda rebuilds an instance from a stored id.
		PersistanceDefinition = new PersistedElementDefinition<DmsXtranAmplitudeFixedLimitsAlarm>("DmsXtranAmplitudeFixedLimitsAlarm", new IPropertyDefinition<DmsXtranAmplitudeFixedLimitsAlarm>[0], (Guid id) => new DmsXtranAmplitudeFixedLimitsAlarm(id), DmsXtranFixedLimitsAlarmBase.PersistanceDefinition, null);
	}
}
