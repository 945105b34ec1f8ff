/*
 * Time-based machine-state logging rule whose single persisted Rate is a time interval. Rules
 * created in code through the parameterless constructor start at 5 minutes with auto naming on.
 * Rules rebuilt through PersistanceDefinition use the Guid constructor and take the rate from
 * stored data. GetValidationRules keeps MachineStateRule's rules and adds a saving-error range
 * check on Rate, with bounds given in different units. GetViews places the rule in the DataStorage
 * view before the views added by the base class.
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
    [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(Localization.Packages.Common.DataManagement.TimeBasedLoggingRule))]
    public class TimeBasedMachineStateRule : MachineStateRule
    {
        /// <summary>
        /// Definitions for persistence of <see cref="TimeBasedMachineStateRule"/> instances.
        /// </summary>
        public static readonly PersistedElementDefinition<TimeBasedMachineStateRule> PersistanceDefinition =
            new PersistedElementDefinition<TimeBasedMachineStateRule>("TimeBasedMachineStateRule",
                new IPropertyDefinition<TimeBasedMachineStateRule>[]
                {new ObjectDefinition<TimeBasedMachineStateRule, PhysicalValue>(nameof(Rate),
                    n => n.Rate,
                    (n, v) => n.Rate = v, true),}, n => new TimeBasedMachineStateRule(n),
                MachineStateRule.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType =>
            ConfigurationNodeTypeProvider.TimeBasedMachineStateRule;

        /// <summary>
        /// <para>
        ///  Gets the element definition of the <see cref="TimeBasedMachineStateRule"/> type.
        /// </para>
        /// </summary>
        /// <value>
        ///  A reference to the element definition of this type.
        /// </value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Rate is shown under the LoggingRate label, not the Rate label used by the speed and step
        /// rules.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), nameof(Localization.Packages.Common.DataManagement.LoggingRate))]
        public PhysicalValue Rate
        {
            get => GetValue<PhysicalValue>();
            set => SetValue(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeBasedMachineStateRule"/> class.
        /// </summary>
        public TimeBasedMachineStateRule()
        {
            // Five minutes is 300,000 ms, well above the 100 ms lower bound and far below 99 days,
            // so a new rule passes the range check.
            Rate = new PhysicalValue(5, SystemUnitsProvider.Units.Minute, false);
            // Auto naming is set only for rules created here.
            IsAutoNaming = true;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeBasedMachineStateRule"/> class.
        /// </summary>
        public TimeBasedMachineStateRule(Guid id) : base(id)
        {
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The inherited rules are chained into the ValidationRuleSet as its third argument.
            var ruleUtcbase = base.GetValidationRules();
            // The Rate getter is found by the string "get_Rate". If Rate is renamed, GetMethod
            // returns null and Expression.Property throws when the rules are built.
            var parameter = Expression.Parameter(typeof(TimeBasedMachineStateRule), "ocorpc");
            // The lower bound is given in milliseconds and the upper bound in days, 100 ms and 99
            // days, which is 8,553,600 seconds.
            List<IValidationRule> rules = new List<IValidationRule>
            {
                new RangeValidationRule<TimeBasedMachineStateRule, PhysicalValue>(ValidationResultLevel.SavingError,

                    Expression.Lambda<Func<TimeBasedMachineStateRule, PhysicalValue>>(Expression.Property(
                            parameter,
                            typeof(TimeBasedMachineStateRule).GetMethod("get_Rate", new Type[] { })),
                        parameter), new PhysicalValue(100,
                        SystemUnitsProvider.Units.Millisecond, true),
                    new PhysicalValue(99, SystemUnitsProvider.Units.Day, true), true, true),
            };
            return new ValidationRuleSet(GetType(), rules, ruleUtcbase);
        }

        public override string GetDefaultName()
        {
            // The default name reuses the same localized TimeBasedLoggingRule text as the class
            // display name.
            return Localization.Packages.Common.DataManagement.TimeBasedLoggingRule;
        }

        /// <summary>
        /// The caller's list is added to in place, not replaced.
        /// </summary>
        public override void GetViews(List<ConfigurationView> views)
        {
            // The Contains check keeps DataStorage from being added twice when the list already
            // holds it.
            if (!views.Contains(ConfigurationView.DataStorage))
            {
                views.Add(ConfigurationView.DataStorage);
            }

            // The base class runs after DataStorage is added, so its views come after DataStorage
            // in the list.
            base.GetViews(views);
        }
    }
}
