/*
 * A user-defined machine state lives in a slot of a machine states group, takes its number from
 * the slot position, and carries a configuration filter (its condition) and a display color. Both
 * properties are persisted through the protobuf members and through the element definition built
 * in the static constructor, which chains to the base machine state definition. Each constructor
 * registers a system-generated event entity for the state. The public constructor also creates an
 * empty filter, while the Guid constructor leaves the filter to be set from persisted data.
 * Validation adds one rule that rejects a condition referring to this same state.
 */
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using ConfiguratorTexts = ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    [ProtoContract(AsReferenceDefault = true)]
    public class CustomMachineState : MachineState, IMachineState, ISlotElement, IConfigurationNodeSlotElement
    {
        public static readonly PersistedElementDefinition<CustomMachineState> PersistanceDefinition;

        [ProtoMember(1)]
        private bool _canTriggerDataLogging = true;

        public override Uri Image => new Uri(ResourceStrings.Get(48454));

        [DependsOnProperty(nameof(Parent))]
        public ISlot Slot => GetValue<ISlot>(nameof(Slot));

        /// <summary>
        /// The slot index is zero-based, so the state in slot 0 gets id 1; with no slot the null
        /// passes through the addition and the id becomes -1.
        /// </summary>
        public int MachineStateId => Slot?.Index + 1 ?? -1;

        /// <summary>
        /// Flag that indicates the user explicitly allowed data logging of this machine state - it may be stopped anytime due to other important reasons (ex. over limits condition).
        /// </summary>
        public override bool CanTriggerDataLogging => _canTriggerDataLogging;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        [ProtoMember(2)]
        public ConfigurationFilter.ConfigurationFilter ConfigurationFilter
        {
            get => GetValue<ConfigurationFilter.ConfigurationFilter>(nameof(ConfigurationFilter));
            set => SetValue(value);
        }

        /// <summary>
        /// Null when the parent is not a machine states group.
        /// </summary>
        public MachineTrain MachineTrain => (Parent as MachineStatesGroup)?.MachineTrain;

        [ProtoMember(3)]
        [LocalizedDisplayName(typeof(ConfiguratorTexts.Machinery), nameof(Color))]
        public Color Color
        {
            get => GetValue<Color>(nameof(Color));
            set => SetValue(value);
        }

        /// <summary>
        /// Every filter rule's settings must implement IEntityBasedFilterRuleSettings; any other
        /// settings type makes the cast throw when the sequence is enumerated.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities => ConfigurationFilter.FilterRules.Select(fr => fr.FilterSettings).Cast<IEntityBasedFilterRuleSettings>().Select(r => r.SourceEntity);

        public bool CanRemove => true;

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.CustomMachineState;

        static CustomMachineState()
        {
            // The factory uses the private Guid constructor, and the last argument chains in the
            // base definition so inherited properties are persisted too.
            PersistanceDefinition = new PersistedElementDefinition<CustomMachineState>(nameof(CustomMachineState),
                                                                                        new IPropertyDefinition<CustomMachineState>[]
                                                                                            {
                                                                                                new ObjectDefinition<CustomMachineState, ConfigurationFilter.ConfigurationFilter>(nameof(ConfigurationFilter), n => n.ConfigurationFilter, (n, b) => n.ConfigurationFilter = b, true),
                                                                                                new ObjectDefinition<CustomMachineState, Color>(nameof(Color), n => n.Color, (n, b) => n.Color = b, true)
                                                                                            },
                                                                                        id => new CustomMachineState(id),
                                                                                        MachineState.PersistanceDefinition
                                                                                       );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomMachineState"/> class.
        /// Note: This is necessary for XML serialization purposes.
        /// </summary>
        public CustomMachineState()
        {
            // A new state starts with an empty filter named as a condition, so SourceEntities,
            // GetChildren and the recursion check have a filter to read.
            ConfigurationFilter = new ConfigurationFilter.ConfigurationFilter
                                    {
                                        Name = LogicalExpression.Condition
                                    };
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomMachineState"/> class.
        /// Note: This is necessary for Protobuffer serialization purposes.
        /// </summary>
        /// <param name="id">The id.</param>
        private CustomMachineState(Guid id) : base(id)
        {
            // No filter is created here; it is set from persisted data through the
            // ConfigurationFilter setter.
            Initialize();
        }

        public override string GetDefaultName()
        {
            // An unslotted state therefore gets a name built from -1.
            return string.Format(Base.CustomMachineState_DefaultName, MachineStateId);
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // The state appears only in the machinery view.
            return Equals(view, ConfigurationView.Machinery);
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            // Added after the base children, so the filter comes last in the list.
            children.Add(ConfigurationFilter);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // The view argument is ignored; the parent is the same in every view.
            return Parent;
        }

        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet defaultRuleSet = base.GetValidationRules();
            // The rule compares HasConditionRecursiveReferences against false and raises an
            // activation error when the state's own condition refers to it.
            List<IValidationRule> rules = new List<IValidationRule>
                                            {
                                                new EqualsValidationRule<CustomMachineState, bool>(ValidationResultLevel.ActivationError,
                                                                                                   o => o.HasConditionRecursiveReferences(),
                                                                                                   o => false,
                                                                                                   _ => ConfiguratorTexts.Machinery.RecursiveReferencesToMachineStatesAreNotAllowed)
                                            };
            // The base rule set is passed in so its rules are kept alongside this one; the
            // registry stores this result once per type on first registration.
            return new ValidationRuleSet(GetType(), rules, defaultRuleSet);
        }

        private void Initialize()
        {
            AddEventEntities();
        }

        private void AddEventEntities()
        {
            // The state is both the event source and the only entity listed for the event.
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.MachineState,
                                                             this,
                                                             new[] { this }));
        }

        private bool HasConditionRecursiveReferences()
        {
            // Only direct references in this state's own filter rules are checked; a cycle that
            // runs through another state's condition is not followed here.
            foreach (MachineStateActiveFilterRuleSettings machineState in ConfigurationFilter.FilterRules.Select(fr => fr.FilterSettings).OfType<MachineStateActiveFilterRuleSettings>())
            {
                // Settings with no machine state count as no reference instead of failing.
                if (machineState?.MachineState?.Equals(this) ?? false)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
