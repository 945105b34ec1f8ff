/*
 * Describes one condition of a condition formula as a configuration node with a severity level, an
 * expression text and an event message, each kept in the node's value store under its property
 * name. A static constructor builds the persistence definition that reads and writes these three
 * values on top of the base node definition. Validation warns when the expression is blank. The
 * node always ends up with the DataStorage view and contributes no children.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula
{
    [LocalizedDisplayName(typeof (DiagnosticRule), "FormulaCondition")]
    public class Condition : ConfigurationNode
    {
        /// <summary>
        /// Built once in the static constructor and returned by ElementDefinition so the
        /// persistence layer can store and rebuild Condition instances.
        /// </summary>
        public static readonly PersistedElementDefinition<Condition> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.ConditionFormulaCondition; }
        }

        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaCondition_Level")]
        public LantariaEventLevel Level
        {
            // The string key passed to GetValue must match the one passed to SetValue, or the
            // getter reads a different slot.
            get { return GetValue<LantariaEventLevel>("Level"); }
            set { SetValue(value, "Level"); }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaCondition_Expression")]
        public string Expression
        {
            get { return GetValue<string>("Expression"); }
            set { SetValue(value, "Expression"); }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaCondition_EventMessage")]
        public string EventMessage
        {
            get { return GetValue<string>("EventMessage"); }
            set { SetValue(value, "EventMessage"); }
        }

        /// <summary>
        /// Null when the node has no parent or its parent is not a ConditionFormula.
        /// </summary>
        public ConditionFormula ConditionFormula { get { return Parent as ConditionFormula; } }


        /// <summary>
        /// Both constructors run Initialize so Expression and EventMessage start as empty strings
        /// rather than null.
        /// </summary>
        public Condition(Guid id) : base(id) { Initialize(); }
        public Condition() { Initialize(); }

        public override ValidationRuleSet GetValidationRules()
        {
            var baseClassSet = base.GetValidationRules();

            // A single warning-level rule whose predicate holds only when Expression has at least
            // one non-whitespace character, so an empty or all-space expression raises a warning.
            var set = new List<IValidationRule>
            {
                 new FormulaValidationRule<Condition>
                    (ValidationResultLevel.Warning,
                     c => c,
                     null,
                     c => !string.IsNullOrWhiteSpace(c.Expression)),
            };

            // Passing the base set alongside this class's own set makes both apply to a Condition.
            return new ValidationRuleSet(GetType(), set, baseClassSet);
        }

        public override void GetViews(List<ConfigurationView> views)
        {
            // The check keeps DataStorage from being added twice when the caller's list already
            // holds it; base views are appended afterwards.
            if (!views.Contains(ConfigurationView.DataStorage))
                views.Add(ConfigurationView.DataStorage);

            base.GetViews(views);
        }

        /// <summary>
        /// A condition is a leaf node.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children) { }

        private void Initialize()
        {
            EventMessage = string.Empty;
            Expression = string.Empty;
        }

        static Condition()
        {
            var persistenceId = HiddenStringDecryption.DecryptString("SjP+uLIL6Xmm6nV0RqPMaQ==");

            // Each entry pairs a persisted key with a getter and setter that go through the public
            // properties, so loading a condition writes through SetValue just as editing does.
            var definitions = new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Condition>[]
            {
                 new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<Condition, LantariaEventLevel>(
                        HiddenStringDecryption.DecryptString("Dq5xdVacgEz7EyPaMuN7VA=="),
                        (c) => c.Level,
                        (c, v) => { c.Level = v; },
                        true),

                 new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<Condition, string>(
                        HiddenStringDecryption.DecryptString("ETEv8fruGIJOTj/2O8NHLg=="),
                        (c) => c.Expression,
                        (c, v) => { c.Expression = v; },
                        true),
                new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<Condition, string>(
                    HiddenStringDecryption.DecryptString("DP4ofLZiHhPmPH1y4/WZMg=="),
                    (c) => c.EventMessage,
                    (c, v) => c.EventMessage = v,
                    true),
            };

            // The factory hands the stored id to the Guid constructor, keeping node identity
            // across save and load; ConfigurationNode's definition supplies the inherited
            // properties.
            PersistanceDefinition = new PersistedElementDefinition<Condition>
                (persistenceId, definitions, (id) => new Condition(id), ConfigurationNode.PersistanceDefinition);
        }
    }
}
