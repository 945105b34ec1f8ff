/*
 * Step-based machine-state logging rule with two persisted properties: a Rate in percent and a
 * GenericLoggingRuleScope. Rules created in code through the parameterless constructor start at 5
 * percent, Measurement scope and auto naming. Rules rebuilt through PersistanceDefinition go
 * through the Guid constructor, so they skip those defaults and take both values from stored data.
 * GetValidationRules keeps the rules inherited from MachineStateRule and adds a saving-error range
 * check of 1 to 100 percent on Rate only; Scope gets no rule here.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule
{
    public class StepBasedMachineStateRule : MachineStateRule
    {
        /// <summary>
        /// Definitions for persistence of <see cref="StepBasedMachineStateRule"/> instances.
        /// </summary>
        public static readonly PersistedElementDefinition<StepBasedMachineStateRule> PersistanceDefinition =
            new PersistedElementDefinition<StepBasedMachineStateRule>("StepBasedMachineStateRule",
                new IPropertyDefinition<StepBasedMachineStateRule>[]
                {
                    new ObjectDefinition<StepBasedMachineStateRule, PhysicalValue>(nameof(Rate),
                        n => n.Rate,
                        (n, v) => n.Rate = v, true), new ObjectDefinition<StepBasedMachineStateRule, GenericLoggingRuleScope>(nameof(Scope),
                        n => n.Scope,
                        (n, v) => n.Scope = v, true)
                }, n => new StepBasedMachineStateRule(n), MachineStateRule.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType =>
            ConfigurationNodeTypeProvider.StepBasedMachineStateRule;

        /// <summary>
        /// <para>
        ///  Gets the element definition of the <see cref="StepBasedMachineStateRule"/> type.
        /// </para>
        /// </summary>
        /// <value>
        ///  A reference to the element definition of this type.
        /// </value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Rate is stored through the node's GetValue and SetValue. The persistence definition's
        /// lambdas reach it through this property, so it must stay settable.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(Localization.Packages.Common.DataManagement.Rate))]
        public PhysicalValue Rate
        {
            get => GetValue<PhysicalValue>();
            set => SetValue(value);
        }

        /// <summary>
        /// Scope is persisted next to Rate but is not validated in GetValidationRules.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(Localization.Packages.Common.DataManagement.Scope))]
        public GenericLoggingRuleScope Scope
        {
            get => GetValue<GenericLoggingRuleScope>();
            set => SetValue(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StepBasedMachineStateRule"/> class.
        /// </summary>
        public StepBasedMachineStateRule()
        {
            // The 5 percent default lies inside the 1 to 100 percent range checked below, so a new
            // rule passes the range check.
            Rate = new PhysicalValue(5, SystemUnitsProvider.Units.Percent, false);
            // Measurement is the scope given only to rules created in code.
            Scope = GenericLoggingRuleScope.Measurement;
            // Auto naming is set only here, not for rules built through the Guid constructor.
            IsAutoNaming = true;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="StepBasedMachineStateRule"/> class.
        /// </summary>
        public StepBasedMachineStateRule(Guid id) : base(id)
        {
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The inherited rules go into the ValidationRuleSet as its third argument, so they
            // stay in force alongside the Rate range.
            var ruleUtcbase = base.GetValidationRules();
            // The selector wzmwly => wzmwly.Rate finds the getter by the string "get_Rate".
            // Renaming Rate without updating this string makes GetMethod return null, and
            // Expression.Property then throws.
            var parameter = Expression.Parameter(typeof(StepBasedMachineStateRule), "wzmwly");
            // Rate must lie between 1 and 100 percent, so a value of 0 percent is reported at
            // SavingError level.
            List<IValidationRule> rules = new List<IValidationRule>
            {
                new RangeValidationRule<StepBasedMachineStateRule, PhysicalValue>(ValidationResultLevel.SavingError,
                  
                    Expression.Lambda<Func<StepBasedMachineStateRule, PhysicalValue>>(Expression.Property(
                            parameter,
                            typeof(StepBasedMachineStateRule).GetMethod("get_Rate", new Type[] { })),
                        parameter)
                    , new PhysicalValue(1, SystemUnitsProvider.Units.Percent, true),
                    new PhysicalValue(100, SystemUnitsProvider.Units.Percent, true), true, true),
            };
            return new ValidationRuleSet(GetType(), rules, ruleUtcbase);
        }

        public override string GetDefaultName()
        {
            // The default name is the localized StepBasedRule text, whatever the Rate or Scope.
            return Localization.Packages.Common.DataManagement.StepBasedRule;
        }
    }
}
