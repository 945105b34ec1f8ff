#pragma warning disable G1001_1_1
namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.Configuration.Slots;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using ch.AlraBex.Lantaria.Model;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    public class OldMachineState : MachineState, IMachineState
    {
        /// <summary>
        /// Definition of custom machine state.
        /// </summary>
        public static new readonly PersistedElementDefinition<OldMachineState> PersistanceDefinition = new PersistedElementDefinition<OldMachineState>(
           name: $"LANTARIA/{nameof(OldMachineState)}",
           properties: new IPropertyDefinition<OldMachineState>[]
           {
                new ObjectDefinition<OldMachineState, LantariaCondition>(nameof(Condition), n => n.Condition, (n, b) => n.Condition = b, isMandatory: true),
                new ObjectDefinition<OldMachineState, Color>(nameof(Color), n => n.Color, (n, b) => n.Color = b, isMandatory: true),
           },
           constructorDelegate: id => new OldMachineState(id),
           baseDefinition: MachineState.PersistanceDefinition);

        public override Uri Image => new Uri(Uris.CustomMachineStateImage);

        /// <summary>
        /// Slot position in the machine state group.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public ISlot Slot => this.GetValue<ISlot>();

        /// <summary>
        /// One-based number derived from the slot: the slot at index 2 gives 3. Without a slot, the
        /// null propagates past the addition and yields -1.
        /// </summary>
        public int MachineStateId => this.Slot?.Index + 1 ?? -1;

        public override bool CanTriggerDataLogging => true;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public OldMachineState()
        {
            // Both constructors register the system-generated event entity, so states created
            // directly and states created by the persistence delegate from an id expose the same
            // event.
            this.Initialize();
        }

        private OldMachineState(Guid id)
            : base(id)
        {
            this.Initialize();
        }

        /// <summary>
        /// Condition on the machine state.
        /// </summary>
        public LantariaCondition Condition { get; set; }

        public MachineTrain MachineTrain => (this.Parent as MachineStatesGroup)?.MachineTrain;

        public Color Color { get; set; }

        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            // Combines data entities and state entities used by the condition; Union drops
            // duplicates. Throws when Condition is null, although validation only reports a null
            // condition as an activation error.
            get { return this.Condition.GetUsedDataEntities<IDataEntity>().Cast<ILantariaEntity>().Union(this.Condition.GetUsedStateEntities()).ToArray(); }
        }

        /// <summary>
        /// Gets a value indicating whether the entity can be removed from configuration.
        /// </summary>
        public bool CanRemove => true;

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MachineState;

        /// <summary>
        /// Removes all the references to the specified object from the node.
        /// </summary>
        /// <param name="objToRemove">Object used as filter for the removal op.</param>
        /// <param name="modifiedObjects">Track changes on objects.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var isModified = false;
            if (this.Condition != null)
            {
                // Accumulates with |= so a single removal from the condition marks the node as
                // modified.
                isModified |= this.Condition.RemoveReference(objToRemove);
            }

            // Adds this node once, even when several references were removed or the list already
            // holds it.
            if (isModified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // Runs after the condition cleanup so the base class removes its own references
            // afterwards.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        #region ILantariaNode

        /// <summary>
        /// Gets default name.
        /// </summary>
        /// <returns>
        /// The default name for this node.
        /// </returns>
        public override string GetDefaultName()
        {
            // The default name embeds the slot number, so moving the state to another slot changes
            // the default name.
            return string.Format(Localization.Packages.Common.Base.CustomMachineState_DefaultName, this.MachineStateId);
        }

        /// <summary>
        /// Knows whether or not this object is present in the specified view.
        /// </summary>
        /// <param name="view">A view in the overall configuration.</param>
        /// <returns>True if this object is included in the given view; False otherwise.</returns>
        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Machinery);
        }

        #endregion

        #region ICopyableObject

        /// <summary>
        /// Copies the properties from another instance.
        /// </summary>
        /// <param name="sourceNode">The node from which to copy the properties.</param>
        /// <param name="cloneManager">Manager of the full clone operation.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            // Base properties are copied first; the state-specific values below are applied only
            // when the source is of this type.
            base.CopyFrom(sourceNode, cloneManager);

            var customMachineState = sourceNode as OldMachineState;

            if (customMachineState != null)
            {
                // A null source condition leaves the current condition unchanged instead of
                // clearing it.
                if (customMachineState.Condition != null)
                {
                    // Clone(false) gives the copy its own condition instance, so edits to one
                    // state's condition do not affect the other.
                    this.Condition = customMachineState.Condition?.Clone(false);
                }

                this.Color = customMachineState.Color;
            }
        }

        #endregion

        #region ILantariaConditionable

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // A missing condition blocks activation; the checks below assume a non-null condition.
            this.ValidateProperty(rule => this.Condition, ValidationResultLevel.ActivationError, nameof(Condition), Singleton<NotNullValidator<OldMachineState, LantariaCondition>>.Instance, results);

            if (this.Condition != null)
            {
                this.ValidateProperty(rule => this.Condition.IsWellConfigured(), ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.ConditionNotValid, nameof(Condition), new ComparisonWithValidator<OldMachineState, bool>(ComparisonOperator.Equal, rule => true, nameof(Condition)), results);
                // The recursion check passes only when no referenced state, directly or through
                // other states, uses this state in its condition.
                this.ValidateProperty(rule => this.HasConditionRecursiveReferences(this), ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.MachineStateRecursiveReferencesNotAllowed, nameof(Condition), new ComparisonWithValidator<OldMachineState, bool>(ComparisonOperator.Equal, rule => false, nameof(Condition)), results);
                // Deactivated elements in the condition only raise a warning and do not block
                // activation.
                this.ValidateProperty(rule => this.Condition.HasDeactivatedElements(), ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.ConditionHasDeactivatedElements, nameof(Condition), new ComparisonWithValidator<OldMachineState, bool>(ComparisonOperator.Equal, rule => false, nameof(Condition)), results);
            }
        }

        #endregion

        private void Initialize()
        {
            this.AddEventEntities();
        }

        /// <summary>
        /// Walks the condition references depth-first; true when any chain of referenced states
        /// leads back to this instance. States already visited are skipped, so a cycle that does
        /// not include this state ends the walk instead of recursing without limit.
        /// </summary>
        private bool HasConditionRecursiveReferences(OldMachineState machineOperating)
        {
            return this.HasConditionRecursiveReferences(machineOperating, new HashSet<OldMachineState>());
        }

        private bool HasConditionRecursiveReferences(OldMachineState machineOperating, HashSet<OldMachineState> visited)
        {
            if (machineOperating.Condition == null || !visited.Add(machineOperating))
            {
                return false;
            }

            var machineStateReferences = machineOperating.Condition.GetUsedStateEntities().OfType<OldMachineState>().ToArray();
            if (machineStateReferences.Contains(this))
            {
                return true;
            }

            foreach (var machineReference in machineStateReferences)
            {
                if (this.HasConditionRecursiveReferences(machineReference, visited))
                {
                    return true;
                }
            }

            return false;
        }

        #region AddEventEntities

        private void AddEventEntities()
        {
            // The state is both the event owner and its only source entity.
            this.AddEventEntity(
                new LantariaSystemGeneratedEventEntity(
                    EventDefinitionsProvider.MachineState,
                    this,
                new[] { this }));
        }

        #endregion
    }
}
#pragma warning restore G1001_1_1
