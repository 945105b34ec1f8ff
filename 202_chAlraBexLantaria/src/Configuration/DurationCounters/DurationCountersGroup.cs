using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    /// <summary>
    /// Represents a group of duration counters and their corresponding input entities.
    /// </summary>
    public class DurationCountersGroup : ConfigurationNode
    {
        private const int MAX_DURATION_COUNTER_ENTITIES_GROUPS = 10;

        /// <summary>
        /// Gets the persistence definition for the object.
        /// </summary>
        public static readonly PersistedElementDefinition<DurationCountersGroup> PersistanceDefinition;
        /// <summary>
        /// Stored as an id rather than a reference so it can be persisted as a plain value;
        /// ConfigurationView resolves it on each read.
        /// </summary>
        private Guid ConfigurationViewGuid
        {
            get { return GetValue<Guid>(); }
            set { SetValue(value); }
        }

        protected override ConfigurationNodeType NodeType
        {
            get { return DurationCountersConfigurationNodeTypeProvider.DurationCountersGroup; }
        }

        /// <summary>
        /// Gets the persistance definition for the element.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets or sets the configuration view.
        /// </summary>
        /// <value>
        /// The configuration view.
        /// </value>
        public ConfigurationView ConfigurationView
        {
            get
            {
                // An unset view id falls back to the machinery view and is stored, so the first
                // read of a new group changes its persisted state.
                if (ConfigurationViewGuid.Equals(Guid.Empty))
                    ConfigurationViewGuid = ConfigurationView.Machinery.Id;
                return ConfigurationView.GetConfigurationView(ConfigurationViewGuid);
            }
            set
            {
                // A null assignment is ignored and the current view is kept.
                if (value != null)
                    ConfigurationViewGuid = value.Id;
            }
        }

        /// <summary>
        /// Gets or sets the input entities.
        /// </summary>
        /// <value>
        /// The input entities.
        /// </value>
        public ItemCollection<IDataEntity> InputEntities
        {
            get { return GetValue<ItemCollection<IDataEntity>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Gets the processing block.
        /// </summary>
        /// <value>
        /// The processing block.
        /// </value>
        [DependsOnProperty("Parent")]
        public DurationCountersProcessingBlock ProcessingBlock
        {
            get { return GetValue<DurationCountersProcessingBlock>(); }
        }

        /// <summary>
        /// Gets or sets the duration counter entities groups.
        /// </summary>
        /// <value>
        /// The duration counter entities groups.
        /// </value>
        public ItemCollection<DurationCountersEntitiesGroup> DurationCounterEntitiesGroups
        {
            get { return GetValue<ItemCollection<DurationCountersEntitiesGroup>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Initializes the persistence definition for the object.
        /// </summary>
        static DurationCountersGroup()
        {
            const string persisterKey = "DurationCountersGroup";
            // Property names here are persistence keys; renaming one breaks loading of saved
            // configurations. ConfigurationViewGuid and DurationCounterEntitiesGroups are passed
            // true and InputEntities false.
            var definitions = new IPropertyDefinition<DurationCountersGroup>[]
                          {
                              new ObjectDefinition<DurationCountersGroup, Guid>(
                                  "ConfigurationViewGuid",
                                  n => n.ConfigurationViewGuid,
                                  (x, y) => x.ConfigurationViewGuid = y,
                                  true),
                              new CollectionDefinition<DurationCountersGroup, DurationCountersEntitiesGroup>(
                                  "DurationCounterEntitiesGroups",
                                  n => n.DurationCounterEntitiesGroups, (n, v) => n.DurationCounterEntitiesGroups.Add(v),
                                  (n, v) => n.DurationCounterEntitiesGroups.Remove(v), true),
                              new CollectionDefinition<DurationCountersGroup, IDataEntity>(
                                  "InputEntities",
                                  n => n.InputEntities, (n,entity) => n.InputEntities.Add(entity),
                                  (n, v) => n.InputEntities.Remove(v), false)
                          };
            // Chains to the base node definition so inherited properties are saved and restored
            // with this type.
            PersistanceDefinition = new PersistedElementDefinition<DurationCountersGroup>(persisterKey, definitions,
                id => new DurationCountersGroup(id), ConfigurationNode.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DurationCountersGroup" /> class.
        /// </summary>
        public DurationCountersGroup()
        {
            // Both collections are created in each constructor so that the persistence add/remove
            // delegates and the refresh callbacks never meet a null collection.
            DurationCounterEntitiesGroups = new ItemCollection<DurationCountersEntitiesGroup>();
            InputEntities = new ItemCollection<IDataEntity>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DurationCountersGroup" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public DurationCountersGroup(Guid id)
            : base(id)
        {
            DurationCounterEntitiesGroups = new ItemCollection<DurationCountersEntitiesGroup>();
            InputEntities = new ItemCollection<IDataEntity>();
        }

        public void GetEntities<T>(Dictionary<Guid,T> entities)
            where T: class,IDataEntity
        {
            foreach (var grp in DurationCounterEntitiesGroups) {
                // Entities already present in the dictionary are skipped, so a counter shared by
                // several threshold groups is added once and the first instance found is kept.
                foreach (var entity in grp.DataCounters.OfType<T>().Where(entity=>!entities.ContainsKey(entity.Id))) {
                    entities.Add(entity.Id, entity);
                }
            }
        }

        /// <summary>
        /// Remove all reference to a given configuration object.
        /// </summary>
        /// <param name="objToRemove">The object to remove.</param>
        /// <param name="modifiedObjects">The modified objects.</param>
        public override void RemoveReference(
            ConfigurationNode objToRemove, 
            List<ConfigurationNode> modifiedObjects)
        {
            // A removed threshold group is looked for only among the threshold groups; other nodes
            // are then checked against the inputs. The node is added to modifiedObjects at most
            // once.
            var group = objToRemove as DurationCountersEntitiesGroup;
            if (group != null && DurationCounterEntitiesGroups != null && DurationCounterEntitiesGroups.Contains(group))
            {
                DurationCounterEntitiesGroups.Remove(group);
                if (!modifiedObjects.Contains(this))
                    modifiedObjects.Add(this);
            }
            else
            {
                var inputEntity = objToRemove as IDataEntity;
                if (inputEntity != null && InputEntities != null && InputEntities.Contains(inputEntity))
                {
                    InputEntities.Remove(inputEntity);
                    if (!modifiedObjects.Contains(this))
                        modifiedObjects.Add(this);
                }
            }

            // Always called, so references held by the base node are cleared whether or not this
            // node matched.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Gets the parents of this instance.
        /// </summary>
        /// <param name="parents">The parents.</param>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);

            // A group not yet placed under a processing block reports only its base parents.
            if (ProcessingBlock != null)
                parents.Add(ProcessingBlock);
        }

        /// <summary>
        /// Gets the parent in the specified view (if the parent is not defined as the hardware container, 
        /// use the base method : <see cref="Parent "/>).
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // In the hardware view the processing block is the parent, which may be null; other
            // views use the base rule.
            if (view.Equals(ConfigurationView.Hardware))
                return ProcessingBlock;
            
            return base.GetParent(view);
        }

        /// <summary>
        /// Gets the children of this instance.
        /// </summary>
        /// <param name="children">The children.</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Only threshold groups are children; input entities are referenced, not owned.
            children.AddRange(DurationCounterEntitiesGroups);
        }

        /// <summary>
        /// Handles the collection child added.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="items">The items.</param>
        protected override void HandleCollectionChildAdded(string propertyName, IConfigurationNode[] items)
        {
            base.HandleCollectionChildAdded(propertyName, items);

            if (propertyName == "InputEntities")
            {
                // Changing the inputs rebuilds each threshold group's counter entities, so the
                // thresholds stay in step with the current inputs.
                RefreshDurationCounterEntitiesGroup();
            }
        }

        /// <summary>
        /// Handles the collection child removed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="items">The items.</param>
        protected override void HandleCollectionChildRemoved(string propertyName, IConfigurationNode[] items)
        {
            base.HandleCollectionChildRemoved(propertyName, items);

            if (propertyName == "InputEntities")
            {
                RefreshDurationCounterEntitiesGroup();
            }
        }

        #region Validations
        /// <summary>
        /// Validates the node.
        /// </summary>
        /// <param name="results">The results.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Duplicate thresholds are an error. Each result is reported against "InputEntities",
            // which places it on the inputs property.
            this.ValidateProperty(f => f.DurationCounterEntitiesGroups, ValidationResultLevel.ActivationError,
                DurationCountersValidationResultMessageProvider.DuplicateThresholds, "InputEntities",
                new DuplicateThresholdsValidator(), results);

            this.ValidateProperty(f => f.InputEntities, ValidationResultLevel.Warning,
                "InputEntities",
                new IncompatibleInputEntityRectifiersValidator(), results);

            // Groups disabled locally are not counted. With Lower and 10, ten enabled groups are
            // accepted and an eleventh gives a warning.
            this.ValidateProperty(f => f.DurationCounterEntitiesGroups, ValidationResultLevel.Warning,
                DurationCountersValidationResultMessageProvider.TooManyThresholdsPerDataCountersGroup, "InputEntities",
                new CountValidator<DurationCountersGroup, DurationCountersEntitiesGroup>(ComparisonOperator.Less,
                    MAX_DURATION_COUNTER_ENTITIES_GROUPS, CountValidator<DurationCountersEntitiesGroup>.IsNotLocalyDisabled), results);

            // At least one enabled threshold group is required; a group whose thresholds are all
            // disabled locally fails this check.
            this.ValidateProperty(f => f.DurationCounterEntitiesGroups, ValidationResultLevel.ActivationError,
                DurationCountersValidationResultMessageProvider.NoDurationCountersDefined, "InputEntities", 
                new CountValidator<DurationCountersGroup, DurationCountersEntitiesGroup>(ComparisonOperator.Greater,
                    0, CountValidator<DurationCountersEntitiesGroup>.IsNotLocalyDisabled), results);

            // Counts the distinct physical quantities of the inputs; Lower with 1 warns once two
            // or more differ. With no inputs the count is 0 and this passes; the empty case is
            // caught below.
            this.ValidateProperty(p => p.InputEntities.Select(e => e.PhysicalQuantity).Distinct(),
                                  ValidationResultLevel.Warning,
                                  DurationCountersValidationResultMessageProvider.EntitiesWithDifferentPhysicalQuantities, "InputEntities",
                                  new CountValidator<DurationCountersGroup, PhysicalQuantity>(ComparisonOperator.Less, 1), results);

            // An empty input list is an error.
            this.ValidateProperty(p => p.InputEntities,
              ValidationResultLevel.ActivationError,
              DurationCountersValidationResultMessageProvider.NoEntitiesForGroup, "InputEntities",
              new CountValidator<DurationCountersGroup, IDataEntity>(ComparisonOperator.Greater, 0), results);
        }
        #endregion

        /// <summary>
        /// Copies the configuration node from specified node.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <param name="cloneManager">The clone manager.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var src = sourceNode as DurationCountersGroup;
            // Copying from a node of another type keeps only what the base copied.
            if (src == null) return;

            // Copies the resolved view, so a source with no view id gives the copy the machinery
            // view.
            ConfigurationView = src.ConfigurationView;

            foreach (var group in src.DurationCounterEntitiesGroups)
            {
                // Threshold groups are taken from the clone manager so the copy owns its own
                // groups. Input entities are not copied here.
                DurationCounterEntitiesGroups.Add(cloneManager.GetClone(group));
            }
        }

        private void RefreshDurationCounterEntitiesGroup()
        {
            DurationCounterEntitiesGroups.ForEach(g => g.InitializeCounterDataEntities());
        }

    }
}
