/*
 * Holds the settings for a formula input of the machine-state settings type: a target state
 * string, plus the inherited test value narrowed to a boolean. Its persistence definition adds
 * TargetMachineState to the chain ConfigurationNode, then FormulaInputSettings, then this class.
 * The definition builds instances from an id through the Guid constructor. Both IsValid and the
 * validation rules depend on TargetMachineState being filled in, and those rules are layered on
 * top of the empty base set.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings
{
    public class MachineStateFormulaInputSettings : FormulaInputSettings
    {
        /// <summary>
        /// The factory lambda creates instances from a stored id through the Guid constructor.
        /// cultureIndependentProperties is null, so this level marks no property as
        /// culture-independent.
        /// </summary>
        public static readonly PersistedElementDefinition<MachineStateFormulaInputSettings> PersistanceDefinition =
            new PersistedElementDefinition<MachineStateFormulaInputSettings>(
                identifier: nameof(MachineStateFormulaInputSettings),
                propertyDefinitions: new IPropertyDefinition<MachineStateFormulaInputSettings>[]
                {
                    new ObjectDefinition<MachineStateFormulaInputSettings, string>(
                        nameof(TargetMachineState),
                        conf => conf.TargetMachineState,
                        (conf, o) => conf.TargetMachineState = o),
                },
                id => new MachineStateFormulaInputSettings(id),
                persistedBaseElement: FormulaInputSettings.PersistanceDefinition,
                cultureIndependentProperties: null);

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MachineStateFormulaInputSettings;

        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        public override FormulaInputSettingsType InputSettingsType { get { return FormulaInputSettingsTypeRegistry.MachineState; } }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputSettingsTargetMachineState")]
        public string TargetMachineState
        {
            get { return GetValue<string>(nameof(TargetMachineState)); }
            set { SetValue(value, nameof(TargetMachineState)); }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputSettingsTestValue")]
        public new BooleanTestValue TestValue
        {
            get { return GetValue<BooleanTestValue>(nameof(TestValue)); }
            set { SetValue(value, nameof(TestValue)); }
        }

        /// <summary>
        /// False for both null and the empty string. No other property is checked.
        /// </summary>
        public override bool IsValid { get { return !string.IsNullOrEmpty(TargetMachineState); } }

        /// <summary>
        /// Each instance starts with a fresh BooleanTestValue, whether it is created directly or
        /// through the Guid constructor that the persistence factory calls.
        /// </summary>
        public MachineStateFormulaInputSettings()
        {
            TestValue = new BooleanTestValue();
        }

        public MachineStateFormulaInputSettings(Guid id)
            : base(id)
        {
            TestValue = new BooleanTestValue();
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // Starts from the base rules, which are empty for FormulaInputSettings, and carries
            // them as the parent set of the combined result.
            var baseRules = base.GetValidationRules();

            // Both rules report at ActivationError level and target TargetMachineState. The second
            // also carries a predicate that is true only when the state is non-null, so an empty
            // string still satisfies it.
            var rules = new List<IValidationRule>
                {
                    new StringEmptyValidationRule<MachineStateFormulaInputSettings>(
                        ValidationResultLevel.ActivationError,
                        n => n.TargetMachineState),
                    new StatesMatchOneValueRule<MachineStateFormulaInputSettings>(
                        ValidationResultLevel.ActivationError,
                        n => n.TargetMachineState,
                        n => n.TargetMachineState != null)
                };

            return new ValidationRuleSet(this.GetType(), rules, baseRules);
        }
    }
}
