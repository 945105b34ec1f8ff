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
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxFixedLimitsAlarm : ConfigurationNode, IXmxAlarm, IFixedLimitsAlarm, IAdaptiveMonitoringFixedLimitAlarm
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

		public static readonly PersistedElementDefinition<XmxFixedLimitsAlarm> PersistanceDefinition = new PersistedElementDefinition<XmxFixedLimitsAlarm>(nameof(XmxFixedLimitsAlarm), new IPropertyDefinition<XmxFixedLimitsAlarm>[]
		{
			new ObjectDefinition<XmxFixedLimitsAlarm, bool>(nameof(IsEventGenerationDisabled), a => a.IsEventGenerationDisabled, (a, v) => a.IsEventGenerationDisabled = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxFixedLimitsAlarmLimit>(nameof(DangerMinusLimit), a => a.DangerMinusLimit, (a, v) => a.DangerMinusLimit = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxFixedLimitsAlarmLimit>(nameof(AlarmMinusLimit), a => a.AlarmMinusLimit, (a, v) => a.AlarmMinusLimit = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxFixedLimitsAlarmLimit>(nameof(AlarmPlusLimit), a => a.AlarmPlusLimit, (a, v) => a.AlarmPlusLimit = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxFixedLimitsAlarmLimit>(nameof(DangerPlusLimit), a => a.DangerPlusLimit, (a, v) => a.DangerPlusLimit = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxFixedLimitsAlarmLimit>(nameof(OutOfRangeMinusLimit), a => a.OutOfRangeMinusLimit, (a, v) => a.OutOfRangeMinusLimit = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxFixedLimitsAlarmLimit>(nameof(OutOfRangePlusLimit), a => a.OutOfRangePlusLimit, (a, v) => a.OutOfRangePlusLimit = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxFixedLimitsAlarmLimit>(nameof(InformationMinusLimit), a => a.InformationMinusLimit, (a, v) => a.InformationMinusLimit = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxFixedLimitsAlarmLimit>(nameof(InformationPlusLimit), a => a.InformationPlusLimit, (a, v) => a.InformationPlusLimit = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>("DangerMinusSeverityLevel", a => a._severityLevels[0], (a, v) => a._severityLevels[0] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>("AlarmMinusSeverityLevel", a => a._severityLevels[1], (a, v) => a._severityLevels[1] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>("AlarmPlusSeverityLevel", a => a._severityLevels[2], (a, v) => a._severityLevels[2] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>("DangerPlusSeverityLevel", a => a._severityLevels[3], (a, v) => a._severityLevels[3] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>(nameof(NormalSeverityLevel), a => a._severityLevels[4], (a, v) => a._severityLevels[4] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>("OutOfRangeMinusSeverityLevel", a => a._severityLevels[5], (a, v) => a._severityLevels[5] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>("OutOfRangePlusSeverityLevel", a => a._severityLevels[6], (a, v) => a._severityLevels[6] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>("InformationMinusSeverityLevel", a => a._severityLevels[7], (a, v) => a._severityLevels[7] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, SeverityLevel>("InformationPlusSeverityLevel", a => a._severityLevels[8], (a, v) => a._severityLevels[8] = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, bool>(nameof(TripMultiplierDisabled), a => a.TripMultiplierDisabled, (a, v) => a.TripMultiplierDisabled = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, decimal>(nameof(TripMultiplier), a => a.TripMultiplier, (a, v) => a.TripMultiplier = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, bool>(nameof(AdaptiveMonitoringDisabled), a => a.AdaptiveMonitoringDisabled, (a, v) => a.AdaptiveMonitoringDisabled = v, false),
			new ObjectDefinition<XmxFixedLimitsAlarm, XmxScalarComponent>(nameof(AdaptiveMonitoringInput), a => a.AdaptiveMonitoringInput, (a, v) => a.AdaptiveMonitoringInput = v, false),
			new CollectionDefinition<XmxFixedLimitsAlarm, IAdaptiveMonitoringLimit>(nameof(AdaptiveMonitoringLimits), a => a.AdaptiveMonitoringLimits, (a, v) => a.AdaptiveMonitoringLimits.Add(v), (a, v) => a.AdaptiveMonitoringLimits.Remove(v)),
			new CollectionDefinition<XmxFixedLimitsAlarm, XmxAlarmBooleanEntity>(nameof(BooleanEntities), a => a.BooleanEntities, (a, v) => a.BooleanEntities.Add(v), (a, v) => a.BooleanEntities.Remove(v))
		}, ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxFixedLimitAlarm;

		[DependsOnProperty("Parent")]
		public XmxStaticDataEntity Entity => GetValue<XmxStaticDataEntity>(nameof(Entity));

		public IXmxStaticDataEntity DataEntity => Entity;

		IDataEntity IAlarm.DataEntity => Entity;

		public AlarmCategory Category => AlarmCategory.Device;

		public ILantariaAlarmEventEntity SeverityLevelChangeEvent => _severityLevelChangeEvent;

		public bool IsEventGenerationDisabled
		{
			get => GetValue<bool>(nameof(IsEventGenerationDisabled));
			set => SetValue(value, nameof(IsEventGenerationDisabled));
		}

		public string Type => NodeType.Name;

		public abstract XmxScalarComponent ScalarComponent { get; }

		public PhysicalQuantity LimitPhysicalQuantity => ScalarComponent?.PhysicalQuantity;

		public XmxFixedLimitsAlarmLimit DangerMinusLimit
		{
			get => GetValue<XmxFixedLimitsAlarmLimit>(nameof(DangerMinusLimit));
			set => SetValue(value, nameof(DangerMinusLimit));
		}

		public XmxFixedLimitsAlarmLimit AlarmMinusLimit
		{
			get => GetValue<XmxFixedLimitsAlarmLimit>(nameof(AlarmMinusLimit));
			set => SetValue(value, nameof(AlarmMinusLimit));
		}

		public XmxFixedLimitsAlarmLimit AlarmPlusLimit
		{
			get => GetValue<XmxFixedLimitsAlarmLimit>(nameof(AlarmPlusLimit));
			set => SetValue(value, nameof(AlarmPlusLimit));
		}

		public XmxFixedLimitsAlarmLimit DangerPlusLimit
		{
			get => GetValue<XmxFixedLimitsAlarmLimit>(nameof(DangerPlusLimit));
			set => SetValue(value, nameof(DangerPlusLimit));
		}

		public XmxFixedLimitsAlarmLimit OutOfRangeMinusLimit
		{
			get => GetValue<XmxFixedLimitsAlarmLimit>(nameof(OutOfRangeMinusLimit));
			set => SetValue(value, nameof(OutOfRangeMinusLimit));
		}

		public XmxFixedLimitsAlarmLimit OutOfRangePlusLimit
		{
			get => GetValue<XmxFixedLimitsAlarmLimit>(nameof(OutOfRangePlusLimit));
			set => SetValue(value, nameof(OutOfRangePlusLimit));
		}

		public XmxFixedLimitsAlarmLimit InformationMinusLimit
		{
			get => GetValue<XmxFixedLimitsAlarmLimit>(nameof(InformationMinusLimit));
			set => SetValue(value, nameof(InformationMinusLimit));
		}

		public XmxFixedLimitsAlarmLimit InformationPlusLimit
		{
			get => GetValue<XmxFixedLimitsAlarmLimit>(nameof(InformationPlusLimit));
			set => SetValue(value, nameof(InformationPlusLimit));
		}

		public IEnumerable<XmxFixedLimitsAlarmLimit> Limits => new XmxFixedLimitsAlarmLimit[8] { OutOfRangeMinusLimit, DangerMinusLimit, AlarmMinusLimit, InformationMinusLimit, InformationPlusLimit, AlarmPlusLimit, DangerPlusLimit, OutOfRangePlusLimit }.Where(l => l != null);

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
				foreach (XmxFixedLimitsAlarmLimit limit in Limits.Where(l => !l.IsDisabled && IsMinusLimit(l.EntityLimitType)))
				{
					list.Add(GetSeverityLevel((int)limit.EntityLimitType));
				}
				list.Add(NormalSeverityLevel);
				foreach (XmxFixedLimitsAlarmLimit limit in Limits.Where(l => !l.IsDisabled && !IsMinusLimit(l.EntityLimitType)))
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

		public XmxScalarComponent AdaptiveMonitoringInput
		{
			get => GetValue<XmxScalarComponent>(nameof(AdaptiveMonitoringInput));
			set => SetValue(value, nameof(AdaptiveMonitoringInput));
		}

		IScalarComponent IAdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput
		{
			get => AdaptiveMonitoringInput;
			set => AdaptiveMonitoringInput = (XmxScalarComponent)value;
		}

		public LantariaObservableCollection<IAdaptiveMonitoringLimit> AdaptiveMonitoringLimits
		{
			get => GetValue<LantariaObservableCollection<IAdaptiveMonitoringLimit>>(nameof(AdaptiveMonitoringLimits));
			set => SetValue(value, nameof(AdaptiveMonitoringLimits));
		}

		public int MaxNumberOfLimits => MAX_NUMBER_OF_ADAPTIVE_MONITORING_LIMITS;

		public LantariaObservableCollection<XmxAlarmBooleanEntity> BooleanEntities
		{
			get => GetValue<LantariaObservableCollection<XmxAlarmBooleanEntity>>(nameof(BooleanEntities));
			private set => SetValue(value, nameof(BooleanEntities));
		}

		protected XmxFixedLimitsAlarm(LantariaSystemGeneratedEventDefinition eventDefinition)
		{
			_eventDefinition = eventDefinition;
			DangerMinusLimit = new XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit.DangerMinusLimit);
			AlarmMinusLimit = new XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit.AlertMinusLimit);
			AlarmPlusLimit = new XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit.AlertPlusLimit);
			DangerPlusLimit = new XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit.DangerPlusLimit);
			OutOfRangeMinusLimit = new XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit.OutOfRangeMinusLimit);
			OutOfRangePlusLimit = new XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit.OutOfRangePlusLimit);
			InformationMinusLimit = new XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit.InformationMinusLimit);
			InformationPlusLimit = new XmxFixedLimitsAlarmLimit(AlarmBooleanEntityLimit.InformationPlusLimit);
			TripMultiplierDisabled = true;
			TripMultiplier = 1m;
			AdaptiveMonitoringDisabled = true;
			AdaptiveMonitoringLimits = new LantariaObservableCollection<IAdaptiveMonitoringLimit>();
			BooleanEntities = new LantariaObservableCollection<XmxAlarmBooleanEntity>(_booleanEntityLimits.Select(l => new XmxAlarmBooleanEntity(l)));
			Initialize();
		}

		protected XmxFixedLimitsAlarm(Guid id, LantariaSystemGeneratedEventDefinition eventDefinition)
			: base(id)
		{
			_eventDefinition = eventDefinition;
			AdaptiveMonitoringLimits = new LantariaObservableCollection<IAdaptiveMonitoringLimit>();
			BooleanEntities = new LantariaObservableCollection<XmxAlarmBooleanEntity>();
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

		public void Update(PhysicalQuantity physicalQuantity)
		{
			foreach (XmxFixedLimitsAlarmLimit limit in Limits)
			{
				limit.Update(physicalQuantity);
			}
		}

		public bool IsLimitDisabled(AlarmBooleanEntityLimit limit)
		{
			XmxFixedLimitsAlarmLimit alarmLimit = GetLimit(limit);
			return alarmLimit == null || alarmLimit.IsDisabled;
		}

		public bool IsAdaptiveMonitoringInputSupported(IScalarComponent scalarComponent)
		{
			return scalarComponent is XmxScalarComponent component && component.DataEntity?.ProcessingBlock?.Device != null && component.DataEntity.ProcessingBlock.Device.Equals(Entity?.ProcessingBlock?.Device);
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
		}

		protected override bool IsInView(ConfigurationView view)
		{
			return ConfigurationView.Hardware.Equals(view);
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is XmxFixedLimitsAlarm source)
			{
				IsEventGenerationDisabled = source.IsEventGenerationDisabled;
				Array.Copy(source._severityLevels, _severityLevels, _severityLevels.Length);
				TripMultiplierDisabled = source.TripMultiplierDisabled;
				TripMultiplier = source.TripMultiplier;
				AdaptiveMonitoringDisabled = source.AdaptiveMonitoringDisabled;
				AdaptiveMonitoringInput = source.AdaptiveMonitoringInput;
			}
		}

		private XmxFixedLimitsAlarmLimit GetLimit(AlarmBooleanEntityLimit limit)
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
