/*
 * Describes a leaf configuration node that sets how data is logged when an alarm of a given
 * severity is active: a severity level, a logging rate and a scope. The static persistence
 * definition maps each of the three properties to a named persisted element. It rebuilds stored
 * nodes through the Guid constructor, while the parameterless constructor fills in defaults for
 * new nodes. Validation warns when the logging rate falls outside a fixed band.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using PD = ch.AlraBex.Lantaria.Persistance.Definitions;
using OD = ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule
{
    public class AlarmStateRule : ConfigurationNode
    {
        /// <summary>
        /// The persisted element names match the keys passed to GetValue and SetValue in the
        /// properties. A load therefore reads and writes the same stored values the UI sees.
        /// Chaining to ConfigurationNode.PersistanceDefinition adds the base node's persisted
        /// properties to these three.
        /// </summary>
        public static readonly PersistedElementDefinition<AlarmStateRule> PersistanceDefinition =
            new PersistedElementDefinition<AlarmStateRule>(
                "AlarmStateRule",
                new OD.IPropertyDefinition<AlarmStateRule>[]
                {
                    new PD.ObjectDefinition<AlarmStateRule, SeverityLevel>(
                        "AlarmEventLevel",
                        n => n.AlarmEventLevel,
                        (n, v) => n.AlarmEventLevel = v, 
                        true),
                    new PD.ObjectDefinition<AlarmStateRule, PhysicalValue>(
                        "LoggingRate",
                        n => n.LoggingRate,
                        (n, v) => n.LoggingRate = v, 
                        true),
                    new PD.ObjectDefinition<AlarmStateRule, GenericLoggingRuleScope>(
                        "LoggingScope",
                        n => n.LoggingScope,
                        (n, v) => n.LoggingScope = v, 
                        true)
                }, 
                id => new AlarmStateRule(id), 
                ConfigurationNode.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.AlarmStateRule;

        public override PD.IElementDefinition ElementDefinition => PersistanceDefinition;

        [LocalizedDisplayName(typeof(Localization.Packages.Common.Alarms), "AlarmLevel")]
        public SeverityLevel AlarmEventLevel
        {
            get => GetValue<SeverityLevel>("AlarmEventLevel");
            set => SetValue(value, "AlarmEventLevel");
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "LoggingRate")]
        public PhysicalValue LoggingRate
        {
            get => GetValue<PhysicalValue>("LoggingRate");
            set => SetValue(value, "LoggingRate");
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "Scope")]
        public GenericLoggingRuleScope LoggingScope
        {
            get => GetValue<GenericLoggingRuleScope>("LoggingScope");
            set => SetValue(value, "LoggingScope");
        }

        /// <summary>
        /// Used for newly created rules. The default rate of 1 second lies inside the 100 ms to 99
        /// s band checked in GetValidationRules, so a fresh rule passes validation. AlarmEventLevel
        /// is left unset here.
        /// </summary>
        public AlarmStateRule()
        {
            LoggingRate = new PhysicalValue(1, SystemUnitsProvider.Units.Second, false);
            LoggingScope = GenericLoggingRuleScope.Channel;
            IsAutoNaming = true;
        }

        /// <summary>
        /// Used by the persistence factory, so it sets no defaults. The stored values come in
        /// through the property definitions' setters instead.
        /// </summary>
        public AlarmStateRule(Guid id) : base(id)
        {
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // Reports a Warning, not an error, when LoggingRate is outside the band from 100 ms to
            // 99 s. For example, a rate of 50 ms is flagged and a rate of 1 s is not.
            var rules = new List<IValidationRule>
            {
                new RangeValidationRule<AlarmStateRule, PhysicalValue>(
                    ValidationResultLevel.Warning,
                    r => r.LoggingRate,
                    new PhysicalValue(100, SystemUnitsProvider.Units.Millisecond, true),
                    new PhysicalValue(99, SystemUnitsProvider.Units.Second, true),
                    true, 
                    true)
            };

            // No base rules are passed in here, unlike GenericLogging.GetValidationRules, so only
            // the range rule applies to this node.
            return new ValidationRuleSet(GetType(), rules);
        }

        public override string GetDefaultName()
        {
            return Localization.Packages.Common.DataManagement.AlarmStateRule;
        }

        /// <summary>
        /// Adds nothing, so this node is a leaf in the configuration tree.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }
    }
}
