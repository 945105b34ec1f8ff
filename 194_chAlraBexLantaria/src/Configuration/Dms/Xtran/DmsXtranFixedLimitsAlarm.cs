/*
 * Holds an alarm with fixed limits for a DMS Xtran entity, with the four limits, severity levels
 * and entity coming from DmsXtranFixedLimitsAlarmBase. The explicit IFixedLimitsAlarm members
 * expose only the enabled limits, plus one more severity region than there are limits. The static
 * constructor registers a persistence definition that rebuilds instances through the internal id
 * constructor.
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

public class DmsXtranFixedLimitsAlarm : 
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
	public new static readonly PersistedElementDefinition<DmsXtranFixedLimitsAlarm> PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranFixedLimitAlarm;

	public override ch.AlraBex.Lantaria.PhysicalQuantity LimitPhysicalQuantity => base.Entity?.PhysicalQuantity;

	public override IDmsScalarComponent ScalarComponent
	{
		get
		{
			// With no entity attached, this throws NotSupportedException rather than a
			// null-reference error.
			if (base.Entity is null)
			{
				throw new NotSupportedException();
			}
			return base.Entity.AmplitudeScalarComponent;
		}
	}

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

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
			// plus; disabled ones are skipped.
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
			// Always includes the middle level SeverityLevels[2], and each enabled limit adds its
			// neighbour. With all four limits enabled this gives five regions for four limits;
			// with none enabled, one region and no limits.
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
	/// Returns all four limits, disabled ones included, in reverse order from DangerPlusLimit.
	/// </summary>
	IEnumerable<IFixedLimitsAlarmLimit> IAmplitudeFixedLimitsAlarm.FixedLimitsAlarmLimits => new DmsXtranFixedLimitsAlarmLimit[4] { DangerPlusLimit, AlarmPlusLimit, AlarmMinusLimit, DangerMinusLimit };

	public DmsXtranFixedLimitsAlarm()
		: base(DmsEventDefinitionsProvider.FixedLimitAlarm)
	{
	}

	/// <summary>
	/// Internal, so outside the assembly only the persistence factory below creates instances with
	/// a given id.
	/// </summary>
	internal DmsXtranFixedLimitsAlarm(Guid id)
		: base(id, DmsEventDefinitionsProvider.FixedLimitAlarm)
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

	static DmsXtranFixedLimitsAlarm()
	{
		// Declares no properties of its own and relies on the base definition for the inherited
		// ones.
		PersistanceDefinition = new PersistedElementDefinition<DmsXtranFixedLimitsAlarm>("DmsXtranFixedLimitsAlarm", new IPropertyDefinition<DmsXtranFixedLimitsAlarm>[0], (Guid id) => new DmsXtranFixedLimitsAlarm(id), DmsXtranFixedLimitsAlarmBase.PersistanceDefinition, null);
	}
}
