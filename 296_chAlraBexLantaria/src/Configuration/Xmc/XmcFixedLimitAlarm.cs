/*
 * Configures a fixed-limit alarm on an XmcStaticDataEntity. The alarm holds an ordered list of
 * limits, one severity region per band between them, a hysteresis, a time delay, a limits unit and
 * an event-generation switch. A static persistence definition reads and writes these members, and
 * RegionsInfo offers a compact string form of the limits and regions. IFixedLimitsAlarm reads go
 * through lazily built arrays, which ClearCaches discards. The RegionsInfo setter, the LimitsUnit
 * setter and CopyFrom call ClearCaches, and the Limits collection is handed ClearCaches. The
 * LimitCollection and RegionCollection views share the alarm's lists and its _sync lock.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
    using ch.AlraBex.Lantaria.ObjectDefinition;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Xmc.Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Alarm on concrete XmcStaticDataEntity 
    /// acc. to the Xmc module fixed-limits specifications
    /// </summary>
    public class XmcFixedLimitAlarm : ConfigurationNode, IFixedLimitsAlarmWithUnit, ILimitRegionContainer
    {
        #region FIELDS
        /// <summary>
        /// Lock object that is handed to the LimitCollection and RegionCollection views. Nothing in
        /// this class locks on it itself.
        /// </summary>
        private readonly object _sync = new object();
        private Unit _limitsUnit;
        /// <summary>
        /// Limits and regions are kept in step: a well-formed alarm has one more region than
        /// limits. For example, limits [5, 10] go with regions [low, middle, high].
        /// </summary>
        private List<float> _limits;
        private List<SeverityLevel> _regions;
        private LantariaAlarmEventEntity _severityLevelChangeEvent;
        /// <summary>
        /// Lazily built arrays behind the explicit IFixedLimitsAlarm properties. Null means the
        /// array is rebuilt on the next read.
        /// </summary>
        private PhysicalValue[] _limitsCache;
        private SeverityLevel[] _severitiesCache;

        public static new readonly PersistedElementDefinition<XmcFixedLimitAlarm> PersistanceDefinition;
        #endregion FIELDS
        #region CONSTRUCTORS
        static XmcFixedLimitAlarm()
        {
            // Property ids are concatenated from fixed fragments, and the resulting strings are
            // the keys used by the definition.
            const string persistenceString = "X";
            var properties = new IPropertyDefinition<XmcFixedLimitAlarm>[]
            {
                new CollectionDefinition<XmcFixedLimitAlarm, float>(
                    "Limits_X" + "A",        // id
                    n => n._limits,          // getter
                    (n, v) => n._limits.Add(v),    // add
                    (n, v) => n._limits.Remove(v), // remove
                    true),                 // required
                new CollectionDefinition<XmcFixedLimitAlarm, SeverityLevel>(
                    "Regions_X" + "A",       // id
                    n => n._regions,         // getter
                    (n, v) => n._regions.Add(v),   // add
                    (n, v) => n._regions.Remove(v),// remove
                    true),                 // required
                new ObjectDefinition<XmcFixedLimitAlarm, float>(
                    "Hysteresis_" + persistenceString,
                    n => n.Hysteresis,
                    (n, v) => n.Hysteresis = v,
                    true),
                new ObjectDefinition<XmcFixedLimitAlarm, TimeSpan>(
                    "TimeDelay_" + persistenceString,
                    n => n.TimeDelay,
                    (n, v) => n.TimeDelay = v,
                    true),
                new ObjectDefinition<XmcFixedLimitAlarm, Unit>(
                    "Unit_WX" + "A",
                    n => n.LimitsUnit,
                    (n, v) => n.LimitsUnit = v,
                    true),
                new ObjectDefinition<XmcFixedLimitAlarm, bool>(
                    "IsDisabledEventGeneration_X" + "A",
                    n => n.IsEventGenerationDisabled,
                    (n, v) => n.IsEventGenerationDisabled = v,
                    true)
            };

            // The factory passes its argument to the private Guid constructor, so deserialized
            // alarms start with empty lists that are then filled through the collection callbacks.
            PersistanceDefinition = new PersistedElementDefinition<XmcFixedLimitAlarm>(
                "XmcFixedLimitAlarm",
                properties,
                cfg => new XmcFixedLimitAlarm(cfg),
                ConfigurationNode.PersistanceDefinition,
                new[] { "NTO_X" + "A" });
        }

        /// <summary>
        /// A new alarm has no limits and a single Severity1 region. This still meets the rule of
        /// one more region than limits, and event generation starts disabled.
        /// </summary>
        public XmcFixedLimitAlarm()
        {
            _limits = [];
            _regions = [SeverityLevel.Severity1];

            Initialize();
            IsEventGenerationDisabled = true;
        }

        /// <summary>
        /// The lists start empty here because persistence adds every stored limit and region. A
        /// preset Severity1 region would leave one region too many.
        /// </summary>
        private XmcFixedLimitAlarm(Guid id) : base(id)
        {
            _limits = [];
            _regions = [];

            // Both constructors register the severity-change event entity, so every instance owns
            // exactly one.
            Initialize();
        }
        #endregion CONSTRUCTORS
        #region INTERFACE ICONFIGURATIONNODE
        protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcFixedLimitAlarm;
        #endregion INTERFACE ICONFIGURATIONNODE
        #region PROPERTIES
        internal string RegionsInfo
        {
            get
            {
                // Returns an empty string unless there is at least one region and exactly one more
                // region than limits.
                if (_regions.Count == 0 || _regions.Count != _limits.Count + 1)
                {
                    return "";
                }

                var stringBuilder = new System.Text.StringBuilder();
                // Regions and limits are interleaved. For example, regions r0, r1, r2 with limits
                // 5 and 10.5 give "r0;5;r1;10.5;r2", where each region is written as its integer
                // value.
                for (var i = 0; i < _regions.Count; i++)
                {
                    if (i > 0)
                    {
                        stringBuilder.Append(';');
                    }
                    stringBuilder.Append((int)_regions[i]);

                    if (i < _limits.Count)
                    {
                        stringBuilder.Append(';');
                        // The invariant culture always writes the decimal point as '.', so the
                        // setter can parse the text back in any locale.
                        stringBuilder.Append(_limits[i].ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
                    }
                }
                return stringBuilder.ToString();
            }
            set
            {
                // Parsed values are appended to the existing lists, which are not cleared first.
                // Only an odd part count is accepted, and any other input is ignored. For example,
                // "r0;5;r1" has 3 parts: region r0 is added, then (3-1)/2 = 1 loop pass adds limit
                // 5 and region r1. A malformed number makes int.Parse or float.Parse throw.
                if (value != "")
                {
                    var parts = value.Split(';');

                    if (parts.Count() % 2 == 1)
                    {
                        _regions.Add((SeverityLevel)int.Parse(parts[0]));
                        for (var i = 0; i < (parts.Count() - 1) / 2; i++)
                        {
                            _limits.Add(float.Parse(parts[i * 2 + 1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat));
                            _regions.Add((SeverityLevel)int.Parse(parts[i * 2 + 2]));
                        }

                        ClearCaches();
                    }
                }
            }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        [DependsOnProperty(nameof(Parent))]
        public XmcStaticDataEntity Entity => GetValue<XmcStaticDataEntity>(nameof(Entity));

        public IAlarmsOwner Owner => Entity;

        IStaticDataEntity ILimitRegionContainer.Entity => Entity;

        public float Hysteresis { get; set; }

        /// <summary>
        /// Time how long the measured value must exceed 
        /// the defined limit to degrade to Pre-Alarm or Alarm - like described in the "Jalarm" specification.
        /// </summary>
        /// <remarks>
        /// Note: Yet there is no evidence nor specification due to handling values like 
        /// TimeSpan.Zero and TimeSpan.MaxValue (e.g. if alarms shall be ALWAYS OFF).
        /// Assumption:
        /// TimeSpan.Zero     => alarm shall be always ON        => Alarm State OK during <= 1 Tick (100us) and NOK afterwards
        /// TimeSpan.MaxValue => alarm shall be OFF forever      => Alarm State OK forever
        /// </remarks>
        public TimeSpan TimeDelay { get; set; }
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public virtual Unit LimitsUnit
        {
            get
            {
                // for an alarm on signal the unit group is defined by the signal
                // that's why the unit set to the limit should be set back to the default unit 
                // if the unit groups are not equal
                if (Entity != null && Entity.PhysicalQuantity != null)
                {
                    // If there is no stored unit, or its units group differs from the entity's
                    // physical quantity, the entity's default unit is returned. The stored
                    // _limitsUnit itself stays unchanged.
                    if (_limitsUnit == null || !_limitsUnit.UnitsGroup.Equals(Entity.PhysicalQuantity.UnitsGroup))
                    {
                        return Entity.DefaultUnit;
                    }
                }

                return _limitsUnit;
            }
            set
            {
                _limitsUnit = value;
                // The cached PhysicalValue limits carry the unit, so they must be rebuilt when the
                // unit changes.
                ClearCaches();
            }
        }

        /// <summary>
        /// A new view is built on each access. Its delegates read the live fields, so edits made
        /// through it change this alarm's own lists, and ClearCaches is passed as its callback.
        /// </summary>
        public LimitCollection Limits =>
            new(() => _regions,
                () => _limits,
                () => _sync,
                () => LimitsUnit,
                ClearCaches);

        /// <summary>
        /// Unlike Limits, this view receives the entity and no ClearCaches callback.
        /// </summary>
        public RegionCollection Regions =>
            new(() => _regions,
                () => _sync,
                Entity);

        [HysteresisValidation]
        public PhysicalValue HysteresisPhysicalValue =>
            LimitsUnit is { } unit
                ? new PhysicalValue(Hysteresis, unit)
                : null;

        public bool IsEventGenerationDisabled { get; set; }

        public override string Name => Resources.FixedLimitsServerAlarm_Name;

        PhysicalValue[] IFixedLimitsAlarm.Limits
        {
            get
            {
                // Built once from the current limits and LimitsUnit. It is then reused until
                // ClearCaches sets it back to null.
                if (_limitsCache == null)
                {
                    _limitsCache = Limits.Select(v => new PhysicalValue(v, LimitsUnit)).ToArray();
                }
                return _limitsCache;
            }
        }

        SeverityLevel[] IFixedLimitsAlarm.Regions
        {
            get
            {
                // Snapshot of the regions view, kept until ClearCaches runs.
                if (_severitiesCache == null)
                {
                    _severitiesCache = Regions.ToArray();
                }
                return _severitiesCache;
            }
        }
        #endregion PROPERTIES
        #region METHODS
        /// <summary>
        /// Both comparisons are delegated to FixedLimitsAlarmComparerHelper with this alarm as the
        /// first argument.
        /// </summary>
        public bool IsSimilar(IFixedLimitsAlarm other)
        {
            return FixedLimitsAlarmComparerHelper.IsSimilar(this, other);
        }

        public bool IsSimilarFsd(IFixedLimitsAlarm other)
        {
            return FixedLimitsAlarmComparerHelper.IsSimilarFsd(this, other);
        }
        #endregion METHODS

        #region INTERFACE IALARM
        IDataEntity IAlarm.DataEntity => Entity;

        AlarmCategory IAlarm.Category => AlarmCategory.Device;

        ILantariaAlarmEventEntity IAlarm.SeverityLevelChangeEvent => _severityLevelChangeEvent;
        #endregion INTERFACE IALARM

        /// <summary>
        /// The lists are copied into new List instances, so the clone and its source never share
        /// limit or region storage. The event entity is not copied, and each instance keeps the one
        /// created by its constructor.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var source = sourceNode as XmcFixedLimitAlarm;
            if (source != null)
            {
                Hysteresis = source.Hysteresis;
                _limitsUnit = source._limitsUnit;
                TimeDelay = source.TimeDelay;
                IsDisabled = source.IsDisabled;
                IsEventGenerationDisabled = source.IsEventGenerationDisabled;
                _limits = new List<float>(source._limits);
                _regions = new List<SeverityLevel>(source._regions);

                ClearCaches();
            }
        }

        /// <summary>
        /// The alarm has no child nodes.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // The owning entity is reported as the alarm's only parent.
            parents.Add(Entity);
        }

        private void Initialize()
        {
            // The event entity is created with this alarm as its owner and is registered with the
            // node through AddEventEntity.
            _severityLevelChangeEvent = new LantariaAlarmEventEntity(XmcEventDefinitionsProvider.FixedLimitAlarm, this);
            AddEventEntity(_severityLevelChangeEvent);
        }

        private void ClearCaches()
        {
            _limitsCache = null;
            _severitiesCache = null;
        }
    }
}
