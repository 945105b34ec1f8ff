/*
 * Defines the abstract data-logging group: a configuration node that holds a collection of data
 * entities and a collection of storage rules and places itself in the data-storage view. The
 * static constructor builds the persistence definition, which stores only the rules collection
 * under a "loggingGroup" element, on top of the base node's definition. Both constructors call
 * Initialize, so the Entities and Rules collections start empty. The other members serve the node
 * framework: enumerating children, copying from a source group, dropping references to deleted
 * nodes, and validating that at least one rule exists.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CloneManager;
    using DataEntities;
    using ObjectDefinition.PropertyDefinition;
    using Lantaria.Persistance.Definitions;
    using Validation;
    using Validation.Attributes;
    using Validation.Validators;

    public abstract class DataStorageGroupBase : ConfigurationNode
    {
        #region Static Fields

        public static readonly PersistedElementDefinition<DataStorageGroupBase> PersistanceDefinition;

        #endregion Static Fields

        #region Constructors

        static DataStorageGroupBase()
        {
            // Start Definitions
            const string ElementName = "loggingGroup";
            // Only the rules collection is described here; the getter reads Rules, and the add and
            // remove delegates change that collection in place when the persistence layer loads or
            // edits it.
            IPropertyDefinition<DataStorageGroupBase>[] properties =
                                                            {
                                                                new CollectionDefinition<DataStorageGroupBase, DataStorageRule>
                                                                    (
                                                                "rules",
                                                                dataStorageGroup => dataStorageGroup.Rules,
                                                                (n, v) => n.Rules.Add(v),
                                                                (n, v) => n.Rules.Remove(v), true)
                                                                                          };

            PersistanceDefinition = new PersistedElementDefinition<DataStorageGroupBase>(ElementName, properties, ConfigurationNode.PersistanceDefinition);
            // End Definitions
        }

        protected DataStorageGroupBase()
        {
            this.Initialize();
        }

        protected DataStorageGroupBase(Guid id)
            : base(id)
        {
            this.Initialize();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Reads the generic "Parent" value as the parent interface; the attribute links this
        /// property to "Parent" changes.
        /// </summary>
        [DependsOnProperty("Parent")]
        public IDataStorageGroupParent ConcreteParent
        {
            get
            {
                return this.GetValue<IDataStorageGroupParent>("Parent");
            }
        }

        /// <summary>
        /// The attribute asks for a count above zero, at warning level, so an empty group is
        /// reported but not rejected.
        /// </summary>
        [CountValidation(LogicalOperation.More, 0, "8cb3e843-8358-4f25-bba6-24f4b7de4047", ValidationResultLevel.Warning)]
        public abstract ItemCollection<IDataEntity> Entities { get; set; }

        /// <summary>
        /// Returns a new list on each read, so callers may change it without touching the group.
        /// </summary>
        public IEnumerable<IDataEntity> AllEntities
        {
            get
            {
                var entities = new List<IDataEntity>();
                this.GetAllEntities(entities);
                return entities;
            }
        }

        /// <summary>
        /// Currently this is just the group's own rules, copied into a new list.
        /// </summary>
        public IEnumerable<DataStorageRule> AllApplicableRules
        {
            get
            {
                var rules = new List<DataStorageRule>();
                GetAllApplicableRules(this, rules);
                return rules;
            }
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return ConfigurationNodeTypeProvider.DataStorageGroup;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public ItemCollection<DataStorageRule> Rules
        {
            get
            {
                return this.GetValue<ItemCollection<DataStorageRule>>("Rules");
            }

            set
            {
                this.SetValue(value, "Rules");
            }
        }

        #endregion Properties

        #region Methods

        public override void GetViews(List<ConfigurationView> views)
        {
            // Adds the data-storage view only when it is missing, so calling this several times in
            // a chain leaves no duplicates.
            if (!views.Contains(ConfigurationView.DataStorage))
            {
                views.Add(ConfigurationView.DataStorage);
            }
            base.GetViews(views);
        }

        /// <summary>
        /// Removes a deleted entity or rule from this group and records the group once in
        /// modifiedObjects if anything changed. An object that is an IDataEntity is only checked
        /// against Entities and never against Rules. Both lookups go by Id, so a different instance
        /// with the same Id is also removed. The base implementation runs afterwards in every case.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var modified = false;
            var entityToRemove = objToRemove as IDataEntity;
            if (entityToRemove != null)
            {
                if (this.Entities.Contains(objToRemove.Id))
                {
                    this.Entities.Remove(entityToRemove);
                    modified = true;
                }
            }
            else
            {
                var ruleToRemove = objToRemove as DataStorageRule;
                if (ruleToRemove != null)
                {
                    if (this.Rules.Contains(ruleToRemove.Id))
                    {
                        this.Rules.Remove(ruleToRemove);
                        modified = true;
                    }
                }
            }

            if (modified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Entities are listed before rules, so children come out in that order.
            children.AddRange(this.Entities);
            children.AddRange(this.Rules);
        }

        protected override bool IsInView(ConfigurationView view)
        {
            if (view.Equals(ConfigurationView.DataStorage))
            {
                return true;
            }
            return base.IsInView(view);
        }

        /// <summary>
        /// Base state is copied first, then the disabled flag, then the collections through the
        /// clone manager.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var sourceGroup = sourceNode as DataStorageGroupBase;
            if (sourceGroup != null)
            {
                this.IsDisabled = sourceGroup.IsDisabled;

                // Entities are cloned only when the copy starts from the root configuration; for
                // any other origin the copy gets no entities, while rules are always cloned.
                if (cloneManager.Origin.Equals(ConfigurationNodeTypeProvider.RootConfiguration))
                {
                    foreach (var entity in sourceGroup.Entities)
                    {
                        this.Entities.Add(cloneManager.GetClone<IDataEntity>(entity));
                    }
                }

                foreach (var rule in sourceGroup.Rules)
                {
                    this.Rules.Add(cloneManager.GetClone<DataStorageRule>(rule));
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Adds a warning when the group has no rules, that is when the Rules count is not
            // greater than zero.
            ConfigurationValidable.ValidateProperty(
                this,
                p => p.Rules,
                ValidationResultLevel.Warning,
                LantariaValidationResultMessageProvider.NoLoggingRulesDefined,
                Ids.ConfigurationValidationLantariaGroupLogGroupRulesDefinedWarningResultId,
                new CountValidator<DataStorageGroupBase, DataStorageRule>(ComparisonOperator.Greater, 0),
                results);
        }

        /// <summary>
        /// Adds the group's own entities, then the source entity of each dependent entity, unless
        /// that source is already in the list. Only one level is followed: the sources of those
        /// sources are not added.
        /// </summary>
        private void GetAllEntities(List<IDataEntity> entities)
        {
            entities.AddRange(this.Entities);
            var dependentDataEntities = this.Entities.OfType<IDependantDataEntity>().Select(e => e.SourceDataEntity).Where(e => !entities.Contains(e));
            if (dependentDataEntities.Any())
            {
                entities.AddRange(dependentDataEntities);
            }
        }

        private static void GetAllApplicableRules(DataStorageGroupBase group, List<DataStorageRule> rules)
        {
            rules.AddRange(group.Rules);
        }

        /// <summary>
        /// Assigns through the property setters, so both collections are stored through the node's
        /// value mechanism.
        /// </summary>
        private void Initialize()
        {
            this.Entities = new ItemCollection<IDataEntity>();
            this.Rules = new ItemCollection<DataStorageRule>();
        }

        #endregion Methods
    }
}
