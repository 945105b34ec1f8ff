using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
	/// <summary>
	/// Base class for fixed limits alarm limit
	/// </summary>
	public abstract class FixedLimitsAlarmLimit : ConfigurationNodeChild, IFixedLimitsAlarmLimit
	{
		/// <summary>
		/// Every listed property is persisted; adding a property here is what makes it saved and
		/// loaded.
		/// </summary>
		public static readonly PersistedElementDefinition<FixedLimitsAlarmLimit> PersistanceDefinition = new PersistedElementDefinition<FixedLimitsAlarmLimit>(
			nameof(FixedLimitsAlarmLimit),
			new IPropertyDefinition<FixedLimitsAlarmLimit>[]
			{
				new ObjectDefinition<FixedLimitsAlarmLimit, bool>(nameof(IsDisabled), alarmLimit => alarmLimit.IsDisabled, (alarmLimit, isDisabled) => alarmLimit.IsDisabled = isDisabled, true),
				new ObjectDefinition<FixedLimitsAlarmLimit, PhysicalValue>(nameof(Limit), alarmLimit => alarmLimit.Limit, (alarmLimit, limit) => alarmLimit.Limit = limit, true),
				new ObjectDefinition<FixedLimitsAlarmLimit, PhysicalValue>(nameof(Hysteresis), alarmLimit => alarmLimit.Hysteresis, (alarmLimit, hysteresis) => alarmLimit.Hysteresis = hysteresis, true),
				new ObjectDefinition<FixedLimitsAlarmLimit, TimeSpan>(nameof(TimeDelay), alarmLimit => alarmLimit.TimeDelay, (alarmLimit, timeDelay) => alarmLimit.TimeDelay = timeDelay, true),
				new ObjectDefinition<FixedLimitsAlarmLimit, bool>(nameof(IsLatched), alarmLimit => alarmLimit.IsLatched, (alarmLimit, isLatched) => alarmLimit.IsLatched = isLatched, true),
				new ObjectDefinition<FixedLimitsAlarmLimit, AlarmBooleanEntityLimit>(nameof(EntityLimitType), alarmLimit => alarmLimit.EntityLimitType, (alarmLimit, entityLimitType) => alarmLimit.EntityLimitType = entityLimitType, true)
			},
			null,
			null
			);

		/// <inheritdoc />
		public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <inheritdoc />
		public abstract TimeSpan TimeDelayMaxValue { get; }

		/// <summary>
		/// Flag indicating if the AlarmLimit is disabled.
		/// </summary>
		[DefaultValue(true)]
		public bool IsDisabled
		{
			get
			{
				return GetValue<bool>(nameof(IsDisabled));
			}
			set
			{
				SetValue(value, nameof(IsDisabled));
			}
		}

		/// <summary>
		/// Alarm limit
		/// </summary>
		public PhysicalValue Limit
		{
			get
			{
				return GetValue<PhysicalValue>(nameof(Limit));
			}
			set
			{
				SetValue(value, nameof(Limit));
			}
		}

		/// <summary>
		/// Alarm hysteresis
		/// </summary>
		public PhysicalValue Hysteresis
		{
			get
			{
				return GetValue<PhysicalValue>(nameof(Hysteresis));
			}
			set
			{
				SetValue(value, nameof(Hysteresis));
			}
		}

		/// <summary>
		/// Gets or sets the alarm time delay
		/// </summary>
		public TimeSpan TimeDelay
		{
			get
			{
				return GetValue<TimeSpan>(nameof(TimeDelay));
			}
			set
			{
				SetValue(value, nameof(TimeDelay));
			}
		}

		/// <inheritdoc />
		public AlarmBooleanEntityLimit EntityLimitType
		{
			get
			{
				return GetValue<AlarmBooleanEntityLimit>(nameof(EntityLimitType));
			}
			set
			{
				SetValue(value, nameof(EntityLimitType));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the alarm limit is latched.
		/// </summary>
		public bool IsLatched
		{
			get
			{
				return GetValue<bool>(nameof(IsLatched));
			}
			set
			{
				SetValue(value, nameof(IsLatched));
			}
		}

		/// <summary>
		/// Gets the severity level.
		/// </summary>
		/// <value>
		/// The severity level.
		/// </value>
		public abstract SeverityLevel SeverityLevel { get; }

		/// <summary>
		/// Flag indicating if the AlarmLimit is active.
		/// </summary>
		public abstract bool IsActive { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="FixedLimitsAlarmLimit" /> class.
		/// </summary>
		protected FixedLimitsAlarmLimit()
		{
			// New limits always start disabled.
			InitializeDefaultValues();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FixedLimitsAlarmLimit" /> class.
		/// </summary>
		/// <param name="entityLimitType">Type of the entity limit.</param>
		protected FixedLimitsAlarmLimit(AlarmBooleanEntityLimit entityLimitType)
		{
			// The entity limit type is set before the defaults, which only touch IsDisabled.
			EntityLimitType = entityLimitType;
			InitializeDefaultValues();
		}

		/// <summary>
		/// Updates the alarm limits regarding the new physical quantity.
		/// </summary>
		/// <param name="physicalQuantity">The new physical quantity.</param>
		public void Update(PhysicalQuantity physicalQuantity)
		{
			// The limit is replaced only when its units group no longer fits the quantity. The
			// numeric value is then kept and moved to the default unit without conversion.
			var newLimit = GetNewLimit(physicalQuantity, Limit);
			// SetValue is skipped when nothing changed.
			if (newLimit != Limit)
			{
				Limit = newLimit;
			}

			// Hysteresis follows the same rule as the limit.
			var newHysteresis = GetNewLimit(physicalQuantity, Hysteresis);
			if (newHysteresis != Hysteresis)
			{
				Hysteresis = newHysteresis;
			}
		}

		/// <summary>
		/// Updates the unit.
		/// </summary>
		/// <param name="unit">The unit.</param>
		public void UpdateUnit(Unit unit)
		{
			// Within the same units group the value is converted. Otherwise the number is kept as
			// it is and only the unit is swapped. Example: 5 in an unrelated unit becomes 5 in the
			// new unit.
			if (Limit != null && Limit.Unit != null && Limit.Unit.UnitsGroup.Equals(unit.UnitsGroup))
			{
				Limit = Limit.ConvertTo(unit);
			}
			else
			{
				// A null limit becomes 0 in the new unit.
				Limit = Limit != null ? new PhysicalValue(Limit.Value, unit, true) : new PhysicalValue(0, unit, true);
			}

			if (Hysteresis != null && Hysteresis.Unit != null && Hysteresis.Unit.UnitsGroup.Equals(unit.UnitsGroup))
			{
				Hysteresis = Hysteresis.ConvertTo(unit);
			} else
			{
				// A null hysteresis becomes 0 in the new unit.
				Hysteresis = Hysteresis != null ? new PhysicalValue(Hysteresis.Value, unit, true) : new PhysicalValue(0, unit, true);
			}
		}

		private void InitializeDefaultValues()
		{
			IsDisabled = true;
		}

		private static PhysicalValue GetNewLimit(PhysicalQuantity physicalQuantity, PhysicalValue currentPhysicalValue)
		{
			if (IsInvalidUnitsGroup(physicalQuantity, currentPhysicalValue))
			{
				return GetDefaultValue(physicalQuantity, currentPhysicalValue);
			}

			return currentPhysicalValue;
		}

		private static bool IsInvalidUnitsGroup(PhysicalQuantity physicalQuantity, PhysicalValue value)
		{
			// A null value or a null quantity counts as invalid, so GetNewLimit sends it to
			// GetDefaultValue.
			return value == null || physicalQuantity == null || !value.Unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup);
		}

		private static PhysicalValue GetDefaultValue(PhysicalQuantity physicalQuantity, PhysicalValue currentValue)
		{
			// With no quantity the current value, even null, is returned unchanged. A null value
			// under a quantity becomes 0 in its default unit.
			return physicalQuantity == null
				       ? currentValue
				       : new PhysicalValue(currentValue?.Value ?? 0, physicalQuantity.DefaultUnit, true);
		}
	}
}
