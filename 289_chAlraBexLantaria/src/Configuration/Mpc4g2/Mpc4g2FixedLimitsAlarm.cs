using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2FixedLimitsAlarm : ConfigurationNode, IMpc4g2Alarm, IFixedLimitsAlarm, IAdaptiveMonitoringFixedLimitAlarm
	{
		public const int MAX_NUMBER_OF_ADAPTIVE_MONITORING_LIMITS = 8;

		private static readonly AlarmBooleanEntityLimit[] _booleanEntityLimits = new AlarmBooleanEntityLimit[8]
		{
			AlarmBooleanEntityLimit.OutOfRangeMinusLimit,
			AlarmBooleanEntityLimit.DangerMinusLimit,
			AlarmBooleanEntityLimit.AlertMinusLimit,
			AlarmBooleanEntityLimit.InformationMinusLimit,
			AlarmBooleanEntityLimit.InformationPlusLimit,
			AlarmBooleanEntityLimit.AlertPlusLimit,
			AlarmBooleanEntityLimit.DangerPlusLimit,
			AlarmBooleanEntityLimit.OutOfRangePlusLimit
		};

		private readonly SeverityLevel[] _severityLevels = new SeverityLevel[9]
		{
			SeverityLevel.NegativeSeverity3,
			SeverityLevel.NegativeSeverity2,
			SeverityLevel.Severity2,
			SeverityLevel.Severity3,
			SeverityLevel.Severity0,
			SeverityLevel.NegativeSeverity4,
			SeverityLevel.Severity4,
			SeverityLevel.NegativeSeverity1,
			SeverityLevel.Severity1
		};

		private readonly LantariaSystemGeneratedEventDefinition _eventDefinition;

		private LantariaAlarmEventEntity _severityLevelChangeEvent;

		public static readonly PersistedElementDefinition<Mpc4g2FixedLimitsAlarm> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2FixedLimitsAlarm>(nameof(Mpc4g2FixedLimitsAlarm), new IPropertyDefinition<Mpc4g2FixedLimitsAlarm>[]
		{
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, bool>(nameof(IsEventGenerationDisabled), a => a.IsEventGenerationDisabled, (a, v) => a.IsEventGenerationDisabled = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2FixedLimitsAlarmLimit>(nameof(DangerMinusLimit), a => a.DangerMinusLimit, (a, v) => a.DangerMinusLimit = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2FixedLimitsAlarmLimit>(nameof(AlarmMinusLimit), a => a.AlarmMinusLimit, (a, v) => a.AlarmMinusLimit = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2FixedLimitsAlarmLimit>(nameof(AlarmPlusLimit), a => a.AlarmPlusLimit, (a, v) => a.AlarmPlusLimit = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2FixedLimitsAlarmLimit>(nameof(DangerPlusLimit), a => a.DangerPlusLimit, (a, v) => a.DangerPlusLimit = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2FixedLimitsAlarmLimit>(nameof(OutOfRangeMinusLimit), a => a.OutOfRangeMinusLimit, (a, v) => a.OutOfRangeMinusLimit = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2FixedLimitsAlarmLimit>(nameof(OutOfRangePlusLimit), a => a.OutOfRangePlusLimit, (a, v) => a.OutOfRangePlusLimit = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2FixedLimitsAlarmLimit>(nameof(InformationMinusLimit), a => a.InformationMinusLimit, (a, v) => a.InformationMinusLimit = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2FixedLimitsAlarmLimit>(nameof(InformationPlusLimit), a => a.InformationPlusLimit, (a, v) => a.InformationPlusLimit = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>("DangerMinusSeverityLevel", a => a._severityLevels[0], (a, v) => a._severityLevels[0] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>("AlarmMinusSeverityLevel", a => a._severityLevels[1], (a, v) => a._severityLevels[1] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>("AlarmPlusSeverityLevel", a => a._severityLevels[2], (a, v) => a._severityLevels[2] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>("DangerPlusSeverityLevel", a => a._severityLevels[3], (a, v) => a._severityLevels[3] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>(nameof(NormalSeverityLevel), a => a._severityLevels[4], (a, v) => a._severityLevels[4] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>("OutOfRangeMinusSeverityLevel", a => a._severityLevels[5], (a, v) => a._severityLevels[5] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>("OutOfRangePlusSeverityLevel", a => a._severityLevels[6], (a, v) => a._severityLevels[6] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>("InformationMinusSeverityLevel", a => a._severityLevels[7], (a, v) => a._severityLevels[7] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, SeverityLevel>("InformationPlusSeverityLevel", a => a._severityLevels[8], (a, v) => a._severityLevels[8] = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, bool>(nameof(TripMultiplierDisabled), a => a.TripMultiplierDisabled, (a, v) => a.TripMultiplierDisabled = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, decimal>(nameof(TripMultiplier), a => a.TripMultiplier, (a, v) => a.TripMultiplier = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, bool>(nameof(AdaptiveMonitoringDisabled), a => a.AdaptiveMonitoringDisabled, (a, v) => a.AdaptiveMonitoringDisabled = v, false),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2ScalarComponent>(nameof(AdaptiveMonitoringInput), a => a.AdaptiveMonitoringInput, (a, v) => a.AdaptiveMonitoringInput = v, false),
			new CollectionDefinition<Mpc4g2FixedLimitsAlarm, IAdaptiveMonitoringLimit>(nameof(AdaptiveMonitoringLimits), a => a.AdaptiveMonitoringLimits, (a, v) => a.AdaptiveMonitoringLimits.Add(v), (a, v) => a.AdaptiveMonitoringLimits.Remove(v)),
			new ObjectDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2AdaptiveMonitoringTripMultiplierMatrix>(nameof(AdaptiveMonitoringTripMultiplierMatrix), a => a.AdaptiveMonitoringTripMultiplierMatrix, (a, v) => a.AdaptiveMonitoringTripMultiplierMatrix = v, false),
			new CollectionDefinition<Mpc4g2FixedLimitsAlarm, Mpc4g2AlarmBooleanEntity>(nameof(BooleanEntities), a => a.BooleanEntities, (a, v) => a.BooleanEntities.Add(v), (a, v) => a.BooleanEntities.Remove(v))
		}, ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FixedLimitAlarm;

		[DependsOnProperty("Parent")]
		public Mpc4g2StaticDataEntity Entity => GetValue<Mpc4g2StaticDataEntity>(nameof(Entity));

		public IMpc4g2StaticDataEntity DataEntity => Entity;

		IDataEntity IAlarm.DataEntity => Entity;

		public AlarmCategory Category => AlarmCategory.Device;

		public ILantariaAlarmEventEntity SeverityLevelChangeEvent => _severityLevelChangeEvent;

		public bool IsEventGenerationDisabled
		{
			get => GetValue<bool>(nameof(IsEventGenerationDisabled));
			set => SetValue(value, nameof(IsEventGenerationDisabled));
		}

		public string Type => NodeType.Name;

		public abstract Mpc4g2ScalarComponent ScalarComponent { get; }

		public PhysicalQuantity LimitPhysicalQuantity => ScalarComponent?.PhysicalQuantity;

		public Mpc4g2FixedLimitsAlarmLimit DangerMinusLimit
		{
			get => GetValue<Mpc4g2FixedLimitsAlarmLimit>(nameof(DangerMinusLimit));
			set => SetValue(value, nameof(DangerMinusLimit));
		}

		public Mpc4g2FixedLimitsAlarmLimit AlarmMinusLimit
		{
			get => GetValue<Mpc4g2FixedLimitsAlarmLimit>(nameof(AlarmMinusLimit));
			set => SetValue(value, nameof(AlarmMinusLimit));
		}

		public Mpc4g2FixedLimitsAlarmLimit AlarmPlusLimit
		{
			get => GetValue<Mpc4g2FixedLimitsAlarmLimit>(nameof(AlarmPlusLimit));
			set => SetValue(value, nameof(AlarmPlusLimit));
		}

		public Mpc4g2FixedLimitsAlarmLimit DangerPlusLimit
		{
			get => GetValue<Mpc4g2FixedLimitsAlarmLimit>(nameof(DangerPlusLimit));
			set => SetValue(value, nameof(DangerPlusLimit));
		}

		public Mpc4g2FixedLimitsAlarmLimit OutOfRangeMinusLimit
		{
			get => GetValue<Mpc4g2FixedLimitsAlarmLimit>(nameof(OutOfRangeMinusLimit));
			set => SetValue(value, nameof(OutOfRangeMinusLimit));
		}

		public Mpc4g2FixedLimitsAlarmLimit OutOfRangePlusLimit
		{
			get => GetValue<Mpc4g2FixedLimitsAlarmLimit>(nameof(OutOfRangePlusLimit));
			set => SetValue(value, nameof(OutOfRangePlusLimit));
		}

		public Mpc4g2FixedLimitsAlarmLimit InformationMinusLimit
		{
			get => GetValue<Mpc4g2FixedLimitsAlarmLimit>(nameof(InformationMinusLimit));
			set => SetValue(value, nameof(InformationMinusLimit));
		}

		public Mpc4g2FixedLimitsAlarmLimit InformationPlusLimit
		{
			get => GetValue<Mpc4g2FixedLimitsAlarmLimit>(nameof(InformationPlusLimit));
			set => SetValue(value, nameof(InformationPlusLimit));
		}

		public IEnumerable<Mpc4g2FixedLimitsAlarmLimit> Limits => new Mpc4g2FixedLimitsAlarmLimit[8] { OutOfRangeMinusLimit, DangerMinusLimit, AlarmMinusLimit, InformationMinusLimit, InformationPlusLimit, AlarmPlusLimit, DangerPlusLimit, OutOfRangePlusLimit }.Where(l => l != null);

		public SeverityLevel[] SeverityLevels => _severityLevels;

		public SeverityLevel NormalSeverityLevel
		{
			get => _severityLevels[(int)AlarmBooleanEntityLimit.NormalLimit];
			set => _severityLevels[(int)AlarmBooleanEntityLimit.NormalLimit] = value;
		}

		public IFixedLimitsAlarmLimit this[SeverityLevel severity] => Limits.FirstOrDefault(l => l.SeverityLevel == severity);

		PhysicalValue[] IFixedLimitsAlarm.Limits => Limits.Where(l => !l.IsDisabled).Select(l => l.Limit).ToArray();

		SeverityLevel[] IFixedLimitsAlarm.Regions
		{
			get
			{
				List<SeverityLevel> list = new List<SeverityLevel>();
				foreach (Mpc4g2FixedLimitsAlarmLimit limit in Limits.Where(l => !l.IsDisabled && IsMinusLimit(l.EntityLimitType)))
				{
					list.Add(GetSeverityLevel((int)limit.EntityLimitType));
				}
				list.Add(NormalSeverityLevel);
				foreach (Mpc4g2FixedLimitsAlarmLimit limit in Limits.Where(l => !l.IsDisabled && !IsMinusLimit(l.EntityLimitType)))
				{
					list.Add(GetSeverityLevel((int)limit.EntityLimitType));
				}
				return list.ToArray();
			}
		}

		public bool TripMultiplierDisabled
		{
			get => GetValue<bool>(nameof(TripMultiplierDisabled));
			set => SetValue(value, nameof(TripMultiplierDisabled));
		}

		public decimal TripMultiplier
		{
			get => GetValue<decimal>(nameof(TripMultiplier));
			set => SetValue(value, nameof(TripMultiplier));
		}

		public bool AdaptiveMonitoringDisabled
		{
			get => GetValue<bool>(nameof(AdaptiveMonitoringDisabled));
			set => SetValue(value, nameof(AdaptiveMonitoringDisabled));
		}

		public Mpc4g2ScalarComponent AdaptiveMonitoringInput
		{
			get => GetValue<Mpc4g2ScalarComponent>(nameof(AdaptiveMonitoringInput));
			set => SetValue(value, nameof(AdaptiveMonitoringInput));
		}

		IScalarComponent IAdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput
		{
			get => AdaptiveMonitoringInput;
			set => AdaptiveMonitoringInput = (Mpc4g2ScalarComponent)value;
		}

		public LantariaObservableCollection<IAdaptiveMonitoringLimit> AdaptiveMonitoringLimits
		{
			get => GetValue<LantariaObservableCollection<IAdaptiveMonitoringLimit>>(nameof(AdaptiveMonitoringLimits));
			set => SetValue(value, nameof(AdaptiveMonitoringLimits));
		}

		public int MaxNumberOfLimits => MAX_NUMBER_OF_ADAPTIVE_MONITORING_LIMITS;

		public Mpc4g2AdaptiveMonitoringTripMultiplierMatrix AdaptiveMonitoringTripMultiplierMatrix
		{
			get => GetValue<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix>(nameof(AdaptiveMonitoringTripMultiplierMatrix));
			set => SetValue(value, nameof(AdaptiveMonitoringTripMultiplierMatrix));
		}

		public LantariaObservableCollection<Mpc4g2AlarmBooleanEntity> BooleanEntities
		{
			get => GetValue<LantariaObservableCollection<Mpc4g2AlarmBooleanEntity>>(nameof(BooleanEntities));
			private set => SetValue(value, nameof(BooleanEntities));
		}

		protected Mpc4g2FixedLimitsAlarm(LantariaSystemGeneratedEventDefinition eventDefinition)
		{
			_eventDefinition = eventDefinition;
			DangerMinusLimit = new Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit.DangerMinusLimit);
			AlarmMinusLimit = new Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit.AlertMinusLimit);
			AlarmPlusLimit = new Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit.AlertPlusLimit);
			DangerPlusLimit = new Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit.DangerPlusLimit);
			OutOfRangeMinusLimit = new Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit.OutOfRangeMinusLimit);
			OutOfRangePlusLimit = new Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit.OutOfRangePlusLimit);
			InformationMinusLimit = new Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit.InformationMinusLimit);
			InformationPlusLimit = new Mpc4g2FixedLimitsAlarmLimit(AlarmBooleanEntityLimit.InformationPlusLimit);
			TripMultiplierDisabled = true;
			TripMultiplier = 1m;
			AdaptiveMonitoringDisabled = true;
			AdaptiveMonitoringTripMultiplierMatrix = new Mpc4g2AdaptiveMonitoringTripMultiplierMatrix();
			AdaptiveMonitoringLimits = new LantariaObservableCollection<IAdaptiveMonitoringLimit>();
			BooleanEntities = new LantariaObservableCollection<Mpc4g2AlarmBooleanEntity>(_booleanEntityLimits.Select(l => new Mpc4g2AlarmBooleanEntity(l)));
			Initialize();
		}

		protected Mpc4g2FixedLimitsAlarm(Guid id, LantariaSystemGeneratedEventDefinition eventDefinition)
			: base(id)
		{
			_eventDefinition = eventDefinition;
			AdaptiveMonitoringLimits = new LantariaObservableCollection<IAdaptiveMonitoringLimit>();
			BooleanEntities = new LantariaObservableCollection<Mpc4g2AlarmBooleanEntity>();
			Initialize();
		}

		public SeverityLevel GetSeverityLevel(int entityLimitType)
		{
			if (entityLimitType < 0 || entityLimitType >= _severityLevels.Length)
			{
				return NormalSeverityLevel;
			}
			return _severityLevels[entityLimitType];
		}

		public bool IsLimitDisabled(AlarmBooleanEntityLimit limit)
		{
			Mpc4g2FixedLimitsAlarmLimit alarmLimit = GetLimit(limit);
			return alarmLimit == null || alarmLimit.IsDisabled;
		}

		public bool IsAdaptiveMonitoringInputSupported(IScalarComponent scalarComponent)
		{
			return scalarComponent is Mpc4g2ScalarComponent component && component.DataEntity?.ProcessingBlock?.Device != null && component.DataEntity.ProcessingBlock.Device.Equals(Entity?.ProcessingBlock?.Device);
		}

		public bool IsSimilar(IFixedLimitsAlarm other)
		{
			return FixedLimitsAlarmComparerHelper.IsSimilar(this, other);
		}

		public bool IsSimilarFsd(IFixedLimitsAlarm other)
		{
			return FixedLimitsAlarmComparerHelper.IsSimilarFsd(this, other);
		}

		public IEnumerable<IBooleanEntity> GetBooleanEntities()
		{
			return BooleanEntities;
		}

		public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity
		{
			list.AddRange(BooleanEntities.OfType<TBooleanEntity>().Where(e => filter == null || filter(e)));
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			children.AddRange(BooleanEntities);
			if (AdaptiveMonitoringTripMultiplierMatrix != null)
			{
				children.Add(AdaptiveMonitoringTripMultiplierMatrix);
			}
		}

		protected override bool IsInView(ConfigurationView view)
		{
			return ConfigurationView.Hardware.Equals(view);
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is Mpc4g2FixedLimitsAlarm source)
			{
				IsEventGenerationDisabled = source.IsEventGenerationDisabled;
				Array.Copy(source._severityLevels, _severityLevels, _severityLevels.Length);
				TripMultiplierDisabled = source.TripMultiplierDisabled;
				TripMultiplier = source.TripMultiplier;
				AdaptiveMonitoringDisabled = source.AdaptiveMonitoringDisabled;
				AdaptiveMonitoringInput = source.AdaptiveMonitoringInput;
			}
		}

		private Mpc4g2FixedLimitsAlarmLimit GetLimit(AlarmBooleanEntityLimit limit)
		{
			switch (limit)
			{
			case AlarmBooleanEntityLimit.DangerMinusLimit:
				return DangerMinusLimit;
			case AlarmBooleanEntityLimit.AlertMinusLimit:
				return AlarmMinusLimit;
			case AlarmBooleanEntityLimit.AlertPlusLimit:
				return AlarmPlusLimit;
			case AlarmBooleanEntityLimit.DangerPlusLimit:
				return DangerPlusLimit;
			case AlarmBooleanEntityLimit.OutOfRangeMinusLimit:
				return OutOfRangeMinusLimit;
			case AlarmBooleanEntityLimit.OutOfRangePlusLimit:
				return OutOfRangePlusLimit;
			case AlarmBooleanEntityLimit.InformationMinusLimit:
				return InformationMinusLimit;
			case AlarmBooleanEntityLimit.InformationPlusLimit:
				return InformationPlusLimit;
			default:
				return null;
			}
		}

		private static bool IsMinusLimit(AlarmBooleanEntityLimit limit)
		{
			return limit == AlarmBooleanEntityLimit.DangerMinusLimit || limit == AlarmBooleanEntityLimit.AlertMinusLimit || limit == AlarmBooleanEntityLimit.OutOfRangeMinusLimit || limit == AlarmBooleanEntityLimit.InformationMinusLimit;
		}

		private void Initialize()
		{
			_severityLevelChangeEvent = new LantariaAlarmEventEntity(_eventDefinition, this);
			AddEventEntity(_severityLevelChangeEvent);
		}
	}
}
