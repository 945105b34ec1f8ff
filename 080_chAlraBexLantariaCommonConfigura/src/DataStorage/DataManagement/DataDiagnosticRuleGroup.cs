/*
 * Groups diagnostic rules with a set of selected machinery nodes, and keeps each node's diagnostic
 * event entities in step with the conditions of the group's rules. Edits to either observable
 * collection reach OnObservableCollectionChanged, which hands them to a handler for that
 * collection. The handler adds one event entity per condition per node, or removes the matching
 * ones. This syncing runs only while the root reports MustBeTracked. Validation demands at least
 * one machinery node, and the static constructor registers both collections for persistence on top
 * of the container's definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement {
    [LocalizedDisplayName(typeof(DiagnosticRule), "DiagnosticRuleGroup")]
    public class DataDiagnosticRuleGroup : DataDiagnosticContainer {
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.DiagnosticRuleGroup;
        /// <summary>
        /// Assigned in the static constructor and returned by ElementDefinition, so every instance
        /// shares one persistence description.
        /// </summary>
        public static readonly PersistedElementDefinition<DataDiagnosticRuleGroup> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        [LocalizedDisplayName(typeof(DiagnosticRule), "DiagnosticRules")]
        public AlraBex.Lantaria.Collections.LantariaObservableCollection<DataDiagnosticRule> Rules {
            // The string key "Rules" is also matched in OnObservableCollectionChanged and in the
            // static constructor, so all three must change together.
            get { return GetValue<AlraBex.Lantaria.Collections.LantariaObservableCollection<DataDiagnosticRule>>("Rules"); }
            set { SetValue(value, "Rules"); }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), "MachineryNodes")]
        public AlraBex.Lantaria.Collections.LantariaObservableCollection<IDataDiagnosticEventEntityOwner> MachineryNodes {
            // Stored under the key "MachineryNodes", which is also used by the change switch and
            // the persistence definition.
            get { return GetValue<AlraBex.Lantaria.Collections.LantariaObservableCollection<IDataDiagnosticEventEntityOwner>>("MachineryNodes"); }
            set { SetValue(value, "MachineryNodes"); }
        }

        /// <summary>
        /// Both constructors call Initialize, so neither collection is null when a handler or
        /// validation rule reads it.
        /// </summary>
        public DataDiagnosticRuleGroup() {
            Initialize();
        }

        /// <summary>
        /// This overload is the one the persistence factory in the static constructor calls with a
        /// stored id.
        /// </summary>
        public DataDiagnosticRuleGroup(Guid id) : base(id) {
            Initialize();
        }

        public override ValidationRuleSet GetValidationRules() {
            // The base rule set is passed into the new ValidationRuleSet, so the container's own
            // rules still apply alongside this one.
            var baseRuleSet = base.GetValidationRules();
            var rules = new List<IValidationRule> {
                new EnumerableCountValidationRule<DataDiagnosticRuleGroup, LantariaObservableCollection<IDataDiagnosticEventEntityOwner>>(
                    ValidationResultLevel.SavingError, _ => _.MachineryNodes, EnumerableCountValidationType.MinimumCount, 1,
                    _ => DiagnosticRule.DiagnosticRuleGroupsRequireAtLeastOneSelectedMachineOrMachineTrainToBeEvaluated)
            };
            return new ValidationRuleSet(GetType(), rules, baseRuleSet);
        }

        /// <summary>
        /// The DataStorage view is added only if absent, so repeated calls over a shared list
        /// create no duplicates, and then the base adds its views.
        /// </summary>
        public override void GetViews(List<ConfigurationView> views) {
            if (!views.Contains(ConfigurationView.DataStorage)) {
                views.Add(ConfigurationView.DataStorage);
            }

            base.GetViews(views);
        }

        protected override void GetChildren(List<IConfigurationNode> children) {
            // Only rules are reported as children; the machinery nodes are not.
            children.AddRange(Rules);
        }

        protected override bool IsInView(ConfigurationView view) {
            return view.Equals(ConfigurationView.DataStorage) || base.IsInView(view);
        }

        protected override void OnObservableCollectionChanged(string propertyName, ILantariaNotifyCollectionChanged collection, System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
            // The base handler runs first, then the property name picks which collection's
            // entities need syncing; other names are ignored.
            base.OnObservableCollectionChanged(propertyName, collection, args);

            switch (propertyName) {
                case "Rules":
                    HandleRulesCollectionChanged(args);
                    break;
                case "MachineryNodes":
                    HandleMachineryNodesCollectionChanged(args);
                    break;
            }
        }

        internal void RemoveEventEntitiesForGroup() {
            // Strips the entities of every rule from every node currently in MachineryNodes, and
            // both collections stay unchanged.
            Rules.ForEach(RemoveEventEntitiesForRule);
        }

        private void Initialize() {
            Rules = new LantariaObservableCollection<DataDiagnosticRule>();
            MachineryNodes = new LantariaObservableCollection<IDataDiagnosticEventEntityOwner>();
        }

        /// <summary>
        /// Builds the cross product for one new rule: with 2 machinery nodes and a rule of 3
        /// conditions, 6 entities are added, each with a definition taken from its condition's
        /// Level.
        /// </summary>
        private void AddEventEntitiesForRule(DataDiagnosticRule rule) {
            foreach (var machineryNode in MachineryNodes) {
                foreach (var condition in rule.ConditionFormula.Conditions) {
                    machineryNode.DataDiagnosticEventEntities.Add(new DataDiagnosticEventEntity(new DataDiagnosticEventDefinition(condition.Level), machineryNode, condition));
                }
            }
        }

        private void RemoveEventEntitiesForRule(DataDiagnosticRule rule) {
            foreach (var machineryNode in MachineryNodes) {
                // Besides entities whose Condition equals one of this rule's conditions, any
                // entity with a null Condition on the node is removed too. ToArray snapshots the
                // matches before RemoveRange edits the list.
                var eventEntitiesToRemove = machineryNode.DataDiagnosticEventEntities.Where(e => e.Condition == null || rule.ConditionFormula.Conditions.Any(c=>c.Equals(e.Condition))).ToArray();
                machineryNode.DataDiagnosticEventEntities.RemoveRange(eventEntitiesToRemove);
            }
        }

        /// <summary>
        /// Mirror of the per-rule add, for one new node: with rules of 1 and 3 conditions, the node
        /// gets 4 entities.
        /// </summary>
        private void AddEventEntitiesToMachineryNodes(IDataDiagnosticEventEntityOwner eventEntityOwner) {
            foreach (var rule in Rules) {
                foreach (var condition in rule.ConditionFormula.Conditions) {
                    eventEntityOwner.DataDiagnosticEventEntities.Add(new DataDiagnosticEventEntity(new DataDiagnosticEventDefinition(condition.Level), eventEntityOwner, condition));
                }
            }
        }

        private void RemoveEventEntitiesFromMachineryNodes(IDataDiagnosticEventEntityOwner eventEntityOwner) {
            foreach (var rule in Rules) {
                // Only entities matching a condition of this group's rules are removed, so
                // entities that other conditions put on the same node stay.
                var eventEntitiesToRemove = eventEntityOwner.DataDiagnosticEventEntities.Where(e => rule.ConditionFormula.Conditions.Any(c => c.Equals(e.Condition))).ToArray();
                eventEntityOwner.DataDiagnosticEventEntities.RemoveRange(eventEntitiesToRemove);
            }
        }

        private void HandleRulesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
            // When Root is null or not tracked, the edit is accepted but no node's entities
            // change.
            if (Root is not { MustBeTracked: true }) {
                return;
            }
            
            switch (args.Action) {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    args.NewItems.OfType<DataDiagnosticRule>()
                        .ForEach(AddEventEntitiesForRule);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    args.OldItems.OfType<DataDiagnosticRule>()
                        .ForEach(RemoveEventEntitiesForRule);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    // Old items are removed before new ones are added, so replacing a rule with
                    // itself ends with a single fresh set of entities and no duplicates.
                    args.OldItems.OfType<DataDiagnosticRule>()
                        .ForEach(RemoveEventEntitiesForRule);
                    args.NewItems.OfType<DataDiagnosticRule>()
                        .ForEach(AddEventEntitiesForRule);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // A Reset carries no OldItems, so the cleared rules are read from
                    // Rules.ClearedItems, and nothing is added afterwards.
                    Rules.ClearedItems.OfType<DataDiagnosticRule>()
                        .ForEach(RemoveEventEntitiesForRule);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    // Nothing to do. Order is not part of DataDiagnosticEventEntities
                    break;
                default:
                    // Any action outside the five handled ones throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void HandleMachineryNodesCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args) {
            // Same tracking guard as for rules: untracked roots skip entity syncing.
            if (Root is not { MustBeTracked: true }) {
                return;
            }

            switch (args.Action) {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    args.NewItems.OfType<IDataDiagnosticEventEntityOwner>()
                        .ForEach(AddEventEntitiesToMachineryNodes);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    args.OldItems.OfType<IDataDiagnosticEventEntityOwner>()
                        .ForEach(RemoveEventEntitiesFromMachineryNodes);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    // Old nodes lose their entities before new nodes get theirs.
                    args.OldItems.OfType<IDataDiagnosticEventEntityOwner>()
                        .ForEach(RemoveEventEntitiesFromMachineryNodes);
                    args.NewItems.OfType<IDataDiagnosticEventEntityOwner>()
                        .ForEach(AddEventEntitiesToMachineryNodes);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // As with rules, Reset relies on ClearedItems to know which nodes lost
                    // membership.
                    MachineryNodes.ClearedItems.OfType<IDataDiagnosticEventEntityOwner>()
                        .ForEach(RemoveEventEntitiesFromMachineryNodes);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    // Nothing to do. Order is not part of DataDiagnosticEventEntities
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The add and remove lambdas go through the observable collections, so filling a group
        /// this way raises the same change events and entity syncing as a manual edit. Rules are
        /// registered with true as the last argument and MachineryNodes with false.
        /// </summary>
        static DataDiagnosticRuleGroup() {
            var properties = new IPropertyDefinition<DataDiagnosticRuleGroup>[] {
                new CollectionDefinition<DataDiagnosticRuleGroup, DataDiagnosticRule>("Rules", _ => _.Rules,
                        (_, v) => _.Rules.Add(v), (_, v) => _.Rules.Remove(v), true),
                new CollectionDefinition<DataDiagnosticRuleGroup, IDataDiagnosticEventEntityOwner>("MachineryNodes", _ => _.MachineryNodes,
                        (_, v) => _.MachineryNodes.Add(v), (_, v) => _.MachineryNodes.Remove(v),false)
            };
            // The factory uses the Guid constructor, and the container's definition is passed as
            // the base so inherited properties persist as well.
            PersistanceDefinition = new PersistedElementDefinition<DataDiagnosticRuleGroup>(nameof(DataDiagnosticRuleGroup), properties, id => new DataDiagnosticRuleGroup(id), DataDiagnosticContainer.PersistanceDefinition);
        }
    }
}
