using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
	public partial class ServerFixedLimitsAlarm : ServerAlarm, IAmplitudeFixedLimitsAlarm
	{
		private static readonly AlarmBooleanEntityLimit[] _limitTypes = new AlarmBooleanEntityLimit[4]
		{
			AlarmBooleanEntityLimit.DangerPlusLimit,
			AlarmBooleanEntityLimit.AlertPlusLimit,
			AlarmBooleanEntityLimit.AlertMinusLimit,
			AlarmBooleanEntityLimit.DangerMinusLimit
		};

		private static readonly AlarmBooleanEntityLimit[] _minusLimitTypes = new AlarmBooleanEntityLimit[4]
		{
			AlarmBooleanEntityLimit.DangerMinusLimit,
			AlarmBooleanEntityLimit.AlertMinusLimit,
			AlarmBooleanEntityLimit.OutOfRangeMinusLimit,
			AlarmBooleanEntityLimit.InformationMinusLimit
		};

		private readonly Dictionary<AlarmBooleanEntityLimit, SeverityLevel> _severityLevels = new Dictionary<AlarmBooleanEntityLimit, SeverityLevel>();

		private LantariaAlarmEventEntity _severityLevelChangementEvent;

		private Unit _fixedLimitsAlarmsLimitsUnit;

		public static readonly PersistedElementDefinition<ServerFixedLimitsAlarm> PersistanceDefinition = new PersistedElementDefinition<ServerFixedLimitsAlarm>(
			nameof(ServerFixedLimitsAlarm),
			new IPropertyDefinition<ServerFixedLimitsAlarm>[]
			{
				new ObjectDefinition<ServerFixedLimitsAlarm, Unit>(nameof(FixedLimitsAlarmsLimitsUnit), alarm => alarm._fixedLimitsAlarmsLimitsUnit, (alarm, unit) => alarm._fixedLimitsAlarmsLimitsUnit = unit, true),
				new CollectionDefinition<ServerFixedLimitsAlarm, ServerFixedLimitsAlarmLimit>(nameof(AlarmLimits), alarm => alarm.AlarmLimits, (alarm, limit) => alarm.AlarmLimits.Add(limit), (alarm, limit) => alarm.AlarmLimits.Remove(limit), true),
				new DictionaryDefinition<ServerFixedLimitsAlarm, AlarmBooleanEntityLimit, SeverityLevel>(nameof(SeverityLevels), alarm => alarm._severityLevels, (alarm, key, value) => alarm._severityLevels[key] = value, (alarm, key) => alarm._severityLevels.Remove(key))
			},
			id => new ServerFixedLimitsAlarm(id),
			ServerAlarm.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.FixedLimitsServerAlarm;

		public LantariaObservableCollection<ServerFixedLimitsAlarmLimit> AlarmLimits
		{
			get
			{
				return GetValue<LantariaObservableCollection<ServerFixedLimitsAlarmLimit>>(nameof(AlarmLimits));
			}
			private set
			{
				SetValue(value, nameof(AlarmLimits));
			}
		}

		public IDictionary<AlarmBooleanEntityLimit, SeverityLevel> SeverityLevels => _severityLevels;

		public IEnumerable<IFixedLimitsAlarmLimit> FixedLimitsAlarmLimits => AlarmLimits;

		public Unit FixedLimitsAlarmsLimitsUnit
		{
			get
			{
				return _fixedLimitsAlarmsLimitsUnit;
			}
			set
			{
				_fixedLimitsAlarmsLimitsUnit = value;
				if (value != null)
				{
					foreach (ServerFixedLimitsAlarmLimit alarmLimit in AlarmLimits)
					{
						alarmLimit.UpdateUnit(value);
					}
				}
				RaisePropertyChanged(nameof(FixedLimitsAlarmsLimitsUnit));
			}
		}

		public PhysicalValue[] Limits => GetEnabledLimits().Select(l => l.Limit).ToArray();

		public SeverityLevel[] Regions
		{
			get
			{
				ServerFixedLimitsAlarmLimit[] limits = GetEnabledLimits();
				SeverityLevel[] regions = new SeverityLevel[limits.Length + 1];
				for (int i = 0; i < regions.Length; i++)
				{
					if (i < limits.Length && _minusLimitTypes.Contains(limits[i].EntityLimitType))
					{
						regions[i] = GetSeverityLevel((byte)limits[i].EntityLimitType);
					}
					else if (i > 0 && !_minusLimitTypes.Contains(limits[i - 1].EntityLimitType))
					{
						regions[i] = GetSeverityLevel((byte)limits[i - 1].EntityLimitType);
					}
					else
					{
						regions[i] = SeverityLevel.Severity0;
					}
				}
				return regions;
			}
		}

		public override ILantariaAlarmEventEntity SeverityLevelChangeEvent => _severityLevelChangementEvent;

		public override bool IsSingleAlarm => true;

		public ServerFixedLimitsAlarm()
		{
			AlarmLimits = new LantariaObservableCollection<ServerFixedLimitsAlarmLimit>();
			foreach (AlarmBooleanEntityLimit limitType in _limitTypes)
			{
				AlarmLimits.Add(new ServerFixedLimitsAlarmLimit(limitType));
			}
			InitializeSeverityLevels();
			Initialize();
		}

		protected ServerFixedLimitsAlarm(Guid id)
			: base(id)
		{
			AlarmLimits = new LantariaObservableCollection<ServerFixedLimitsAlarmLimit>();
			Initialize();
		}

		public SeverityLevel GetSeverityLevel(byte entityLimitType)
		{
			if (_severityLevels.TryGetValue((AlarmBooleanEntityLimit)entityLimitType, out var severityLevel))
			{
				return severityLevel;
			}
			return GetDefaultSeverityLevel((AlarmBooleanEntityLimit)entityLimitType);
		}

		public void Update(PhysicalQuantity physicalQuantity)
		{
			if (physicalQuantity == null)
			{
				return;
			}
			foreach (ServerFixedLimitsAlarmLimit alarmLimit in AlarmLimits)
			{
				alarmLimit.Update(physicalQuantity);
			}
			if (_fixedLimitsAlarmsLimitsUnit == null || !_fixedLimitsAlarmsLimitsUnit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
			{
				_fixedLimitsAlarmsLimitsUnit = physicalQuantity.DefaultUnit;
			}
		}

		public bool IsSimilar(IFixedLimitsAlarm other)
		{
			return FixedLimitsAlarmComparerHelper.IsSimilar(this, other);
		}

		public bool IsSimilarFsd(IFixedLimitsAlarm other)
		{
			return FixedLimitsAlarmComparerHelper.IsSimilarFsd(this, other);
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is ServerFixedLimitsAlarm sourceAlarm)
			{
				_fixedLimitsAlarmsLimitsUnit = sourceAlarm._fixedLimitsAlarmsLimitsUnit;
				_severityLevels.Clear();
				foreach (KeyValuePair<AlarmBooleanEntityLimit, SeverityLevel> severityLevel in sourceAlarm._severityLevels)
				{
					_severityLevels[severityLevel.Key] = severityLevel.Value;
				}
				AlarmLimits.Clear();
				foreach (ServerFixedLimitsAlarmLimit sourceLimit in sourceAlarm.AlarmLimits)
				{
					AlarmLimits.Add(new ServerFixedLimitsAlarmLimit(sourceLimit.EntityLimitType)
					{
						IsDisabled = sourceLimit.IsDisabled,
						Limit = sourceLimit.Limit,
						Hysteresis = sourceLimit.Hysteresis,
						TimeDelay = sourceLimit.TimeDelay,
						IsLatched = sourceLimit.IsLatched
					});
				}
			}
		}

		private ServerFixedLimitsAlarmLimit[] GetEnabledLimits()
		{
			return AlarmLimits.Where(l => !l.IsDisabled && l.Limit != null).OrderBy(l => l.Limit.Value).ToArray();
		}

		private void InitializeSeverityLevels()
		{
			foreach (AlarmBooleanEntityLimit limitType in Enum.GetValues(typeof(AlarmBooleanEntityLimit)))
			{
				_severityLevels[limitType] = GetDefaultSeverityLevel(limitType);
			}
		}

		private void Initialize()
		{
			_severityLevelChangementEvent = new LantariaAlarmEventEntity(EventDefinitionsProvider.FixedLimitsServerAlarm, this);
			AddEventEntity(_severityLevelChangementEvent);
		}

		private static SeverityLevel GetDefaultSeverityLevel(AlarmBooleanEntityLimit entityLimitType)
		{
			switch (entityLimitType)
			{
			case AlarmBooleanEntityLimit.DangerMinusLimit:
				return SeverityLevel.NegativeSeverity3;
			case AlarmBooleanEntityLimit.AlertMinusLimit:
				return SeverityLevel.NegativeSeverity2;
			case AlarmBooleanEntityLimit.AlertPlusLimit:
				return SeverityLevel.Severity2;
			case AlarmBooleanEntityLimit.DangerPlusLimit:
				return SeverityLevel.Severity3;
			case AlarmBooleanEntityLimit.OutOfRangeMinusLimit:
				return SeverityLevel.NegativeSeverity4;
			case AlarmBooleanEntityLimit.OutOfRangePlusLimit:
				return SeverityLevel.Severity4;
			case AlarmBooleanEntityLimit.InformationMinusLimit:
				return SeverityLevel.NegativeSeverity1;
			case AlarmBooleanEntityLimit.InformationPlusLimit:
				return SeverityLevel.Severity1;
			default:
				return SeverityLevel.Severity0;
			}
		}
	}
}
