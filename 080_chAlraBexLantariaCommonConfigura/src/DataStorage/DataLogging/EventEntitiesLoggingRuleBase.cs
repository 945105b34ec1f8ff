/*
 * Holds two configuration nodes for data storage: a conditional logging rule driven by value
 * changes, and a group that carries the data entities a rule works on. Each class builds its
 * persistence definition once in a static constructor, chains it to its base definition and uses a
 * Guid constructor as the factory for rebuilt instances. The value-based rule walks the data
 * entities in its Group when it reports the event entities it uses. Through refinement it can hand
 * out a smaller delta value. Its constructors set UpdateRate to the first supported rate and the
 * scope to ProcessingBlock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
    #region Event logging rules

    /// <summary>
    /// Conditional value based logging rule.
    /// </summary>
    public class ConditionalValueBasedLoggingRule : ConditionalLoggingRule, IRefinableLoggingRule
    {

        #region Public Fields

        public static readonly PersistedElementDefinition<ConditionalValueBasedLoggingRule> PersistanceDefinition;

        #endregion Public Fields

        #region Public Properties

        /// <summary>
        /// Builds a new array on each call, ordered from 100 ms up to one minute, so callers can
        /// change the returned array without affecting anyone else. Initialize takes element 0,
        /// which makes the fastest rate, 100 ms, the default.
        /// </summary>
        public static TimeSpan[] SupportedUpdateRates
        {
            get
            {
                return new[]
                {
                    TimeSpan.FromMilliseconds(100),
                    TimeSpan.FromMilliseconds(200),
                    TimeSpan.FromMilliseconds(500),
                    TimeSpan.FromSeconds(1),
                    TimeSpan.FromSeconds(2),
                    TimeSpan.FromSeconds(5),
                    TimeSpan.FromSeconds(10),
                    TimeSpan.FromSeconds(20),
                    TimeSpan.FromSeconds(30),
                    TimeSpan.FromMinutes(1),
                };
            }
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return ConfigurationNodeTypeProvider.ConditionalValueBasedLoggingRule;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Only this delta is divided by GetRefinedValue; DeltaValueFrequency is copied and
        /// persisted but never refined.
        /// </summary>
        public virtual PhysicalValue DeltaValueFdr { get; set; }

        /// <summary>
        /// Gets or sets the DeltaValueFrequency.
        /// </summary>
        public virtual PhysicalValue DeltaValueFrequency { get; set; }

        /// <summary>
        /// Gets or sets the logging update rate.
        /// </summary>
        public TimeSpan UpdateRate { get; set; }

        public LoggingRuleScope LoggingScope { get; set; }        

        /// <summary>
        /// Gets the refined value type as <see cref="PhysicalValue"/>
        /// </summary>
        Type IRefinableLoggingRule.RefinedValueType
        {
            get { return typeof(PhysicalValue); }
        }

        /// <inheritdoc />
        public override IEnumerable<IDataEntity> UsedDataEntities
        {
            // Materializes the base sequence into a new list on each read, so the caller gets a
            // fixed snapshot.
            get { return base.UsedDataEntities.ToList(); }
        }

        /// <inheritdoc />
        public override IEnumerable<ILantariaEventEntity> UsedEventEntities
        {
            get
            {
                // Starts from the base event entities and adds each event entity of every data
                // entity in Group. The comparer drops duplicates, so an event shared by two data
                // entities appears once. With Group null, only the base set is returned.
                var entities = new HashSet<ILantariaEventEntity>(base.UsedEventEntities, Singleton<EventEntityEqualityComparer>.Instance);
                if (Group != null)
                {
                    foreach (var dataEntity in Group.Entities)
                    {
                        foreach (var eventEntity in dataEntity.EventEntities)
                        {
                            entities.Add(eventEntity);
                        }
                    }
                }
                return entities;
            }
        }

        #endregion Public Properties

        #region Constructors

        public ConditionalValueBasedLoggingRule()
        {
            this.Initialize();
        }

        private ConditionalValueBasedLoggingRule(Guid id) : base(id)
        {
            this.Initialize();
        }        


        #endregion Constructors

        #region Implementation of IRefinableLoggingRule

        /// <summary>
        /// Returns the value of DeltaValueFdr divided by the factor, in the same unit, so a factor
        /// of 2 halves the delta. A null delta or a factor of zero or less returns null, which also
        /// keeps the division from running with a zero divisor.
        /// </summary>
        object IRefinableLoggingRule.GetRefinedValue(int refinementFactor)
        {
            if (DeltaValueFdr != null && refinementFactor > 0)
            {
                return new PhysicalValue(DeltaValueFdr.Value / refinementFactor, DeltaValueFdr.Unit, true);
            }

            return null;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The base copy runs first; a source of another type fails the as cast, and only the base
        /// part is copied.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            ConditionalValueBasedLoggingRule node = sourceNode as ConditionalValueBasedLoggingRule;
            if (node != null)
            {
                // Takes clones so that the copy and the source do not share PhysicalValue
                // instances.
                this.DeltaValueFdr = node.DeltaValueFdr == null ? null : node.DeltaValueFdr.Clone();
                this.DeltaValueFrequency = node.DeltaValueFrequency == null ? null : node.DeltaValueFrequency.Clone();
                // UpdateRate and LoggingScope are value types, so they are assigned directly
                // rather than cloned.
                this.UpdateRate = node.UpdateRate;
                this.LoggingScope = node.LoggingScope;
            }
        }        

        #endregion

        #region Private Methods

        /// <summary>
        /// Called by both constructors, so rules made in code or by the persistence factory start
        /// at 100 ms with ProcessingBlock scope; both delta values stay null until set.
        /// </summary>
        private void Initialize()
        {
            UpdateRate = SupportedUpdateRates[0];
            LoggingScope = LoggingRuleScope.ProcessingBlock;
        }

        #endregion Private Methods

        #region Static & Constant

        static ConditionalValueBasedLoggingRule()
        {
            var definitions = new IPropertyDefinition<ConditionalValueBasedLoggingRule>[]
            {
                new ObjectDefinition<ConditionalValueBasedLoggingRule, PhysicalValue>("DeltaValueFdr",rule => rule.DeltaValueFdr, (rule, deltaValue) => rule.DeltaValueFdr = deltaValue, true),
                new ObjectDefinition<ConditionalValueBasedLoggingRule, PhysicalValue>("DeltaValueFrequency",rule => rule.DeltaValueFrequency, (rule, deltaValue) => rule.DeltaValueFrequency = deltaValue, true),
                new ObjectDefinition<ConditionalValueBasedLoggingRule, TimeSpan>("UpdateRate",rule => rule.UpdateRate, (rule, rate) => rule.UpdateRate = rate, true),
                new ObjectDefinition<ConditionalValueBasedLoggingRule, LoggingRuleScope>("LoggingScope",rule => rule.LoggingScope, (rule, scope) => rule.LoggingScope = scope, true)
            };

            // Chains to ConditionalLoggingRule.PersistanceDefinition, so inherited condition
            // settings are persisted along with the four values defined here.
            PersistanceDefinition = new PersistedElementDefinition<ConditionalValueBasedLoggingRule>("ConditionalValueBasedLoggingRule", definitions, id => new ConditionalValueBasedLoggingRule(id), ConditionalLoggingRule.PersistanceDefinition);
        }

        #endregion Static
    }

    #endregion

    /// <summary>
    /// Keeps its entity list in the base value store rather than in a field, and the persistence
    /// definition is built once for all instances.
    /// </summary>
    public class DataStorageGroup : DataStorageGroupBase
    {
        /// <summary>
        /// The persistance definition
        /// </summary>
        public static readonly PersistedElementDefinition<DataStorageGroup> PersistanceDefinition;

        public override ItemCollection<IDataEntity> Entities
        {
            // The getter and setter must use the same key string, Entities, so that both reach the
            // same stored slot.
            get { return GetValue<ItemCollection<IDataEntity>>("Entities"); }
            set { SetValue(value, "Entities"); }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public DataStorageGroup()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataStorageGroup"/> class.
        /// </summary>
        /// <param name="id"></param>
        protected DataStorageGroup(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Initializes the <see cref="DataStorageGroup"/> class.
        /// </summary>
        static DataStorageGroup()
        {
            string id = "DataStorageGroup";

            IPropertyDefinition<DataStorageGroup>[] propertyDefinitions = new IPropertyDefinition<DataStorageGroup>[]
            {
                new CollectionDefinition<DataStorageGroup, IDataEntity>("DataEntities", p => p.Entities, (n,v)=>n.Entities.Add(v),(n,v)=>n.Entities.Remove(v), false),
            };

            // The factory calls the protected Guid constructor, so a rebuilt group gets the id it
            // is given, and the chained base definition covers the inherited settings.
            PersistanceDefinition = new PersistedElementDefinition<DataStorageGroup>(id, propertyDefinitions, recreate => new DataStorageGroup(recreate), DataStorageGroupBase.PersistanceDefinition);
        }
    }
}
