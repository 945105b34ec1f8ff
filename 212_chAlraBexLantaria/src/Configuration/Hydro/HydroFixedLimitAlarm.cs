/*
 * Holds a fixed-limit server alarm for a hydro static entity as a list of limits separating a list
 * of severity regions, together with the unit the limits are in, a hysteresis and a time delay.
 * The static persistence definition reads and writes the two lists and the scalar settings, and
 * the Guid constructor gives persistence empty lists to fill. The Limits and Regions wrappers and
 * the LimitsUnit setter all call ClearCaches, so the cached interface arrays are rebuilt on the
 * next read. RegionsInfo flattens the same two lists into one semicolon-separated string and
 * parses them back from it.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Fixed Limit Server Alarm for Hydro Static Entity
    /// </summary>
    public sealed class HydroFixedLimitAlarm : ConfigurationNode, IFixedLimitsAlarmWithUnit, ILimitRegionContainer
    {

        #region Fields

        /// <summary>
        /// Raw stored unit; readers should normally go through LimitsUnit, which replaces it with
        /// the entity's default unit when it is missing or from another units group.
        /// </summary>
        private Unit _limitsUnit;
        /// <summary>
        /// Limits in LimitsUnit; RegionsInfo only accepts the pair when there is one more region
        /// than limits, each limit sitting between two regions.
        /// </summary>
        private List<Single> _limits;
        private List<SeverityLevel> _regions;
        /// <summary>
        /// Shared with every LimitCollection and RegionCollection created by the Limits and Regions
        /// getters, so all wrappers lock on the same object.
        /// </summary>
        private readonly Object _sync = new Object();
        private LantariaAlarmEventEntity _severityLevelChangeEvent;
        /// <summary>
        /// Lazily built arrays for the IFixedLimitsAlarm members; null means they must be rebuilt
        /// from the lists.
        /// </summary>
        private PhysicalValue[] _limitsCache;
        private SeverityLevel[] _severitiesCache;
        #endregion

        #region PersistanceDefinition

        /// <summary>PersistedElementDefinition for this type</summary>
        public static readonly PersistedElementDefinition<HydroFixedLimitAlarm> PersistanceDefinition;


        /// <summary>
        /// Builds the persistence definition once, binding the collection properties directly to
        /// the private lists and the scalar properties to the public accessors.
        /// </summary>
        static HydroFixedLimitAlarm()
        {
            //Persisted Dynamic properties
            var limitsPropertyDefinition = new CollectionDefinition<HydroFixedLimitAlarm, Single>("Limits", n => n._limits, (n, v) => n._limits.Add(v), (n, v) => n._limits.Remove(v), true);
            var regionsPropertyDefinition = new CollectionDefinition<HydroFixedLimitAlarm, SeverityLevel>("Regions", n => n._regions, (n, v) => n._regions.Add(v), (n, v) => n._regions.Remove(v), true);
            //Persisted properties
            var hysteresisPropertyDefinition = new ObjectDefinition<HydroFixedLimitAlarm, Single>("Hysteresis", n => n.Hysteresis, (n, v) => n.Hysteresis = v, true);
            var timeDelayPropertyDefinition = new ObjectDefinition<HydroFixedLimitAlarm, TimeSpan>("TimeDelay", n => n.TimeDelay, (n, v) => n.TimeDelay = v, true);
            // Reads through the LimitsUnit property, so the value saved may be the entity's
            // default unit rather than the raw stored field.
            var limitsUnitPropertyDefinition = new ObjectDefinition<HydroFixedLimitAlarm, Unit>("LimitsUnit", n => n.LimitsUnit, (n, v) => n.LimitsUnit = v, true);
            var isEventGenerationDisabled = new ObjectDefinition<HydroFixedLimitAlarm, Boolean>("IsEventGenerationDisabled", n => n.IsEventGenerationDisabled, (n, v) => n.IsEventGenerationDisabled = v, true);

            // Persistence creates instances through the Guid constructor, which starts with empty
            // lists for the collection definitions to fill.
            Func<Guid, HydroFixedLimitAlarm> creator = id => new HydroFixedLimitAlarm(id);

            PersistanceDefinition = new PersistedElementDefinition<HydroFixedLimitAlarm>("FixedLimitAlarm", new IPropertyDefinition<HydroFixedLimitAlarm>[]
                {
                    limitsPropertyDefinition,
                    regionsPropertyDefinition,
                    hysteresisPropertyDefinition,
                    timeDelayPropertyDefinition,
                    limitsUnitPropertyDefinition,
                    isEventGenerationDisabled
                }, creator, ConfigurationNode.PersistanceDefinition, new[] { "IsDisabled" });
        }

        #endregion

        /// <summary>
        /// Create default FixedLimitsServerAlarm Alarm with one severity level in place.
        /// </summary>
        public HydroFixedLimitAlarm()
        {
            this._limits = new List<Single>();
            // One region with no limits keeps the regions-equals-limits-plus-one shape from the
            // start.
            this._regions = new List<SeverityLevel>() { SeverityLevel.Severity1 };

            // A new alarm starts with event generation off and the alarm itself disabled.
            IsEventGenerationDisabled = true;

            this.IsDisabled = true;
            TimeDelay = new TimeSpan(0);

            // Both constructors end here so each instance owns exactly one severity-change event
            // entity.
            Initialize();
        }

        /// <summary>
        /// For Persistence
        /// </summary>
        public HydroFixedLimitAlarm(Guid id)
            : base(id)
        {
            // Left empty because the persisted collection entries are added afterwards through the
            // Add delegates.
            _limits = new List<Single>();
            _regions = new List<SeverityLevel>();

            Initialize();
        }

        /// <summary>
        /// Marks this alarm as modified when its entity is removed
        /// </summary>
        /// <param name="objToRemove"></param>
        /// <param name="modifiedObjects"></param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Only reacts when the node being removed is this alarm's own parent entity.
            if (objToRemove is HydroStaticDataEntity && Entity != null && Entity == objToRemove)
            {
                // Prevents the same alarm from being listed twice when several removals touch it.
                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// This method from the IFixedLimitsAlarm interface checks if all relevant properties are equal
        /// </summary>
        public Boolean IsSimilar(IFixedLimitsAlarm other)
        {
            return FixedLimitsAlarmComparerHelper.IsSimilar(this, other);
        }

        /// <summary>
        /// This method from the IFixedLimitsAlarm interface checks if the FSDs of the relevant properties are equal
        /// </summary>
        public Boolean IsSimilarFsd(IFixedLimitsAlarm other)
        {
            return FixedLimitsAlarmComparerHelper.IsSimilarFsd(this, other);
        }

        /// <summary>
        /// Important to clone the list
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode,
            ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            HydroFixedLimitAlarm fixedLimitsAlarm = sourceNode as HydroFixedLimitAlarm;
            if (fixedLimitsAlarm != null)
            {
                Hysteresis = fixedLimitsAlarm.Hysteresis;
                // Copies the raw field rather than the derived LimitsUnit, so the fallback to a
                // default unit is still decided against the copy's own parent.
                _limitsUnit = fixedLimitsAlarm._limitsUnit;
                TimeDelay = fixedLimitsAlarm.TimeDelay;
                IsDisabled = fixedLimitsAlarm.IsDisabled;
                IsEventGenerationDisabled = fixedLimitsAlarm.IsEventGenerationDisabled;
                // New list instances keep the copy from sharing and mutating the source's limits
                // and regions.
                _limits = new List<Single>(fixedLimitsAlarm._limits);
                _regions = new List<SeverityLevel>(fixedLimitsAlarm._regions);

                // The lists were replaced, so arrays cached from the old lists must not be served.
                ClearCaches();
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // The parent entity is the only parent reported; an alarm without a
            // HydroStaticDataEntity parent reports none.
            if (Entity != null)
            {
                parents.Add(Entity);
            }
        }

        #region IFixedLimitsAlarmWithUnit members

        [DependsOnProperty("Parent")]
        public HydroStaticDataEntity Entity => Parent as HydroStaticDataEntity;

        [DependsOnProperty("Parent")]
        public IAlarmsOwner Owner => GetValue<IAlarmsOwner>("Parent");

        IStaticDataEntity ILimitRegionContainer.Entity => Entity;

        /// <summary>
        /// Hysteresis value
        /// </summary>
        public Single Hysteresis { get; set; }

        /// <summary>
        /// Hysteresis with unit
        /// </summary>
        [HysteresisValidation]
        public PhysicalValue HysteresisPhysicalValue
        {
            get
            {
                // The hysteresis is expressed in the same unit as the limits, so it has no
                // physical value until a unit can be determined.
                Unit unit = LimitsUnit;
                if (unit == null)
                {
                    return null;
                }

                return new PhysicalValue(Hysteresis, unit, true);
            }
        }

        /// <summary>
        /// Time delay
        /// </summary>
        public TimeSpan TimeDelay { get; set; }

        /// <summary>
        /// Limit unit
        /// </summary>
        public Unit LimitsUnit
        {
            get
            {
                // The entity's quantity takes precedence; the owner is only consulted when there
                // is no entity or the entity has no physical quantity.
                if (Entity != null && Entity.PhysicalQuantity != null)
                {
                    if (_limitsUnit == null ||
                        (_limitsUnit.UnitsGroup.Equals(Entity.PhysicalQuantity.UnitsGroup) == false))
                    {
                        return Entity.DefaultUnit;
                    }
                }
                else if (Owner != null && Owner.PhysicalQuantity != null)
                {
                    // A stored unit from a different units group than the quantity is treated as
                    // missing, and the quantity's default unit is returned instead.
                    if (_limitsUnit == null ||
                        (_limitsUnit.UnitsGroup.Equals(
                            Owner.PhysicalQuantity.UnitsGroup) == false))
                    {
                        return Owner.PhysicalQuantity.DefaultUnit;
                    }
                }

                // Reached when the stored unit fits the quantity's group, or when neither entity
                // nor owner supplies a quantity to check against.
                return _limitsUnit;
            }
            set
            {
                _limitsUnit = value;
                ClearCaches();
            }
        }

        /// <summary>
        /// Limit vales
        /// </summary>
        /// <remarks>These values are in the Unit that LimitUnits defines.</remarks>
        public LimitCollection Limits
        {
            get
            {
                // The lambdas read the fields at call time, so a wrapper still sees the current
                // lists after CopyFrom replaces them; ClearCaches is passed along as the reset for
                // edits.
                return new LimitCollection(() => _regions, () => _limits, () => _sync, () => LimitsUnit, ClearCaches);
            }
        }

        /// <summary>
        /// Regions 
        /// </summary>
        public RegionCollection Regions
        {
            get
            {
                return new RegionCollection(() => _regions,
                                            () => _sync, Entity, ClearCaches);
            }
        }

        /// <summary>
        /// Specifies weather ServerAlarm may or may not generate events.
        /// </summary>
        /// <remarks>
        /// Can specify that during device configuration to avoid potential for event flooding, test mode, etc.
        /// </remarks>
        public Boolean IsEventGenerationDisabled { get; set; }

        #endregion

        #region IFixedLimitsAlarm implementation

        /// <summary>Not possible to set !</summary>
        public override String Name => Properties.Resources.FixedLimitsServerAlarm_Name;

        PhysicalValue[] IFixedLimitsAlarm.Limits
        {
            get
            {
                // Each stored limit is paired with the current LimitsUnit; the array is kept until
                // ClearCaches runs.
                return _limitsCache ?? (_limitsCache = Limits.Select(v => new PhysicalValue(v, LimitsUnit, true)).ToArray());
            }
        }

        SeverityLevel[] IFixedLimitsAlarm.Regions
        {
            get
            {
                // Filled from the RegionCollection wrapper and kept until ClearCaches runs.
                return _severitiesCache ?? (_severitiesCache = Regions.ToArray());
            }
        }

        IDataEntity IAlarm.DataEntity => Entity;

        AlarmCategory IAlarm.Category => AlarmCategory.Server;

        /// <summary>
        /// SeverityLevelChangeEvent
        /// </summary>
        ILantariaAlarmEventEntity IAlarm.SeverityLevelChangeEvent => _severityLevelChangeEvent;

        #endregion

        #region Private Methods

        private void Initialize()
        {
            // The event is registered on this node so it belongs with the alarm's configuration.
            _severityLevelChangeEvent = new LantariaAlarmEventEntity(EventDefinitionsProvider.FixedLimitsServerAlarm, this);
            AddEventEntity(_severityLevelChangeEvent);
        }

        /// <summary>
        /// Called by every path that changes the lists or the unit.
        /// </summary>
        private void ClearCaches()
        {
            _limitsCache = null;
            _severitiesCache = null;
        }

        #endregion

        protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.HydroFixedLimitAlarm;

        internal String RegionsInfo
        {
            get
            {
                // Gives an empty string when there are no regions or the counts don't match, so
                // only well-formed data is flattened.
                if (_regions.Count == 0 || _regions.Count != _limits.Count + 1)
                {
                    return "";
                }
                var sb = new System.Text.StringBuilder();
                for (var i = 0; i < _regions.Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(";");
                    }

                    // Regions are written as their numeric value and limits with invariant
                    // culture, alternating; regions 1,2,3 with limits 10.5 and 20 give
                    // "1;10.5;2;20;3".
                    sb.Append((Byte)_regions[i]);

                    if (i < _limits.Count)
                    {
                        sb.Append(";");
                        sb.Append(_limits[i].ToString(CultureInfo.InvariantCulture.NumberFormat));
                    }
                }

                return sb.ToString();
            }
            set
            {
                // The empty string is ignored, matching what the getter returns for unusable data.
                if (value != "")
                {
                    var elements = value.Split(';');
                    // A well-formed string has an odd element count, starting and ending with a
                    // region; an even count is silently ignored.
                    if (elements.Length % 2 == 1)
                    {
                        _regions.Add((SeverityLevel)(Byte)Int32.Parse(elements[0]));
                        // "1;10.5;2" has three elements, so the loop runs once: limit 10.5 at
                        // index 1 and region 2 at index 2. Values are appended to the existing
                        // lists rather than replacing them, and a non-numeric element makes Parse
                        // throw.
                        for (var i = 0; i < (elements.Length - 1) / 2; i++)
                        {
                            _limits.Add(Single.Parse(elements[i * 2 + 1], CultureInfo.InvariantCulture.NumberFormat));
                            _regions.Add((SeverityLevel)(Byte)Int32.Parse(elements[i * 2 + 2]));
                        }
                        ClearCaches();
                    }
                }
            }
        }

        /// <summary>
        /// Lets the persistence layer find the definition built in the static constructor.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
    }
}
