/*
 * Speed-based machine-state logging rule that keeps one persisted Rate in revolutions per minute.
 * Rules created in code through the parameterless constructor start at 10 rpm with auto naming on.
 * Rules rebuilt through PersistanceDefinition go through the Guid constructor, so they get neither
 * default and rely on stored data. GetValidationRules keeps the rules inherited from
 * MachineStateRule and adds a saving-error range check of 1 to 99 rpm on Rate.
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
    public class SpeedBasedMachineStateRule : MachineStateRule
    {
        /// <summary>
        /// Definitions for persistence of <see cref="SpeedBasedMachineStateRule"/> instances.
        /// </summary>
        public static readonly PersistedElementDefinition<SpeedBasedMachineStateRule> PersistanceDefinition =
            new PersistedElementDefinition<SpeedBasedMachineStateRule>("SpeedBasedMachineStateRule",
                new IPropertyDefinition<SpeedBasedMachineStateRule>[]
                {new ObjectDefinition<SpeedBasedMachineStateRule, PhysicalValue>(nameof(Rate),
                    n => n.Rate,
                    (n, v) => n.Rate = v, true),}, n => new SpeedBasedMachineStateRule(n),
                MachineStateRule.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType =>
            ConfigurationNodeTypeProvider.SpeedBasedMachineStateRule;

        /// <summary>
        /// <para>
        ///  Gets the element definition of the <see cref="SpeedBasedMachineStateRule"/> type.
        /// </para>
        /// </summary>
        /// <value>
        ///  A reference to the element definition of this type.
        /// </value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Rate has no backing field: both accessors go through the node's GetValue and SetValue,
        /// which is also what the persistence definition's getter and setter lambdas reach.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(Localization.Packages.Common.DataManagement.Rate))]
        public PhysicalValue Rate
        {
            get => GetValue<PhysicalValue>();
            set => SetValue(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpeedBasedMachineStateRule"/> class.
        /// </summary>
        public SpeedBasedMachineStateRule()
        {
            // The 10 rpm default lies inside the 1 to 99 rpm range checked in GetValidationRules,
            // so a freshly created rule passes that check.
            Rate = new PhysicalValue(10, SystemUnitsProvider.Units.RevolutionPerMinute, false);
            // Auto naming is switched on only for rules created here, not for the Guid constructor
            // used by the persistence factory.
            IsAutoNaming = true;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SpeedBasedMachineStateRule"/> class.
        /// </summary>
        public SpeedBasedMachineStateRule(Guid id) : base(id)
        {
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The inherited rules are fetched first and passed as the third argument of the
            // ValidationRuleSet, so MachineStateRule's checks still apply next to the range check.
            var ruleUtcbase = base.GetValidationRules();
            // The selector ocorpc => ocorpc.Rate is built by looking up the getter by the string
            // "get_Rate". If Rate is renamed, this string must change too, or GetMethod returns
            // null and Expression.Property throws whenever the rules are requested.
            var parameter = Expression.Parameter(typeof(SpeedBasedMachineStateRule), "ocorpc");
            // Rate must lie between 1 and 99 rpm, so a value of 120 rpm is reported at SavingError
            // level.
            List<IValidationRule> rules = new List<IValidationRule>
            {
                new RangeValidationRule<SpeedBasedMachineStateRule, PhysicalValue>(ValidationResultLevel.SavingError,

                    Expression.Lambda<Func<SpeedBasedMachineStateRule, PhysicalValue>>(Expression.Property(
                            parameter,
                            typeof(SpeedBasedMachineStateRule).GetMethod("get_Rate", new Type[] { })),
                        parameter), new PhysicalValue(1,
                        SystemUnitsProvider.Units.RevolutionPerMinute, true),
                    new PhysicalValue(99, SystemUnitsProvider.Units.RevolutionPerMinute, true), true, true),
            };
            return new ValidationRuleSet(GetType(), rules, ruleUtcbase);
        }

        public override string GetDefaultName()
        {
            // The default name is the localized SpeedBasedRule text and does not depend on the
            // current Rate.
            return Localization.Packages.Common.DataManagement.SpeedBasedRule;
        }
    }
}
