/*
 * A machine state with a persisted Color that can trigger data logging only when its parent
 * transient-states group names it as the run-down or run-up state. Its source entity is that
 * group's limit source, and with any other parent it reports none. Both constructors attach a
 * system-generated event entity to the state, and copying carries the colour across after the base
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "TransientMachineState_Name")]
    public class TransientMachineState : MachineState, IMachineState
    {
        /// <summary>
        /// Persists Color alongside MachineState's properties; the factory goes through the private
        /// constructor so a loaded state keeps its stored id.
        /// </summary>
        public static readonly PersistedElementDefinition<TransientMachineState> PersistanceDefinition =
            new PersistedElementDefinition<TransientMachineState>("TransientMachineState",
                new IPropertyDefinition<TransientMachineState>[]
                {
                    new ObjectDefinition<TransientMachineState, Color>("Color", n => n.Color, (n, b) => n.Color = b, true)
                },
                id => new TransientMachineState(id),
                MachineState.PersistanceDefinition, null);

        public override bool CanTriggerDataLogging
        {
            get
            {
                var parent = Parent as ITransientMachineStatesGroup;
                // If the parent is not such a group, both operands are null and Equals returns
                // false, so the result is false.
                return Equals(parent?.RunDownState) || Equals(parent?.RunUpState);
            }
        }

        [LocalizedDisplayName(typeof(Localization.Clients.Configurators.Machinery), "Color")]
        public Color Color
        {
            get => GetValue<Color>("Color");
            set => SetValue(value, "Color");
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.TransientMachineState;

        public override IEnumerable<Items.ILantariaEntity> SourceEntities
        {
            get
            {
                // A parent of any other type yields an empty array instead of null.
                if (!(Parent is ITransientMachineStatesGroup ms))
                    return Array.Empty<Items.ILantariaEntity>();

                Items.ILantariaEntity[] lantariaEntities = {ms.LimitSource};
                return lantariaEntities;
            }
        }

        /// <summary>
        /// Unlike the checks above, this needs the concrete TransientMachineStatesGroup; any break
        /// in the chain gives null.
        /// </summary>
        public MachineTrain MachineTrain => (Parent as TransientMachineStatesGroup)?.MachineStatesGroup?.MachineTrain;

        public TransientMachineState()
        {
            Initialize();
        }

        private TransientMachineState(Guid id) : base(id)
        {
            Initialize();
        }

        /// <summary>
        /// Base fields are copied first, and Color only when the source is the same type.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is TransientMachineState source)
            {
                Color = source.Color;
            }
        }

        /// <summary>
        /// Returns Parent whatever view is asked for.
        /// </summary>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            return Parent;
        }

        public override void GetViews(List<ConfigurationView> views)
        {
            // Adds the Machinery view at most once, leaving views already in the list untouched.
            if (!views.Contains(ConfigurationView.Machinery)) views.Add(ConfigurationView.Machinery);
        }

        #region Private Methods

        /// <summary>
        /// Called from both constructors so every instance, new or loaded, gets the event entity,
        /// with this state as owner and sole array entry.
        /// </summary>
        private void Initialize()
        {
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                EventDefinitionsProvider.MachineTansientState,
                this, new[] {this}));
        }

        #endregion
    }
}
