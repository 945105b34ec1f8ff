/*
 * Holds the settings of a rule that picks alarm severity levels and the time before and after an
 * event to record, and makes them persistable, copyable and validatable. The static
 * PersistanceDefinition maps each stored value to a getter and setter pair, and the severity set
 * is stored as a semicolon-separated string through the private SerializedSeverities property.
 * Both constructors run Initialize, so a fresh or loaded rule starts from the same defaults.
 * CopyFrom merges another rule's state into this one, and ValidateNode reports warnings and
 * activation errors for missing severities, missing pre/post logging, durations and the event
 * count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
    /// <summary>
    /// Rule to log alarm events (i.e. severity changes)
    ///
    /// The AlarmEventLoggingRule does not have a MaximumLoggingDuration like most other
    /// DataLoggingRules.
    /// </summary>
    public class AlarmEventLoggingRule : DataLoggingRule
    {
        /// <summary>
        /// Default applied by Initialize; ValidateNode accepts 0 to 15, so 10 passes.
        /// </summary>
        private const int DEFAULT_NUMBER_OF_STORED_EVENTS = 10;

        /// <summary>
        /// Kept non-null: Initialize, both setters and the serialized setter each put an empty set
        /// in place of null.
        /// </summary>
        private HashSet<SeverityLevel> m_severities;

        /// <summary>
        /// Each entry pairs a persisted name with a getter and setter on the rule; the factory
        /// builds an instance with the stored id, and the inherited properties come from
        /// DataLoggingRule.PersistanceDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<AlarmEventLoggingRule> PersistanceDefinition =
            new PersistedElementDefinition<AlarmEventLoggingRule>(
                nameof(AlarmEventLoggingRule),
                new IPropertyDefinition<AlarmEventLoggingRule>[]
                {
                    new ObjectDefinition<AlarmEventLoggingRule, string>(
                        nameof(SerializedSeverities),
                        rule => rule.SerializedSeverities,
                        (rule, s) => rule.SerializedSeverities = s,
                        true),
                    new ObjectDefinition<AlarmEventLoggingRule, int>(
                        nameof(NumberOfStoredEvents),
                        rule => rule.NumberOfStoredEvents,
                        (rule, s) => rule.NumberOfStoredEvents = s,
                        true),
                    new ObjectDefinition<AlarmEventLoggingRule, AlarmEventLoggingRuleDurationMode>(
                        nameof(PreLoggingDurationMode),
                        rule => rule.PreLoggingDurationMode,
                        (rule, s) => rule.PreLoggingDurationMode = s,
                        true),
                    new ObjectDefinition<AlarmEventLoggingRule, AlarmEventLoggingRuleDurationMode>(
                        nameof(PostLoggingDurationMode),
                        rule => rule.PostLoggingDurationMode,
                        (rule, s) => rule.PostLoggingDurationMode = s,
                        true),
                    new ObjectDefinition<AlarmEventLoggingRule, TimeSpan>(
                        nameof(PreLoggingDuration),
                        rule => rule.PreLoggingDuration,
                        (rule, s) => rule.PreLoggingDuration = s,
                        true),
                    new ObjectDefinition<AlarmEventLoggingRule, TimeSpan>(
                        nameof(PostLoggingDuration),
                        rule => rule.PostLoggingDuration,
                        (rule, s) => rule.PostLoggingDuration = s,
                        true),
                    new ObjectDefinition<AlarmEventLoggingRule, LoggingRuleScope>(
                        nameof(LoggingScope),
                        rule => rule.LoggingScope,
                        (rule, s) => rule.LoggingScope = s,
                        true),
                    new ObjectDefinition<AlarmEventLoggingRule, TimeSpan>(
                        nameof(LoggingRate),
                        rule => rule.LoggingRate,
                        (rule, span) => rule.LoggingRate = span,
                        true),
                },
                id => new AlarmEventLoggingRule(id),
                DataLoggingRule.PersistanceDefinition,
                null);

        /// <summary>
        /// Used by the persistence definition above; each severity becomes its byte value, and the
        /// values are joined with ';', so levels with byte values 1 and 3 give "1;3" in HashSet
        /// enumeration order.
        /// </summary>
        private string SerializedSeverities
        {
            get
            {
                return string.Join(";", m_severities.Select(s => ((byte)s).ToString()).ToArray());
            }
            set
            {
                // Replaces the set instead of adding to it, so loaded values never merge with the
                // defaults; a null string leaves an empty set.
                m_severities = new HashSet<SeverityLevel>();
                if (value != null)
                {
                    string[] split = value.Split(';');

                    foreach (string s in split)
                    {
                        byte severityByte;
                        // Tokens that are not a byte are skipped silently, and duplicates collapse
                        // in the set: "2;;x;300;5;2" yields {2, 5}. The cast does not check that
                        // the byte is a defined SeverityLevel.
                        if (byte.TryParse(s, out severityByte))
                        {
                            m_severities.Add((SeverityLevel)severityByte);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the static definition so persistence sees this type's own properties on top of
        /// the base ones.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// list of selected severity levels
        /// (no severity level selected by default)
        /// </summary>
        public HashSet<SeverityLevel> Severities
        {
            get { return m_severities; }
            // A null assignment becomes an empty set; a non-null set is stored as given, so later
            // changes the caller makes to it change the rule.
            set { m_severities = value ?? new HashSet<SeverityLevel>(); }
        }

        /// <summary>
        /// Must lie between 0 and 15 to pass ValidateNode.
        /// </summary>
        public int NumberOfStoredEvents
        {
            get;
            set;
        }

        /// <summary>
        /// The mode of the duration of pre-logging before a trigger event occurrs.
        /// </summary>
        public AlarmEventLoggingRuleDurationMode PreLoggingDurationMode
        {
            get;
            set;
        }

        public AlarmEventLoggingRuleDurationMode PostLoggingDurationMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Pre loggging duration.
        /// </summary>
        public TimeSpan PreLoggingDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Post logging duration.
        /// </summary>
        public TimeSpan PostLoggingDuration
        {
            get;
            set;
        }

        public LoggingRuleScope LoggingScope
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 100 ms through Initialize.
        /// </summary>
        [EntitiesLoggingRateValidation]
        public TimeSpan LoggingRate
        {
            get;
            set;
        }

        public override IEnumerable<ILantariaEventEntity> UsedEventEntities
        {
            get
            {
                // Starts from the base rule's events, deduplicated with
                // EventEntityEqualityComparer so the same event added twice counts once.
                var retVal = new HashSet<ILantariaEventEntity>(base.UsedEventEntities, Singleton<EventEntityEqualityComparer>.Instance);
                // Without a group only the base events are returned.
                if (Group != null)
                {
                    foreach (IDataEntity dataEntity in Group.Entities)
                    {
                        foreach (var alarm in dataEntity.Alarms)
                        {
                            // Alarms with event generation disabled contribute no severity-change
                            // event.
                            if (!alarm.IsEventGenerationDisabled)
                            {
                                retVal.Add(alarm.SeverityLevelChangeEvent);
                            }
                        }
                    }
                }

                return retVal;
            }
        }

        public override IEnumerable<IDataEntity> UsedDataEntities
        {
            get
            {
                // Reports no data entities whatever the group holds; the group's entities are used
                // only through their alarms' events above.
                return Enumerable.Empty<IDataEntity>();
            }
        }
        /// <summary>
        /// Used for new rules; Initialize afterwards sets every default, including the two values
        /// assigned here.
        /// </summary>
        public AlarmEventLoggingRule()
        {
            NumberOfStoredEvents = DEFAULT_NUMBER_OF_STORED_EVENTS;
            m_severities = new HashSet<SeverityLevel>();

            Initialize();
        }

        /// <summary>
        /// Used by the persistence factory with the stored id; Initialize gives defaults for any
        /// value not assigned afterwards.
        /// </summary>
        private AlarmEventLoggingRule(Guid id)
            : base(id)
        {
            Initialize();
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            // Base state is copied first, then this rule's own fields.
            base.CopyFrom(sourceNode, cloneManager);

            // A source of another rule type copies only the base state.
            var otherRule = sourceNode as AlarmEventLoggingRule;
            if (otherRule != null)
            {
                // Levels are added to the existing set, so the result is the union of this rule's
                // and the source's severities, and the two rules never share one set.
                foreach (SeverityLevel level in otherRule.Severities)
                {
                    m_severities.Add(level);
                }

                PreLoggingDurationMode = otherRule.PreLoggingDurationMode;
                PreLoggingDuration = otherRule.PreLoggingDuration;
                PostLoggingDurationMode = otherRule.PostLoggingDurationMode;
                PostLoggingDuration = otherRule.PostLoggingDuration;
                NumberOfStoredEvents = otherRule.NumberOfStoredEvents;
                LoggingScope = otherRule.LoggingScope;
                LoggingRate = otherRule.LoggingRate;
            }
        }

        /// <summary>
        /// Validates the receiver.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Warning when no severity level is selected.
            this.ValidateProperty(r => r.Severities, ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.AlarmEventLoggingRuleNoSeverities, new CountValidator<AlarmEventLoggingRule, SeverityLevel>(ComparisonOperator.Greater, 0), results);

            // Inside this branch one mode is None, so the NotEqual comparison fails only when both
            // modes are None, i.e. no pre or post logging at all.
            if (PostLoggingDurationMode == AlarmEventLoggingRuleDurationMode.None || PreLoggingDurationMode == AlarmEventLoggingRuleDurationMode.None)
            {
                this.ValidateProperty(r => r.PostLoggingDurationMode, ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.AlarmEventLoggingRuleNoPrePostLogging, new ComparisonWithValidator<AlarmEventLoggingRule, AlarmEventLoggingRuleDurationMode>(ComparisonOperator.NotEqual, e => e.PreLoggingDurationMode, nameof(PreLoggingDurationMode)), results);
            }

            // The pre duration is checked only when its mode is Specified, and it has a lower
            // bound of zero but no upper bound.
            if (PreLoggingDurationMode == AlarmEventLoggingRuleDurationMode.Specified)
            {
                this.ValidateProperty(r => r.PreLoggingDuration, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DataLoggingRuleDurationSetTime, new ComparisonValidator<AlarmEventLoggingRule, TimeSpan>(ComparisonOperator.GreaterOrEquals, TimeSpan.Zero), results);
            }

            if (PostLoggingDurationMode == AlarmEventLoggingRuleDurationMode.Specified)
            {
                this.ValidateProperty(r => r.PostLoggingDuration, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DataLoggingRuleMaxDurationSetTime, new ComparisonValidator<AlarmEventLoggingRule, TimeSpan>(ComparisonOperator.GreaterOrEquals, TimeSpan.Zero), results);
                // The post duration is capped at one hour: 90 minutes fails with an activation
                // error, 60 minutes passes.
                this.ValidateProperty(r => r.PostLoggingDuration, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.DataLoggingRuleMaxDurationSetTime, new ComparisonValidator<AlarmEventLoggingRule, TimeSpan>(ComparisonOperator.LessOrEqual, new TimeSpan(1, 0, 0)), results);
            }

            // The count is compared as a decimal against the inclusive range 0 to 15.
            this.ValidateProperty(r => r.NumberOfStoredEvents, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.ValueNotInIntegralRangeMessage, new ComparisonValidator<AlarmEventLoggingRule, decimal>(ComparisonOperator.GreaterOrEquals, 0), results);
            this.ValidateProperty(r => r.NumberOfStoredEvents, ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.ValueNotInIntegralRangeMessage, new ComparisonValidator<AlarmEventLoggingRule, decimal>(ComparisonOperator.LessOrEqual, 15), results);

            // Warning when UsedEventEntities is empty, e.g. no group, or all group alarms have
            // event generation disabled and the base rule has no events.
            this.ValidateProperty(r => r.UsedEventEntities, ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.AlarmEventLoggingRuleNoUsedEventEntities, new CountValidator<AlarmEventLoggingRule, ILantariaEventEntity>(ComparisonOperator.Greater, 0), results);
        }

        /// <summary>
        /// Both modes start at None, so the 10-second durations take effect only once a mode
        /// becomes Specified; ValidateNode then also warns about missing pre/post logging until a
        /// mode changes.
        /// </summary>
        private void Initialize()
        {
            NumberOfStoredEvents = DEFAULT_NUMBER_OF_STORED_EVENTS;
            m_severities = new HashSet<SeverityLevel>();
            PreLoggingDurationMode = AlarmEventLoggingRuleDurationMode.None;
            PostLoggingDurationMode = AlarmEventLoggingRuleDurationMode.None;
            LoggingScope = LoggingRuleScope.ProcessingBlock;
            PreLoggingDuration = TimeSpan.FromSeconds(10);
            PostLoggingDuration = TimeSpan.FromSeconds(10);
            LoggingRate = TimeSpan.FromMilliseconds(100);
        }
    }
}
