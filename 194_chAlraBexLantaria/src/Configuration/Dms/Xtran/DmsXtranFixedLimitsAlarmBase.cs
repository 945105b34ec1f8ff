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

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public abstract class DmsXtranFixedLimitsAlarmBase : ConfigurationNode, IAlarm, IDmsRealTimeNetworkAlarm, IBooleanEntityProvider
	{
		private static readonly Guid _dangerMinusGuid = new Guid("2E07C31B-21EC-4427-A82D-711B62B8531D");

		private static readonly Guid _alarmMinusGuid = new Guid("764C8463-38C4-483A-895E-4C3FCA5B7889");

		private static readonly Guid _alarmPlusGuid = new Guid("E8E5DE9D-2A41-4760-97FE-7956D6E8F7AB");

		private static readonly Guid _dangerPlusGuid = new Guid("71BD3F83-398D-4CF5-A748-08EADF9AA85A");

		private readonly SeverityLevel[] _severityLevels = new SeverityLevel[5]
		{
			SeverityLevel.NegativeSeverity3,
			SeverityLevel.NegativeSeverity2,
			SeverityLevel.Severity0,
			SeverityLevel.Severity2,
			SeverityLevel.Severity3
		};

		private readonly List<IBooleanEntity> _booleanEntities = new List<IBooleanEntity>();

		private readonly LantariaSystemGeneratedEventDefinition _eventDefinition;

		private LantariaAlarmEventEntity _severityLevelChangeEvent;

		public static readonly PersistedElementDefinition<DmsXtranFixedLimitsAlarmBase> PersistanceDefinition = new PersistedElementDefinition<DmsXtranFixedLimitsAlarmBase>("DmsXtranFixedLimitsAlarmBase", new IPropertyDefinition<DmsXtranFixedLimitsAlarmBase>[]
		{
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, bool>("IsEventGenerationDisabled", a => a.IsEventGenerationDisabled, (a, v) => a.IsEventGenerationDisabled = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmLimit>("DangerMinusLimit", a => a.DangerMinusLimit, (a, v) => a.DangerMinusLimit = a.AttachLimit(v, AlarmBooleanEntityLimit.DangerMinusLimit)),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmLimit>("AlarmMinusLimit", a => a.AlarmMinusLimit, (a, v) => a.AlarmMinusLimit = a.AttachLimit(v, AlarmBooleanEntityLimit.AlertMinusLimit)),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmLimit>("AlarmPlusLimit", a => a.AlarmPlusLimit, (a, v) => a.AlarmPlusLimit = a.AttachLimit(v, AlarmBooleanEntityLimit.AlertPlusLimit)),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmLimit>("DangerPlusLimit", a => a.DangerPlusLimit, (a, v) => a.DangerPlusLimit = a.AttachLimit(v, AlarmBooleanEntityLimit.DangerPlusLimit)),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, SeverityLevel>("DangerMinusSeverityLevel", a => a._severityLevels[0], (a, v) => a._severityLevels[0] = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, SeverityLevel>("AlarmMinusSeverityLevel", a => a._severityLevels[1], (a, v) => a._severityLevels[1] = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, SeverityLevel>("NormalSeverityLevel", a => a._severityLevels[2], (a, v) => a._severityLevels[2] = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, SeverityLevel>("AlarmPlusSeverityLevel", a => a._severityLevels[3], (a, v) => a._severityLevels[3] = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, SeverityLevel>("DangerPlusSeverityLevel", a => a._severityLevels[4], (a, v) => a._severityLevels[4] = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, int>("RealTimeNetworkSlotId", a => a.RealTimeNetworkSlotId, (a, v) => a.RealTimeNetworkSlotId = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, bool>("TripMultiplierDisabled", a => a.TripMultiplierDisabled, (a, v) => a.TripMultiplierDisabled = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, decimal>("TripMultiplier", a => a.TripMultiplier, (a, v) => a.TripMultiplier = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, bool>("AdaptiveMonitoringDisabled", a => a.AdaptiveMonitoringDisabled, (a, v) => a.AdaptiveMonitoringDisabled = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, IDmsScalarComponent>("AdaptiveMonitoringInput", a => a.AdaptiveMonitoringInput, (a, v) => a.AdaptiveMonitoringInput = v),
			new ObjectDefinition<DmsXtranFixedLimitsAlarmBase, PhysicalValue>("AdaptiveMonitoringUpperLimit", a => a.AdaptiveMonitoringUpperLimit, (a, v) => a.AdaptiveMonitoringUpperLimit = v),
			new CollectionDefinition<DmsXtranFixedLimitsAlarmBase, DmsXtranAdaptiveMonitoringLimit>("AdaptiveMonitoringLimits", a => a.AdaptiveMonitoringLimits, (a, v) => a.AdaptiveMonitoringLimits.Add(v), (a, v) => a.AdaptiveMonitoringLimits.Remove(v))
		}, ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty("Parent")]
		public DmsXtranStaticDataEntity Entity => GetValue<DmsXtranStaticDataEntity>();

		public DmsDataEntity DataEntity => Entity;

		IDataEntity IAlarm.DataEntity => Entity;

		public AlarmCategory Category => AlarmCategory.Device;

		public ILantariaAlarmEventEntity SeverityLevelChangeEvent => _severityLevelChangeEvent;

		public bool IsEventGenerationDisabled { get; set; }

		public string Type => NodeType.Name;

		public abstract PhysicalQuantity LimitPhysicalQuantity { get; }

		public abstract IDmsScalarComponent ScalarComponent { get; }

		public DmsXtranFixedLimitsAlarmLimit DangerMinusLimit { get; private set; }

		public DmsXtranFixedLimitsAlarmLimit AlarmMinusLimit { get; private set; }

		public DmsXtranFixedLimitsAlarmLimit AlarmPlusLimit { get; private set; }

		public DmsXtranFixedLimitsAlarmLimit DangerPlusLimit { get; private set; }

		public SeverityLevel[] SeverityLevels => _severityLevels;

		public IFixedLimitsAlarmLimit this[SeverityLevel severity] => new DmsXtranFixedLimitsAlarmLimit[4] { DangerPlusLimit, AlarmPlusLimit, AlarmMinusLimit, DangerMinusLimit }.FirstOrDefault(l => l != null && l.SeverityLevel == severity);

		public SeverityLevel NormalSeverityLevel
		{
			get => _severityLevels[2];
			set => _severityLevels[2] = value;
		}

		public bool RealTimeNetworkBroadcastEnabled
		{
			get
			{
				DmsMeasurementBlock measurementBlock = Entity?.ProcessingBlock?.Module?.MeasurementBlock;
				return measurementBlock != null && measurementBlock.IsUsedOnRealTimeNetwork(this);
			}
		}

		public int RealTimeNetworkSlotId { get; set; }

		public bool TripMultiplierDisabled { get; set; } = true;

		public decimal TripMultiplier { get; set; } = 1m;

		public bool AdaptiveMonitoringDisabled { get; set; } = true;

		public IDmsScalarComponent AdaptiveMonitoringInput
		{
			get => GetValue<IDmsScalarComponent>(nameof(AdaptiveMonitoringInput));
			set => SetValue(value, nameof(AdaptiveMonitoringInput));
		}

		public PhysicalValue AdaptiveMonitoringUpperLimit { get; set; }

		public LantariaObservableCollection<DmsXtranAdaptiveMonitoringLimit> AdaptiveMonitoringLimits
		{
			get => GetValue<LantariaObservableCollection<DmsXtranAdaptiveMonitoringLimit>>(nameof(AdaptiveMonitoringLimits));
			private set => SetValue(value, nameof(AdaptiveMonitoringLimits));
		}

		public IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities;

		protected DmsXtranFixedLimitsAlarmBase(LantariaSystemGeneratedEventDefinition eventDefinition)
		{
			_eventDefinition = eventDefinition;
			DangerMinusLimit = new DmsXtranFixedLimitsAlarmLimit(this, AlarmBooleanEntityLimit.DangerMinusLimit);
			AlarmMinusLimit = new DmsXtranFixedLimitsAlarmLimit(this, AlarmBooleanEntityLimit.AlertMinusLimit);
			AlarmPlusLimit = new DmsXtranFixedLimitsAlarmLimit(this, AlarmBooleanEntityLimit.AlertPlusLimit);
			DangerPlusLimit = new DmsXtranFixedLimitsAlarmLimit(this, AlarmBooleanEntityLimit.DangerPlusLimit);
			Initialize();
		}

		protected DmsXtranFixedLimitsAlarmBase(Guid id, LantariaSystemGeneratedEventDefinition eventDefinition)
			: base(id)
		{
			_eventDefinition = eventDefinition;
			Initialize();
		}

		public SeverityLevel GetSeverityLevel(int entityLimitType)
		{
			switch ((AlarmBooleanEntityLimit)entityLimitType)
			{
			case AlarmBooleanEntityLimit.DangerMinusLimit:
				return _severityLevels[0];
			case AlarmBooleanEntityLimit.AlertMinusLimit:
				return _severityLevels[1];
			case AlarmBooleanEntityLimit.AlertPlusLimit:
				return _severityLevels[3];
			case AlarmBooleanEntityLimit.DangerPlusLimit:
				return _severityLevels[4];
			default:
				return _severityLevels[2];
			}
		}

		public bool IsLimitDisabled(AlarmBooleanEntityLimit limit)
		{
			DmsXtranFixedLimitsAlarmLimit alarmLimit = GetLimit(limit);
			return alarmLimit == null || alarmLimit.IsDisabled;
		}

		public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity
		{
			list.AddRange(_booleanEntities.OfType<TBooleanEntity>().Where(e => filter == null || filter(e)));
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
		{
			if (AdaptiveMonitoringInput != null && ReferenceEquals(AdaptiveMonitoringInput.DataEntity, objToRemove))
			{
				AdaptiveMonitoringInput = null;
				modifiedObjects.Add(this);
			}
			base.RemoveReference(objToRemove, modifiedObjects);
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is DmsXtranFixedLimitsAlarmBase source)
			{
				IsEventGenerationDisabled = source.IsEventGenerationDisabled;
				Array.Copy(source._severityLevels, _severityLevels, _severityLevels.Length);
				DangerMinusLimit = AttachLimit(source.DangerMinusLimit?.Clone(), AlarmBooleanEntityLimit.DangerMinusLimit);
				AlarmMinusLimit = AttachLimit(source.AlarmMinusLimit?.Clone(), AlarmBooleanEntityLimit.AlertMinusLimit);
				AlarmPlusLimit = AttachLimit(source.AlarmPlusLimit?.Clone(), AlarmBooleanEntityLimit.AlertPlusLimit);
				DangerPlusLimit = AttachLimit(source.DangerPlusLimit?.Clone(), AlarmBooleanEntityLimit.DangerPlusLimit);
				RealTimeNetworkSlotId = source.RealTimeNetworkSlotId;
				TripMultiplierDisabled = source.TripMultiplierDisabled;
				TripMultiplier = source.TripMultiplier;
				AdaptiveMonitoringDisabled = source.AdaptiveMonitoringDisabled;
				AdaptiveMonitoringInput = source.AdaptiveMonitoringInput;
				AdaptiveMonitoringUpperLimit = source.AdaptiveMonitoringUpperLimit;
				AdaptiveMonitoringLimits.Clear();
				foreach (DmsXtranAdaptiveMonitoringLimit limit in source.AdaptiveMonitoringLimits)
				{
					AdaptiveMonitoringLimits.Add((DmsXtranAdaptiveMonitoringLimit)limit.Clone());
				}
			}
		}

		private DmsXtranFixedLimitsAlarmLimit GetLimit(AlarmBooleanEntityLimit limit)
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
			default:
				return null;
			}
		}

		private DmsXtranFixedLimitsAlarmLimit AttachLimit(DmsXtranFixedLimitsAlarmLimit limit, AlarmBooleanEntityLimit entityLimitType)
		{
			if (limit == null)
			{
				limit = new DmsXtranFixedLimitsAlarmLimit(this, entityLimitType);
			}
			limit.Alarm = this;
			limit.EntityLimitType = entityLimitType;
			return limit;
		}

		private void Initialize()
		{
			AdaptiveMonitoringLimits = new LantariaObservableCollection<DmsXtranAdaptiveMonitoringLimit>();
			_booleanEntities.Add(new DmsAlarmBooleanEntity(this, AlarmBooleanEntityLimit.DangerMinusLimit, _dangerMinusGuid));
			_booleanEntities.Add(new DmsAlarmBooleanEntity(this, AlarmBooleanEntityLimit.AlertMinusLimit, _alarmMinusGuid));
			_booleanEntities.Add(new DmsAlarmBooleanEntity(this, AlarmBooleanEntityLimit.AlertPlusLimit, _alarmPlusGuid));
			_booleanEntities.Add(new DmsAlarmBooleanEntity(this, AlarmBooleanEntityLimit.DangerPlusLimit, _dangerPlusGuid));
			_severityLevelChangeEvent = new LantariaAlarmEventEntity(_eventDefinition, this);
			AddEventEntity(_severityLevelChangeEvent);
		}
	}
}
