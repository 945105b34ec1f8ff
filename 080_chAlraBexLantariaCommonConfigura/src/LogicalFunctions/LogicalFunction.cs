namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;

    using CloneManager;
    using ConfigurationValidationFramework;
    using Extensions;
    using Localization;
    using ObjectDefinition.PropertyDefinition;
    using Lantaria.Persistance.Definitions;
    using Slots;
    using Validation;
    using ValidationFramework.Rules;

    using Lantaria.Collections;
    using Packages = ch.AlraBex.Lantaria.Localization.Packages;

    /// <summary>
    /// Defines a logical function. 
    /// </summary>
    public abstract class LogicalFunction : ConfigurationNode, IConfigurationNodeSlotElement, ISlotElement
    {
        #region public properties

        /// <summary>
        /// In that case, it contains the class definition for the LantariaPersistenceManager. Identification of the class to serialize / de-serialize.
        /// </summary>
        public static readonly PersistedElementDefinition<LogicalFunction> PersistanceDefinition;

        /// <summary>
        /// Gets or sets the list of gates. 
        /// </summary>
        /// <value>
        /// The list of gates. 
        /// </value>
        [LocalizedDisplayName(typeof(Packages.Common.LogicalFunction), "Gates")]
        public LantariaObservableCollection<LogicalFunctions.Gates.LogicalFunctionGate> Gates { get => this.GetValue<LantariaObservableCollection<LogicalFunctions.Gates.LogicalFunctionGate>>(); set => this.SetValue(value); }

        /// <summary>
        /// Gets or sets the list of connectors. 
        /// </summary>
        /// <value>
        /// The list of connectors. 
        /// </value>
        [LocalizedDisplayName(typeof(Packages.Common.LogicalFunction), "Connectors")]
        public LantariaObservableCollection<LogicalFunctionConnector> Connectors { get => this.GetValue<LantariaObservableCollection<LogicalFunctionConnector>>(); set => this.SetValue(value); }

        /// <summary>
        /// Gets the type of the node.
        /// </summary>
        /// <value>
        /// The type of the node.
        /// </value>
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.LogicalFunction;

        /// <summary>
        /// When implemented in a derived class, returns the element's persistence definition
        /// </summary>
        /// <returns>IElementDefinition.</returns>
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the input gates.
        /// </summary>
        /// <value>The input gates.</value>
        public IEnumerable<LogicalFunctions.Gates.LogicalFunctionInputGate> InputGates => this.Gates.OfType<LogicalFunctions.Gates.LogicalFunctionInputGate>();

        /// <summary>
        /// Gets the slot.
        /// </summary>
        /// <value>The slot.</value>
        [DependsOnProperty("Parent")]
        public Slots.ISlot Slot => this.GetValue<Slots.ISlot>();

        /// <summary>
        /// Gets a value indicating whether this instance can be removed.
        /// </summary>
        /// <value><c>true</c> if this instance can be removed; otherwise, <c>false</c>.</value>
        public bool CanRemove => true;
        #endregion
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalFunction"/> class.
        /// </summary>
        protected LogicalFunction()
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalFunction"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected LogicalFunction(Guid id)
            : base(id)
        {
            this.Initialize();
        }
        #endregion
        #region public methods

        /// <summary>
        /// Recuresevly renews all identifiers for itself and all it's children 
        /// </summary>
        public override void RenewIds()
        {
            // The base id is renewed first, then every gate and connector, so a cloned function
            // shares no identifiers with its source.
            base.RenewIds();
            // Null entries are skipped so a partially built collection can still renew the ids of
            // its populated gates and connectors.
            this.Gates.Where(g => g != null).ForEach(g => g.RenewIds());
            this.Connectors.Where(c => c != null).ForEach(c => c.RenewIds());
        }

        /// <summary>
        /// Gets the validation rules
        /// </summary>
        /// <returns>Validation rule set</returns>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRules = base.GetValidationRules();

            var rules = new List<IValidationRule>
            {
                new PredicateValidationRule<LogicalFunction, IEnumerable<LogicalFunctions.Gates.LogicalFunctionInputGate>>(
                    ValidationResultLevel.Warning,
                    f => f.InputGates,
                    (f, b) => b.All(i => i.BooleanEntity != null ),
                    _ => Packages.Common.LogicalFunction.MissingInput),

                new PredicateValidationRule<LogicalFunction, IEnumerable<LogicalFunctions.Gates.LogicalFunctionInputGate>>(
                    ValidationResultLevel.Warning,
                    f => f.InputGates,
                    (f, b) => b.All(i => i.BooleanEntity == null || f.IsInputSupported(i.BooleanEntity)),
                    _ => Packages.Common.LogicalFunction.UnsupportedInputValidation),

                new PredicateValidationRule<LogicalFunction, IEnumerable<LogicalFunctions.Gates.LogicalFunctionInputGate>>(
                    ValidationResultLevel.Warning,
                    f => f.InputGates,
                    (f, b) => b.All(i => i.BooleanEntity == null || i.BooleanEntity.IsActive),
                    _ => Packages.Common.LogicalFunction.OnlyActiveInputRequiredValidation),

                new GenericRule<LogicalFunction, IEnumerable<LogicalFunctions.Gates.LogicalFunctionGate>>(
                    ValidationResultLevel.Warning,
                    _ => Packages.Common.LogicalFunction.VotingNumberGreaterThanInputCountValidation,
                    f => f.Gates,
                    (_, g) => g.OfType<LogicalFunctions.Gates.LogicalFunctionVoteGate>()
                        .All(gate => (gate.VotingNumber <= gate.InputGates.Count(i => i.BooleanEntity == null || i.BooleanEntity.IsActive) 
                            || gate.VotingNumber <= gate.Inputs.Count()))),

                new GenericRule<LogicalFunction, IEnumerable<LogicalFunctions.Gates.LogicalFunctionGate>>(
                     ValidationResultLevel.Warning,
                    _ => Packages.Common.LogicalFunction.VotingNumberGreaterThan0Validation,
                    f => f.Gates,
                    (_, g) => g.OfType<LogicalFunctions.Gates.LogicalFunctionVoteGate>()
                        .All(gate => gate.VotingNumber > 0)),

                new PredicateValidationRule<LogicalFunction, IEnumerable<LogicalFunctions.Gates.LogicalFunctionInputGate>>(
                    ValidationResultLevel.Warning,
                    f => f.InputGates,
                    (f, b) => b.All(i => i.BooleanEntity == null || (i.BooleanEntity.IsActive && i.OutputConnectors.Any())),
                    _ => Packages.Common.LogicalFunction.AllInputGatesConnectedValidation),
                
                new PredicateValidationRule<LogicalFunction, IEnumerable<LogicalFunctions.Gates.LogicalFunctionGate>>(
                    ValidationResultLevel.Warning,
                    f => f.Gates,
                    (f, b) => b.OfType<LogicalFunctions.Gates.LogicalFunctionOutputGate>().All(o => o.Inputs.Any()),
                    _ => Packages.Common.LogicalFunction.AllOutputGatesConnectedValidation),

                new PredicateValidationRule<LogicalFunction, IEnumerable<LogicalFunctions.Gates.LogicalFunctionGate>>(
                    ValidationResultLevel.Warning,
                    f => f.Gates,
                    (f, b) => (b.OfType<LogicalFunctions.Gates.LogicalFunctionAndGate>().All(a => a.Inputs.Any() && a.OutputConnectors.Any())
                               && b.OfType<LogicalFunctions.Gates.LogicalFunctionOrGate>().All(o => o.Inputs.Any() && o.OutputConnectors.Any())
                               && b.OfType<LogicalFunctions.Gates.LogicalFunctionVoteGate>().All(v => v.Inputs.Any() && v.OutputConnectors.Any())
                               && b.OfType<LogicalFunctions.Gates.LogicalFunctionNotGate>().All(n => n.Inputs.Any() && n.OutputConnectors.Any())),
                    _ => Packages.Common.LogicalFunction.AllGatesConnectedValidation)
            };

            // Rules are combined with the base set, so node-level checks from the base class still
            // apply.
            return new ValidationRuleSet(this.GetType(), rules, baseRules);
        }

        /// <summary>
        /// Occurs when Input gates Boolean Entity Changed.
        /// </summary>
        /// <param name="inputGate">The input gate.</param>
        /// <param name="previousValue">The previous value.</param>
        /// <param name="newValue">The new value.</param>
        public virtual void HandleInputGateBooleanEntityChanged(LogicalFunctions.Gates.LogicalFunctionInputGate inputGate, IBooleanEntity previousValue, IBooleanEntity newValue)
        {
        }

        /// <summary>
        /// Gets the views this node occurs in. 
        /// </summary>
        /// <param name="views">The list of view to add this node's view to</param>
        public override void GetViews(List<ConfigurationView> views)
        {
            // The Hardware view is added only once, keeping the list free of duplicates when
            // several nodes add to it.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        /// <summary>
        /// Gets the expression for this <see cref="LogicalFunction"/>
        /// </summary>
        /// <returns>The expression for this <see cref="LogicalFunction"/></returns>
        public string GetExpression()
        {
            // Only the single output gate and its single incoming connector are read;
            // SingleOrDefault throws when a function holds more than one output gate or that gate
            // has more than one input connector, and yields an empty expression when either is
            // missing.
            var outputGate = this.Gates.OfType<LogicalFunctions.Gates.LogicalFunctionOutputGate>().SingleOrDefault();

            var firstGate = outputGate?.InputConnectors.SingleOrDefault()?.ConnectedFrom;

            return firstGate != null ? GetGateExpression(firstGate) : string.Empty;
        }
        #endregion
        #region protected Methods

        /// <summary>
        /// Get the list of children of the node
        /// </summary>
        /// <param name="children">The list of children to add child nodes to</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        /// <summary>
        /// Evaluates if the view is in the view list.
        /// </summary>
        /// <param name="view">The view to check</param>
        /// <returns><c>true</c> if the view is in the list; Otherwise <c>false</c></returns>
        protected override bool IsInView(ConfigurationView view)
        {
            // A logical function appears only in the Hardware view, consistent with GetViews.
            return view.Equals(ConfigurationView.Hardware);
        }

        /// <summary>
        /// Determines whether [is input supported] [the specified boolean entity].
        /// </summary>
        /// <param name="booleanEntity">The boolean entity.</param>
        /// <returns>bool.</returns>
        public abstract bool IsInputSupported(IBooleanEntity booleanEntity);
        #endregion
        #region private methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Both collections start empty in every constructor, so Gates and Connectors are never
            // null after construction unless replaced through the setters.
            this.Gates = new LantariaObservableCollection<LogicalFunctions.Gates.LogicalFunctionGate>();
            this.Connectors = new LantariaObservableCollection<LogicalFunctionConnector>();
        }

        /// <summary>
        /// Get the expression
        /// </summary>
        /// <param name="gate">The gate.</param>
        /// <returns>The expression</returns>
        private static string GetGateExpression(LogicalFunctions.Gates.LogicalFunctionGate gate)
        {
            // Input gates are the leaves of the recursion: they print their boolean entity and
            // never descend further, so recursion ends at inputs unless a gate cycle exists.
            if (gate is LogicalFunctions.Gates.LogicalFunctionInputGate inputGate)
            {
                return GetBooleanEntityExpression(inputGate.BooleanEntity);
            }

            var builder = new StringBuilder();
            builder.Append(gate.Name);
            builder.Append(@" [");

            // Connectors with no source gate are dropped before joining, so a half-wired gate
            // still prints its wired inputs without an empty slot between separators.
            var inputs = gate
                .InputConnectors
                .Select(c => c.ConnectedFrom)
                .Where(g => g != null)
                .ToArray();

            // Inputs are joined with ", " and no trailing separator; for three inputs the result
            // is "A, B, C".
            for (var index = 0; index < inputs.Length; index++)
            {
                builder.Append(GetGateExpression(inputs[index]));
                if (index < inputs.Length - 1)
                {
                    builder.Append(", ");
                }
            }

            // The closing bracket is followed by a space, so nested gates print as "AND [[x], OR
            // [[y], [z]] ] ".
            builder.Append(@"] ");

            return builder.ToString();
        }

        /// <summary>
        /// Gets the boolean entity expression.
        /// </summary>
        /// <param name="booleanEntity">The boolean entity.</param>
        /// <returns>The expression of the <see cref="IBooleanEntity"/></returns>
        private static string GetBooleanEntityExpression(IBooleanEntity booleanEntity)
        {
            // An input gate without an assigned entity contributes an empty string rather than
            // failing, matching the MissingInput rule which only warns.
            if (booleanEntity == null)
            {
                return string.Empty;
            }

            // Configuration nodes print their full hardware-view hierarchy path, including first
            // and last levels; other entities fall back to their plain name.
            var name = booleanEntity is IConfigurationNode node ? node.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null) : booleanEntity.Name;

            return @"[" + name + "]";
        }
        #endregion
        #region static constructor

        /// <summary>
        /// In the static constructor, it create the PersistanceDefinition
        /// </summary>
        static LogicalFunction()
        {
            // This key identifies the type in persisted data; changing it breaks loading of
            // previously saved functions.
            var definition = @"LF";

            // Gates are declared before connectors, so on loading the gates are expected to be
            // present when connectors referring to them are read.
            IPropertyDefinition<LogicalFunction>[] propertyDefinitions =
            {
                new CollectionDefinition<LogicalFunction, LogicalFunctions.Gates.LogicalFunctionGate>(
                    @"Gates",
                    l => l.Gates,
                    (l, gate) => l.Gates.Add(gate),
                    (l, gate) => l.Gates.Remove(gate),
                    true),

                new CollectionDefinition<LogicalFunction, LogicalFunctionConnector>(
                    @"Connectors",
                    l => l.Connectors,
                    (l, connector) => l.Connectors.Add(connector),
                    (l, connector) => l.Connectors.Remove(connector),
                    true)
            };

            // The base node definition is passed as parent so inherited node properties are
            // persisted alongside gates and connectors.
            PersistanceDefinition = new PersistedElementDefinition<LogicalFunction>(definition, propertyDefinitions, ConfigurationNode.PersistanceDefinition);
        }
        #endregion
    }
}
