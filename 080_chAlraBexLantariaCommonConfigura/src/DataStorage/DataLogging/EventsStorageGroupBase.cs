/*
 * Manages a configuration node that groups event entities and the storage rules applied to them.
 * Both constructors create the Entities list and the Rules collection, and the subclasses supply
 * the concrete Entities property. When a node is deleted, RemoveReference drops the entities and
 * rules that depended on it and records this group as modified. When the group is cloned, CopyFrom
 * copies the rules, and it copies the entities only when the clone starts from the root
 * configuration. The group appears in the data storage view, and its rules form its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
    /// <summary>
    /// Base class for constructing a group of events storage
    /// </summary>
    public abstract class EventsStorageGroupBase : ConfigurationNode
    {
        #region Public Fields

        /// <summary>
        /// Only Rules is stored here; Entities is stored by each subclass's own definition.
        /// </summary>
        public static readonly PersistedElementDefinition<EventsStorageGroupBase> PersistanceDefinition =
            new PersistedElementDefinition<EventsStorageGroupBase>("42F6EC12-6910-483d-AABC-39D4A708B545",
            new CollectionDefinition<EventsStorageGroupBase, EventsStorageRule>("12d9336b-1353-4b2f-a1ec-f21a60427320",
                n => n.Rules,
                (n, v) => n.Rules.Add(v),
                (n, v) => n.Rules.Remove(v), true),
                                                                        PersistanceDefinition:ConfigurationNode.PersistanceDefinition);
        #endregion Public Fields

        #region Public Properties

        /// <summary>
        /// A group with no entities produces a warning rather than an error.
        /// </summary>
        [CountValidation(LogicalOperation.More, 0, "679B553E-405F-4759-8761-5F404EBEF5B7", ValidationResultLevel.Warning)]
        public abstract List<ILantariaEventEntity> Entities { get; protected set; }
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;
        protected override ConfigurationNodeType NodeType { get { return ConfigurationNodeTypeProvider.EventsStorageGroup; } }

        /// <summary>
        /// Concrete parent(<see cref="PerformanceTablesStorage"/> or <see cref="EventsStorageGroupBase"/>).
        /// Useful for further configurations thats depends on specific parent type
        /// </summary>
        [DependsOnProperty("Parent")]
        public IDataStorageParent ConcreteParent => GetValue<IDataStorageParent>();

        public ItemCollection<EventsStorageRule> Rules
        {
            get { return GetValue<ItemCollection<EventsStorageRule>>(); }
            set { SetValue(value); }
        }
        #endregion Public Properties

        #region Constructors 

        protected EventsStorageGroupBase()
        {
            Initialize();
        }

        protected EventsStorageGroupBase(Guid id)
            : base(id)
        {
            Initialize();
        }
        #endregion Constructors 

        #region Public Methods
        /// <summary>
        /// DataStorage is added at most once, and then the base class can add further views.
        /// </summary>
        public override void GetViews(List<ConfigurationView> views)
        {
            if (!views.Contains(ConfigurationView.DataStorage))
            {
                views.Add(ConfigurationView.DataStorage);
            }
            base.GetViews(views);
        }

        /// <summary>
        /// Three cases can change this group: the removed node's own event entities, a removed
        /// storage rule, and a removed data entity whose alarms own event entities. The group is
        /// added to modifiedObjects only once, even if it is changed several times.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var modified = false;
            foreach (var e in objToRemove.EventEntities)
            {
                if (Entities.Contains(e))
                {
                    Entities.Remove(e);
                    modified = true;
                }
            }

            // Check if an EventRule should be remove
            var rule = objToRemove as EventsStorageRule;
            // Rule membership is checked by Id, and the rule is then removed by reference.
            if (rule != null && Rules.Contains(objToRemove.Id))
            {
                Rules.Remove(rule);
                modified = true;
            }
            var de = objToRemove as DataEntity;
            if (de != null)
            {
                foreach (var a in de.Alarms)
                {
                    foreach (var e in a.EventEntities)
                    {
                        if (Entities.Contains(e))
                        {
                            Entities.Remove(e);
                            modified = true;
                        }
                    }
                }
            }
            if (modified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
            base.RemoveReference(objToRemove, modifiedObjects);
        }
        #endregion Public Methods

        #region Protected Methods

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.AddRange(Rules);
        }

        /// <summary>
        /// Events storage group belongs to the data storage view
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            if (view.Equals(ConfigurationView.DataStorage))
            {
                return true;
            }
            return base.IsInView(view);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var group = sourceNode as EventsStorageGroupBase;
            if (group != null)
            {
                // Add alarm states object
                IsDisabled = group.IsDisabled;
                // Entities are copied only when the clone starts from the root configuration;
                // otherwise the copy has no entities. Each entity is looked up in the clone of its
                // owning node by DefinitionId, and any entity with no match is skipped.
                if (cloneManager.Origin.Equals(ConfigurationNodeTypeProvider.RootConfiguration))
                {
                    foreach (var entity in group.Entities)
                    {
                        var correctEntity = cloneManager.GetClone<IConfigurationNode>(entity.ConfigurationNode).EventEntities
                            .FirstOrDefault(e => e.DefinitionId.Equals(entity.DefinitionId));
                        if (correctEntity != null)
                        {
                            Entities.Add(correctEntity);
                        }
                    }
                }
                // Add all rules
                foreach (var rule in group.Rules)
                {
                    // Rules are cloned through the clone manager rather than shared with the
                    // source group.
                    Rules.Add(cloneManager.GetClone<EventsStorageRule>(rule));
                }
            }
        }

        /// <summary>
        /// A group with no rules gets a warning, in addition to the Entities count warning from the
        /// attribute.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            this.ValidateProperty(p => p.Rules, ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.NoLoggingRulesDefined, nameof(Rules),
                new CountValidator<EventsStorageGroupBase, EventsStorageRule>(ComparisonOperator.Greater, 0), results);
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Called by both constructors, before any code reads Entities or Rules.
        /// </summary>
        private void Initialize()
        {
            Entities = new List<ILantariaEventEntity>();
            Rules = new ItemCollection<EventsStorageRule>();
        }
        #endregion Private Methods
    }
}
