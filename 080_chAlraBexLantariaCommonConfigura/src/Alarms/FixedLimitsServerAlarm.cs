/*
 * Models a server alarm that splits a measured value's range into severity regions using a fixed,
 * ascending list of float limits, with one more region than there are limits. The limits, regions
 * and display unit are stored in plain lists and persisted through a static element definition.
 * Callers change them through the LimitCollection and RegionCollection wrappers returned by Limits
 * and Regions. Each wrapper reads the alarm's current lists through delegates, locks on the
 * alarm's shared sync object and calls back to clear the cached arrays that the IFixedLimitsAlarm
 * members build lazily. RegionsInfo offers a second, compact string form of the same data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Server alarm which is based on a fixed set of limits.
    /// </summary>
    public class FixedLimitsServerAlarm : ServerAlarm, IFixedLimitsAlarmWithUnit, ILimitRegionContainer, IFixedLimitsServerAlarm
    {
        #region Fields

        #region Serialization

        /// <summary>
        /// Limit values, kept ascending by LimitCollection; they are plain numbers whose unit is
        /// given by LimitsUnit.
        /// </summary>
        private List<float> _limits = new List<float>();  
        /// <summary>
        /// Region i lies below limit i and the last region lies above the last limit, so the
        /// expected count is _limits.Count + 1; CheckRegions restores that count before either
        /// wrapper is handed out.
        /// </summary>
        private List<SeverityLevel> _regions;
        private Unit _limitsUnit;
        #endregion Serialization

        // Events
        private LantariaAlarmEventEntity _severityLevelChangementEvent;

        // Caching
        private PhysicalValue[] _limitsCache;
        /// <summary>
        /// Arrays built on first use by the explicit IFixedLimitsAlarm members; null means rebuild,
        /// and ClearCaches resets both after every change to limits, regions or unit.
        /// </summary>
        private SeverityLevel[] _severitiesCache;

        // Locking
        private readonly object _sync = new object();

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(FixedLimitsServerAlarm).FullName);

        #endregion Fields

        #region Persistance Definitions

        /// <summary>
        /// This defines how the element will be persisted or serialized.
        /// </summary>
        public static readonly PersistedElementDefinition<FixedLimitsServerAlarm>
            PersistanceDefinition =
                new PersistedElementDefinition<FixedLimitsServerAlarm>
                    (
                    nameof(FixedLimitsServerAlarm),
                    new IPropertyDefinition<FixedLimitsServerAlarm>[]
                    {
                        new ObjectDefinition<FixedLimitsServerAlarm, Unit>
                            ("3.0.1.0", o => o.LimitsUnit, (o, v) => o.LimitsUnit = v, true),
                        new CollectionDefinition<FixedLimitsServerAlarm, float>("1.0.1.0", o => o._limits, (o, v) => o._limits.Add(v), (o, v) => o._limits.Remove(v), true),
                        new CollectionDefinition<FixedLimitsServerAlarm, SeverityLevel>("2.0.0.0", o => o._regions, (o, v) => o._regions.Add(v), (o, v) => o._regions.Remove(v), true)
                    },
                    id => new FixedLimitsServerAlarm(id),
                    ServerAlarm.PersistanceDefinition,
                    new[] { ch.AlraBex.Lantaria.Properties.Resources.FixedLimitsServerAlarm_Name });

        /// <summary>
        /// Persistence reads and writes LimitsUnit through the property, so the data-entity
        /// fallback is what gets saved, and it rebuilds _limits and _regions by adding items one by
        /// one to the lists created by the Guid constructor.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion Persistance Definitions

        #region Properties

        /// <summary>
        /// A new alarm has no limits, so a single Severity1 region covers the whole range and the
        /// count rule regions = limits + 1 holds from the start.
        /// </summary>
        public FixedLimitsServerAlarm()
        {
            _regions = new List<SeverityLevel>{ SeverityLevel.Severity1 };
            Initialize();
        }

        /// <summary>
        /// Used by the persistence factory: regions start empty because loading adds the stored
        /// ones. Both constructors must call Initialize so the severity change event exists and is
        /// registered.
        /// </summary>
        private FixedLimitsServerAlarm(Guid id)
            : base(id)
        {
            _regions = new List<SeverityLevel>();
            Initialize();
        }

        /// <summary>
        /// Gets/sets the physical unit in which limits should be displayed to the user.
        /// When getting the value, this function will check that the unit from the internal field matches the unit of the alarm,
        /// returning the default unit of the linked alarm data entity (if any) instead
        /// </summary>
        [NotNullValidation(ValidationResultLevel.SavingError)]
        public virtual Unit LimitsUnit
        {
            get
            {
                // The stored unit is ignored when the linked entity has a physical quantity and
                // the stored unit is null or belongs to another units group; the entity's default
                // unit is returned instead. Without an entity or quantity, the stored unit is
                // returned as is, even if null.
                if (DataEntity != null && DataEntity.PhysicalQuantity != null && (_limitsUnit == null || !_limitsUnit.UnitsGroup.Equals(DataEntity.PhysicalQuantity.UnitsGroup)))
                {
                    return DataEntity.DefaultUnit;
                }
                else
                {
                    return _limitsUnit;
                }
            }
            set
            {
                // Cached PhysicalValue limits carry the old unit, so they must be dropped.
                _limitsUnit = value;
                ClearCaches();
            }
        }

        #endregion Properties

        #region IServerAlarm Members

        /// <summary>
        /// See also <see cref="IServerAlarm"/>
        /// </summary>
        public override ILantariaAlarmEventEntity SeverityLevelChangeEvent
        {
            get { return _severityLevelChangementEvent; }
        }

        /// <summary>
        /// See also <see cref="IAlarm"/>
        /// </summary>
        public override bool IsSingleAlarm
        {
            get { return true; }       
        }

        /// <summary>
        /// See also <see cref="IAlarm"/>
        /// </summary>
        public override String Name
        {
            get { return ch.AlraBex.Lantaria.Properties.Resources.FixedLimitsServerAlarm_Name; }
        }

        #endregion IServerAlarm Members


        #region IFixedLimitsAlarm

        /// <summary>
        /// Built via the Limits property, so CheckRegions runs first; each float becomes a
        /// PhysicalValue in the unit current at build time.
        /// </summary>
        PhysicalValue[] IFixedLimitsAlarm.Limits => _limitsCache ?? (_limitsCache = Limits.Select(v => new PhysicalValue(v, LimitsUnit, true)).ToArray());

        /// <summary>
        /// Copied from the Regions wrapper, whose enumeration returns the live list after
        /// CheckRegions has fixed its length.
        /// </summary>
        SeverityLevel[] IFixedLimitsAlarm.Regions => _severitiesCache ?? (_severitiesCache = Regions.ToArray());

        #endregion IFixedLimitsAlarm
    
        #region IFixedLimitsServerAlarm Members

        /// <summary>
        /// See also <see cref="IFixedLimitsServerAlarm"/>
        /// </summary>
        public RegionCollection Regions
        {
            get
            {
                // Pads or trims _regions to _limits.Count + 1 so that the wrapper's index
                // arithmetic never goes past the end of the list.
                CheckRegions();

                // The delegates read the fields on every call rather than capturing the lists, so
                // a wrapper still sees the new lists after CopyFrom replaces them. The data
                // entity, however, is taken once, when the wrapper is created.
                return new RegionCollection(
                    () => _regions,
                    () => _sync,
                    DataEntity as IStaticDataEntity,
                    ClearCaches);
            }
        }

        /// <summary>
        /// See also <see cref="IFixedLimitsServerAlarm"/>
        /// </summary>
        public LimitCollection Limits
        {
            get
            {
                CheckRegions();

                return new LimitCollection(
                    () => _regions,
                    () => _limits,
                    () => _sync,
                    () => LimitsUnit,
                    ClearCaches);
            }
        }

        /// <summary>
        /// Null when the data entity is missing or does not implement IStaticDataEntity.
        /// </summary>
        IStaticDataEntity ILimitRegionContainer.Entity => DataEntity as IStaticDataEntity;

        /// <summary>
        /// The owner is the same static data entity exposed to the limit/region container, or null.
        /// </summary>
        public IAlarmsOwner Owner => ((ILimitRegionContainer) this).Entity;

        #endregion IFixedLimitsServerAlarm Members
        
        public bool IsSimilar(IFixedLimitsAlarm other)
        {
            return FixedLimitsAlarmComparerHelper.IsSimilar(this, other);
        }
        
        public bool IsSimilarFsd(IFixedLimitsAlarm other)
        {
            return FixedLimitsAlarmComparerHelper.IsSimilarFsd(this, other);
        }
        #region Internal
        
        internal string RegionsInfo
        {
            get
            {
                // Only a consistent pair of lists is serialized; an empty string is returned when
                // there are no regions or the counts break the limits + 1 rule.
                if ((_regions.Count == 0) || (_regions.Count != (_limits.Count + 1)))
                {
                    // Can use historyConfiguration with update mode
                    return string.Empty;
                }

                // Tokens alternate region byte value and limit, starting and ending with a region:
                // two limits give five tokens in the order region0;limit0;region1;limit1;region2,
                // with limits in invariant culture.
                StringBuilder regionsInfo = new StringBuilder();

                for (int i = 0; i < _regions.Count; ++i)
                {
                    if (i > 0)
                    {
                        regionsInfo.Append(";");
                    }

                    regionsInfo.Append(((byte) _regions[i]).ToString(CultureInfo.InvariantCulture));

                    if (i < _limits.Count)
                    {
                        regionsInfo.Append(";");
                        regionsInfo.Append(_limits[i].ToString(CultureInfo.InvariantCulture));
                    }
                }

                return regionsInfo.ToString();
            }
            set
            {
                // An empty string leaves the current limits and regions untouched, mirroring what
                // the getter returns for an inconsistent state.
                if (value == string.Empty)
                {
                    // Can use historyConfiguration with update mode
                    return;
                }

                string[] regionsInfo = value.Split(';');
                
                // A well-formed string starts and ends with a region, so it has an odd token
                // count.
                if (regionsInfo.Length % 2 == 1)
                {
                    // Regions and limits count can be different
                    _regions.Clear();
                    _limits.Clear();

                    // The lists were already cleared here, so a token that int.Parse or
                    // float.Parse rejects throws a FormatException with the lists only partly
                    // rebuilt.
                    _regions.Add((SeverityLevel)(byte)int.Parse(regionsInfo[0]));
                    
                    // For five tokens, (5 - 1) / 2 = 2 passes: pass 0 reads limit token 1 and
                    // region token 2, and pass 1 reads tokens 3 and 4.
                    for (int i = 0; i < ((regionsInfo.Length - 1) / 2); ++i)
                    {
                        _limits.Add(float.Parse(regionsInfo[i * 2 + 1], CultureInfo.InvariantCulture));
                        _regions.Add((SeverityLevel)(byte)int.Parse(regionsInfo[i * 2 + 2], CultureInfo.InvariantCulture));
                    }

                    ClearCaches();
                }
                else
                {
                    // An even token count changes nothing and is only logged.
                    _logger.Warning("Failed to load regions from {Serialized}", new object[] { value });
                }
            }
        }
        #endregion

        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.FixedLimitsServerAlarm; }
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            FixedLimitsServerAlarm sourceAlarm = sourceNode as FixedLimitsServerAlarm;

            if (sourceAlarm != null)
            {
                // New lists are made so the copy and its source never share, and so never mutate,
                // the same list.
                _limits = new List<float>(sourceAlarm._limits);
                _regions = new List<SeverityLevel>(sourceAlarm._regions);
                // Read through the property, so a fallback default unit from the source's entity
                // becomes the copy's stored unit.
                _limitsUnit = sourceAlarm.LimitsUnit;

                ClearCaches();
            }
        }

        private void Initialize()
        {
            // Creates the severity change event tied to this alarm and registers it with the base
            // class's event entities.
            _severityLevelChangementEvent = new LantariaAlarmEventEntity(EventDefinitionsProvider.FixedLimitsServerAlarm, this);

            AddEventEntity(_severityLevelChangementEvent);
        }

        /// <summary>
        /// Must be called after any change to _limits, _regions or the unit, otherwise the
        /// IFixedLimitsAlarm arrays keep stale values.
        /// </summary>
        private void ClearCaches()
        {
            _limitsCache = null;
            _severitiesCache = null;
        }

        private void CheckRegions()
        {
            // Example: three limits and one region gives nbToAdd = 3, so three Severity1 regions
            // are appended.
            if (_regions.Count < (_limits.Count + 1))
            {
                int nbToAdd = (_limits.Count + 1) - _regions.Count;
                
                for (int i = 0; i < nbToAdd; i++)
                {
                    _regions.Add(SeverityLevel.Severity1);
                }
            }
            else if (_regions.Count > (_limits.Count + 1))
            {
                // Example: two limits and five regions removes indices 4 and 3, leaving three
                // regions; existing regions keep their positions.
                for (int i = _regions.Count - 1; i > _limits.Count; i--)
                {
                    _regions.RemoveAt(i);                    
                }
            }
        }
    }

    /// <summary>
    /// A view over the alarm's limit list that keeps the region list aligned with it; every
    /// mutation happens under the shared lock and ends by clearing the alarm's caches.
    /// </summary>
    public class LimitCollection : IEnumerable<float>
    {
        private readonly Func<List<SeverityLevel>> m_getRegionList;
        private readonly Func<List<float>> m_getLimitList;
        private readonly Func<object> m_getSync;
        private readonly Func<Unit> m_getUnit;
        private readonly Action m_clearCaches;

        public int Count
        {
            get
            {
                lock (m_getSync())
                {
                    return m_getLimitList().Count;
                }
            }
        }

        public float this[int index]
        {
            get
            {
                lock (m_getSync())
                {
                    return m_getLimitList()[index];
                }
            }
            set
            {
                lock (m_getSync())
                {
                    List<float> limits = m_getLimitList();
                    List<SeverityLevel> regions = m_getRegionList();
                    limits[index] = value;
                    // Sorting after assignment keeps limits ascending, so the value may end up at
                    // a different index than the one written. The region below each limit is
                    // moved with it, and caches are cleared.
                    List<SeverityLevel> sortedRegions = Enumerable.Range(0, limits.Count)
                        .OrderBy(i => limits[i]).Select(i => regions[i]).ToList();
                    // Example: limits [10, 20, 30] with regions [A, B, C, D] and [0] set to 25
                    // give [25, 20, 30]. Ordering indices by value gives 1, 0, 2, so the regions
                    // become [B, A, C, D] and the limits [20, 25, 30]; the last region never
                    // moves.
                    limits.Sort();
                    for (int i = 0; i < sortedRegions.Count; i++)
                    {
                        regions[i] = sortedRegions[i];
                    }
                    m_clearCaches();
                }
            }
        }

        public LimitCollection(Func<List<SeverityLevel>> getRegionList, Func<List<float>> getLimitList, Func<object> getSync,
                               Func<Unit> getUnit, Action clearCaches)
        {
            m_getRegionList = getRegionList;
            m_getLimitList = getLimitList;
            m_getSync = getSync;
            m_getUnit = getUnit;
            m_clearCaches = clearCaches;
        }

        public void Add(float limit)
        {
            lock (m_getSync())
            {
                int index;
                // Stops at the first existing limit greater than or equal to the new one, so a new
                // value goes before any equal values, and duplicates are allowed.
                for (index = 0; index < m_getLimitList().Count; index++)
                {
                    if (limit <= m_getLimitList()[index])
                    {
                        break;
                    }
                }

                // This ensures that the Severities count is one greater than limits count.
                m_getRegionList().Insert(index, m_getRegionList()[index]);
                // Example: limits [10, 20] with regions [A, B, C], then Add(15): the index is 1,
                // the region B being split is duplicated, giving regions [A, B, B, C] and limits
                // [10, 15, 20].
                m_getLimitList().Insert(index, limit);
                m_clearCaches();
            }
        }

        public bool Contains(float limit)
        {
            lock (m_getSync())
            {
                return m_getLimitList().Contains(limit);
            }
        }

        public int IndexOf(float limit)
        {
            lock (m_getSync())
            {
                return m_getLimitList().IndexOf(limit);
            }
        }

        public bool Remove(float limit)
        {
            lock (m_getSync())
            {
                // Only the first equal limit is removed, together with the region just below it,
                // so the region above widens down to the previous limit. Example: removing 15 from
                // [10, 15, 20] with [A, B, B, C] gives [A, B, C].
                int index = m_getLimitList().IndexOf(limit);
                if (index >= 0)
                {
                    m_getRegionList().RemoveAt(index);
                    m_getLimitList().RemoveAt(index);
                    m_clearCaches();
                    return true;
                }
            
                return false;
            }
        }

        public void RemoveAt(int index)
        {
            lock (m_getSync())
            {
                // Removes limit index and region index together to keep the limits + 1 count; an
                // index outside the limit list throws from the region list first.
                m_getRegionList().RemoveAt(index);
                m_getLimitList().RemoveAt(index);
                m_clearCaches();
            }
        }
        
        public void Clear()
        {
            lock (m_getSync())
            {
                m_getRegionList().Clear();
                // A single Severity0 region remains, so the count rule still holds with no limits.
                m_getRegionList().Add(SeverityLevel.Severity0);
                m_getLimitList().Clear();
                m_clearCaches();
            }
        }

        IEnumerator<float> IEnumerable<float>.GetEnumerator()
        {
            // Returns the live list's enumerator without taking the lock; changing the list while
            // enumerating makes List throw InvalidOperationException.
            return m_getLimitList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_getLimitList().GetEnumerator();
        }

        public Unit GetLimitsUnit()
        {
            return m_getUnit();
        }

        public string ToSerializedString()
        {
            // Limits joined by ';' in invariant culture, for example "10;15.5"; unlike
            // RegionsInfo, no regions are included.
            return string.Join(";", m_getLimitList().Select(n => n.ToString(CultureInfo.InvariantCulture))
                                                    .ToArray());
        }
    }
    
    /// <summary>
    /// A view over the alarm's region list, sharing its lock; region count and positions are
    /// managed by LimitCollection and CheckRegions, so this type only reads and replaces existing
    /// entries.
    /// </summary>
    public class RegionCollection : IEnumerable<SeverityLevel>
    {
        private readonly Func<List<SeverityLevel>> m_getRegionList;
        private readonly Func<object> m_getSync;
        private readonly IStaticDataEntity m_entity;
        private readonly Action m_clearCaches;

        public int Count
        {
            get
            {
                lock (m_getSync())
                {
                    return m_getRegionList().Count;
                }
            }
        }

        public SeverityLevel this[int index]
        {
            get
            {
                lock (m_getSync())
                {
                    return m_getRegionList()[index];
                }
            }
            set
            {
                lock (m_getSync())
                {
                    // Changes severity in place and clears the alarm's caches when provided.
                    m_getRegionList()[index] = value;
                    // The delegate is null when the three-argument constructor was used, in which
                    // case no cache is cleared.
                    m_clearCaches?.Invoke();
                }
            }
        }

        public RegionCollection(Func<List<SeverityLevel>> getRegionList, Func<object> getSync, IStaticDataEntity entity)
        {
            m_getRegionList = getRegionList;
            m_getSync = getSync;
            m_entity = entity;
        }

        public RegionCollection(Func<List<SeverityLevel>> getRegionList, Func<object> getSync, IStaticDataEntity entity, Action clearCaches)
            : this(getRegionList, getSync, entity)
        {
            m_clearCaches = clearCaches;
        }

        IEnumerator<SeverityLevel> IEnumerable<SeverityLevel>.GetEnumerator()
        {
            return m_getRegionList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_getRegionList().GetEnumerator();
        }

        public string GetSeverityName(SeverityLevel level, bool appendValue)
        {
            // The entity may supply its own severity names; without one the level's own GetName is
            // used.
            return m_entity != null ? m_entity.GetSeverityName(level, appendValue) : level.GetName(appendValue);
        }

        public string ToSerializedString()
        {
            // Each region is turned into a string by its own ToSerializedString and the results
            // are joined by ';'.
            return string.Join(";", m_getRegionList().Select(n => n.ToSerializedString()).ToArray());
        }
    }
}
