/*
 * Defines the abstract base for settings nodes that describe one formula input. It holds a shared
 * TestValue and persists it under the key "TestValue" on top of the generic configuration-node
 * definition. It places each such node in the DataStorage view and gives it no children. Derived
 * classes chain their own persistence definitions to this one, report their settings type and
 * validity, and extend the empty rule set returned here with their own rules.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings
{
    [LocalizedDisplayName(typeof(DiagnosticRule), nameof(FormulaInputSettings))]
    public abstract class FormulaInputSettings : ConfigurationNode
    {
        /// <summary>
        /// Marks TestValue and the property-order key as culture-independent. No factory argument
        /// is passed here, unlike the derived definitions, which each build their concrete type
        /// from an id.
        /// </summary>
        public static readonly PersistedElementDefinition<FormulaInputSettings> PersistanceDefinition =
            new PersistedElementDefinition<FormulaInputSettings>(
                identifier: nameof(FormulaInputSettings),
                propertyDefinitions: new IPropertyDefinition<FormulaInputSettings>[]
                {
                    new ObjectDefinition<FormulaInputSettings, ITestValue>(
                        persistanceKey: nameof(TestValue),
                        getValue: n => n.TestValue,
                        setValue: (n, v) => n.TestValue = v),
                },
                persistedBaseElement: ConfigurationNode.PersistanceDefinition,
                cultureIndependentProperties: new[]
                {
                    nameof(TestValue),
                    ConfigurationNodeTypeProvider.PropertyOrderKey
                });

        public abstract FormulaInputSettingsType InputSettingsType { get; }

        public abstract bool IsValid { get; }

        protected override ConfigurationNodeType NodeType { get { return ConfigurationNodeTypeProvider.FormulaInputSettings; } }

        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        /// <summary>
        /// Read from the value store under the key "Parent"; nothing in this class writes it.
        /// </summary>
        public FormulaInput Parent { get { return GetValue<FormulaInput>(nameof(Parent)); } }

        /// <summary>
        /// Derived classes hide this property with a BooleanTestValue-typed one stored under the
        /// same "TestValue" key, so both read and write one value.
        /// </summary>
        public ITestValue TestValue
        {
            get { return GetValue<ITestValue>(nameof(TestValue)); }
            set { SetValue(value, nameof(TestValue)); }
        }

        #region Constructors

        protected FormulaInputSettings() : base()
        {
        }

        protected FormulaInputSettings(Guid id) : base(id)
        {
        }

        #endregion Constructors

        public override void GetViews(List<ConfigurationView> views)
        {
            base.GetViews(views);

            // add ConfigurationView.DataStorage
            views.Add(ConfigurationView.DataStorage);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // no child in current release.
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // Accepts DataStorage whatever the base answer is, which matches the view that
            // GetViews appends.
            return base.IsInView(view) || view.Equals(ConfigurationView.DataStorage);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // Returns a rule set with no rules, tagged with the runtime type, and derived classes
            // pass it on as their base rules.
            return new ValidationRuleSet(this.GetType(), new IValidationRule[0]);
        }
    }
}
