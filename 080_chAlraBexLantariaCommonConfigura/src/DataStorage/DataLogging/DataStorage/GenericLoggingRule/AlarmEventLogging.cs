/*
 * Holds the settings for logging around alarm events: a time span before and after an event and a
 * list of alarm state rules. The static persistence definition maps these three members to fixed
 * identifiers so the persistence layer can read and write them. The parameterless constructor
 * builds a new node with default rules and durations. The Guid constructor creates only an empty
 * rule list, which the persistence layer then fills through the collection definition. Validation
 * limits both durations, and the alarm rules are reported as the node's children.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DataManagementTexts = ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule
{
    public class AlarmEventLogging : ConfigurationNode
    {
        #region Public Fields
        /// <summary>
        /// Each member is keyed by its own identifier string, and the collection entry adds or
        /// removes rules one at a time through AlarmRules. On load the factory calls the Guid
        /// constructor, so the default rules from the parameterless constructor are not added to
        /// persisted data. Members inherited from ConfigurationNode are handled by the chained base
        /// definition.
        /// </summary>
        public static readonly PersistedElementDefinition<AlarmEventLogging> PersistanceDefinition =
            new PersistedElementDefinition<AlarmEventLogging>("1632948E-15C9-4d2c-8564-1C55EDFB3660",
                    new ObjectDefinition<AlarmEventLogging, PhysicalValue>("8D7F7E6D-373F-41CA-97C4-DF3751D1EB48",
                        n => n.PreLoggingDuration,
                        (n, v) => n.PreLoggingDuration = v,
                        true),
                    new ObjectDefinition<AlarmEventLogging, PhysicalValue>("D8366BD1-40A6-4127-B103-0FAC38474F60",
                        n => n.PostLoggingDuration,
                        (n, v) => n.PostLoggingDuration = v,
                        true),
                    new CollectionDefinition<AlarmEventLogging, AlarmStateRule>("638F02A8-FF69-4294-AB25-6C239F288AC2",
                        n => n.AlarmRules,
                        (n, v) => n.AlarmRules.Add(v),
                        (n, v) => n.AlarmRules.Remove(v), true),
                    
                    id => new AlarmEventLogging(id),
                                                                        PersistanceDefinition: ConfigurationNode.PersistanceDefinition);
        #endregion Public Fields

        #region Public Properties

        protected override ConfigurationNodeType NodeType { get { return ConfigurationNodeTypeProvider.AlarmEventLogging; } }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        [LocalizedDisplayName(typeof(DataManagementTexts), nameof(DataManagementTexts.PreLoggingDuration))]
        public PhysicalValue PreLoggingDuration
        {
            get { return GetValue<PhysicalValue>(); }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(DataManagementTexts), nameof(DataManagementTexts.PostLoggingDuration))]
        public PhysicalValue PostLoggingDuration
        {
            get { return GetValue<PhysicalValue>(); }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(DataManagementTexts), nameof(DataManagementTexts.AlarmRules))]
        public LantariaObservableCollection<AlarmStateRule> AlarmRules
        {
            get { return GetValue<LantariaObservableCollection<AlarmStateRule>>(); }
            set { SetValue(value); }
        }

        #endregion Public Properties

        #region Constructors 
        /// <summary>
        /// Initialize runs first so AlarmRules holds a collection before the Add calls. New nodes
        /// start with four rules: severities 4 and 3 enabled, severities 2 and 0 disabled, and five
        /// minutes before and after the event.
        /// </summary>
        public AlarmEventLogging()
        {
            Initialize();
            AlarmRules.Add(new AlarmStateRule() { AlarmEventLevel = SeverityLevel.Severity4 });
            AlarmRules.Add(new AlarmStateRule() { AlarmEventLevel = SeverityLevel.Severity3 });
            AlarmRules.Add(new AlarmStateRule() { AlarmEventLevel = SeverityLevel.Severity2, IsDisabled = true });
            AlarmRules.Add(new AlarmStateRule() { AlarmEventLevel = SeverityLevel.Severity0, IsDisabled = true });
            PreLoggingDuration = new PhysicalValue(5, SystemUnitsProvider.Units.Minute);
            PostLoggingDuration = new PhysicalValue(5, SystemUnitsProvider.Units.Minute);
            IsAutoNaming = true;
        }

        /// <summary>
        /// No defaults are seeded here, because the rules and durations are expected to come from
        /// stored data.
        /// </summary>
        public AlarmEventLogging(Guid id)
            : base(id)
        {
            Initialize();
        }
        #endregion Constructors 

        #region Public Methods

        /// <summary>
        /// Both durations must lie between 0 ms and 99 min; a value outside that range, such as 100
        /// min, is reported at ActivationError level.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var rules = new List<IValidationRule>
            {
                new RangeValidationRule<AlarmEventLogging, PhysicalValue>(Validation.ValidationResultLevel.ActivationError,
                     owner => owner.PreLoggingDuration, new PhysicalValue(0, SystemUnitsProvider.Units.Millisecond, true), new PhysicalValue(99, SystemUnitsProvider.Units.Minute, true)),
                new RangeValidationRule<AlarmEventLogging, PhysicalValue>(Validation.ValidationResultLevel.ActivationError,
                     owner => owner.PostLoggingDuration, new PhysicalValue(0, SystemUnitsProvider.Units.Millisecond, true), new PhysicalValue(99, SystemUnitsProvider.Units.Minute, true))
            };
            return new ValidationRuleSet(GetType(), rules);
        }
        public override string GetDefaultName()
        {
            return DataManagementTexts.AlarmEventLogging;
        }

        /// <summary>
        /// Each alarm rule is added as a child node, so any walk over the configuration tree also
        /// reaches the rules.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            children.AddRange(AlarmRules);
        }

        #endregion Public Methods

        #region Private Methods

        private void Initialize()
        {
            AlarmRules = new LantariaObservableCollection<AlarmStateRule>();
        }

        #endregion Private Methods
    }
}
