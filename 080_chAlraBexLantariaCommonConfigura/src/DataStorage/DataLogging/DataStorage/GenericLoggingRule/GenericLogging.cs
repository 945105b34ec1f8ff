/*
 * Groups three machine-state logging rules (time based, speed based and step based) under one
 * configuration node that persists, validates and shows them as its children. New nodes create all
 * three rules in the parameterless constructor. Loaded nodes get them through the persistence
 * setters. GetLoggingRules returns the rules in a fixed order, GetActiveLoggingRules filters them
 * by IsActive, and the validation rule uses that filtered list to warn when none is active. The
 * node also opts into the DataStorage view on top of the base view logic.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using PD = ch.AlraBex.Lantaria.Persistance.Definitions;
using OD = ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule
{
    public class GenericLogging : ConfigurationNode
    {
        /// <summary>
        /// Each rule is persisted as a nested object under its own element name. The same names
        /// serve as the GetValue and SetValue keys in the properties below.
        /// </summary>
        public static readonly PersistedElementDefinition<GenericLogging> PersistanceDefinition =
            new PersistedElementDefinition<GenericLogging>(
                "GenericLogging",
                new OD.IPropertyDefinition<GenericLogging>[]
                {
                    new PD.ObjectDefinition<GenericLogging, TimeBasedMachineStateRule>(
                        "TimeBasedRule",
                        n => n.TimeBasedRule,
                        (n, v) => n.TimeBasedRule = v, 
                        true),
                    new PD.ObjectDefinition<GenericLogging, SpeedBasedMachineStateRule>(
                        "SpeedBasedRule",
                        n => n.SpeedBasedRule,
                        (n, v) => n.SpeedBasedRule = v,
                        true),
                    new PD.ObjectDefinition<GenericLogging, StepBasedMachineStateRule>(
                        "StepBasedRule",
                        n => n.StepBasedRule,
                        (n, v) => n.StepBasedRule = v,
                        true)
                },
                id => new GenericLogging(id),
                ConfigurationNode.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.GenericLogging;

        public override PD.IElementDefinition ElementDefinition => PersistanceDefinition;

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "TimeBasedLoggingRule")]
        public TimeBasedMachineStateRule TimeBasedRule
        {
            get => GetValue<TimeBasedMachineStateRule>("TimeBasedRule");
            set => SetValue(value, "TimeBasedRule");
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "SpeedBasedRule")]
        public SpeedBasedMachineStateRule SpeedBasedRule
        {
            get => GetValue<SpeedBasedMachineStateRule>("SpeedBasedRule");
            set => SetValue(value, "SpeedBasedRule");
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "StepBasedRule")]
        public StepBasedMachineStateRule StepBasedRule
        {
            get => GetValue<StepBasedMachineStateRule>("StepBasedRule");
            set => SetValue(value, "StepBasedRule");
        }

        public GenericLogging(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Creates one instance of each rule so that GetLoggingRules and GetChildren have all three
        /// objects to work with on a new node.
        /// </summary>
        public GenericLogging()
        {
            TimeBasedRule = new TimeBasedMachineStateRule();
            SpeedBasedRule = new SpeedBasedMachineStateRule();
            StepBasedRule = new StepBasedMachineStateRule();
            IsAutoNaming = true;
        }

        /// <summary>
        /// Returns a new array on each call, in the order time, speed, step. Callers get the
        /// current property values, not a cached set.
        /// </summary>
        public IEnumerable<MachineStateRule> GetLoggingRules()
        {
            return new MachineStateRule[]
            {
                TimeBasedRule,
                SpeedBasedRule,
                StepBasedRule
            };
        }

        public IEnumerable<MachineStateRule> GetActiveLoggingRules()
        {
            // ToList makes the filter run once, so the result is a snapshot of which rules were
            // active at call time. For example, if only the speed rule is active, the result holds
            // one element.
            return GetLoggingRules().Where(l => l.IsActive).ToList();
        }

        public override string GetDefaultName()
        {
            return Localization.Packages.Common.DataManagement.GenericLogging;
        }

        /// <summary>
        /// Adds the rules in the same order as GetLoggingRules, which makes the three rules child
        /// nodes of this one.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.Add(TimeBasedRule);
            children.Add(SpeedBasedRule);
            children.Add(StepBasedRule);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are kept and passed into the returned set, so this node's warning is
            // added to them and does not replace them.
            var baseRules = base.GetValidationRules();
            
            var rules = new IValidationRule[]
            {
                new EnumerableCountValidationRule<GenericLogging, IEnumerable<MachineStateRule>>(
                        ValidationResultLevel.Warning,
                        o => o.GetActiveLoggingRules(),
                        EnumerableCountValidationType.MinimumCount,
                        1,
                        o => Localization.Packages.Common.DataManagement.AtLeastOneLoggingRateShouldBeSpecified)
            };

            return new ValidationRuleSet(GetType(), rules, baseRules);
        }
        
        protected override bool IsInView(ConfigurationView view)
        {
            // Keeps every view the base class accepts and also shows the node in the DataStorage
            // view.
            return base.IsInView(view) || 
                   view.Equals(ConfigurationView.DataStorage);
        }
    }
}
