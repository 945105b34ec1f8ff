/*
 * Describes a conditional logging rule that records at a fixed time interval, with optional pre-
 * and post-logging spans, and describes how its five own values are persisted. The static
 * constructor builds PersistanceDefinition once. It chains that definition to the
 * ConditionalLoggingRule definition and uses the private Guid constructor as its factory, and
 * ElementDefinition returns it. Both constructors run Initialize, so every new rule starts with a
 * one-minute LoggingRate. Refinement divides that rate, validation checks it, and CopyFrom carries
 * it together with the pre- and post-logging settings.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
    public class ConditionalTimeBasedLoggingRule : ConditionalLoggingRule, IRefinableLoggingRule
    {
        #region Public Fields

        /// <summary>
        /// Built once in the static constructor, shared by every instance and returned by
        /// ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<ConditionalTimeBasedLoggingRule> PersistanceDefinition;

        #endregion Public Fields

        #region Protected Properties

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return ConfigurationNodeTypeProvider.ConditionalTimeBasedLoggingRule;
            }
        }

        #endregion Protected Properties

        #region Public Properties

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

		/// <summary>
		/// Defaults to one minute through Initialize; the attribute and both checks in ValidateNode
		/// act on this value.
		/// </summary>
		[EntitiesLoggingRateValidation]
        public TimeSpan LoggingRate { get; set; }

        public bool PreLoggingEnabled { get; set; }

        public TimeSpan PreLogging { get; set; }

        public bool PostLoggingEnabled { get; set; }

        public TimeSpan PostLogging { get; set; }

        #endregion Public Properties

        #region Constructors

        public ConditionalTimeBasedLoggingRule()
        {
            this.Initialize();
        }

        private ConditionalTimeBasedLoggingRule(Guid id) : base(id)
        {
            this.Initialize();
        }



        #endregion Constructors

        #region Implementation of IRefinableLoggingRule

        /// <summary>
        /// Divides LoggingRate evenly by the factor: a one-minute rate with factor 4 gives 60000 /
        /// 4 = 15000 ms, a 15-second TimeSpan. A factor of zero or less returns null instead, since
        /// dividing by zero yields infinity, which TimeSpan.FromMilliseconds rejects.
        /// </summary>
        object IRefinableLoggingRule.GetRefinedValue(int refinementFactor)
        {
            if (refinementFactor > 0)
            {
                return TimeSpan.FromMilliseconds(LoggingRate.TotalMilliseconds / refinementFactor);
            }

            return null;
        }

        /// <summary>
        /// Tells callers that GetRefinedValue returns a TimeSpan boxed as object, or null.
        /// </summary>
        Type IRefinableLoggingRule.RefinedValueType
        {
            get { return typeof(TimeSpan); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Runs the base copy first so the inherited condition settings come across, then copies
        /// the five own values; all are value types, so plain assignment is enough. A source of
        /// another type fails the as cast, and only the base part is copied.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            ConditionalTimeBasedLoggingRule node = sourceNode as ConditionalTimeBasedLoggingRule;
            if (node != null)
            {
                this.LoggingRate = node.LoggingRate;
                this.PreLoggingEnabled = node.PreLoggingEnabled;
                this.PreLogging = node.PreLogging;
                this.PostLoggingEnabled = node.PostLoggingEnabled;
                this.PostLogging = node.PostLogging;
            }
        }


		#endregion


		/// <inheritdoc />
		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);

			//logging rate has to be a multiple of the basic update rate
			this.ValidateProperty(p => p.LoggingRate, ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.LoggingRateNotMultipleOfUpdateRate, DefaultValidationElementProvider.GroupRule,
				 new LoggingRateValidator<ConditionalTimeBasedLoggingRule>(), results);

			// The timeout comparison runs only when a condition is enabled and set and the timeout
			// is enabled; otherwise only the rate-multiple check applies. Both checks add
			// warnings, not errors, to the same results collection.
			if (ConditionEnabled && Condition != null && TimeoutEnabled)
			{
				//if timeout is smaller than logging rate -> warning
				this.ValidateProperty(c => c.LoggingRate, ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.TimeoutLessThanLoggingRate, DefaultValidationElementProvider.GroupRule,
					new ComparisonValidator<ConditionalTimeBasedLoggingRule, TimeSpan>(ComparisonOperator.LessOrEqual, Timeout), results);
			}
		}

		#region Private Methods

		/// <summary>
		/// Shared by both constructors, so a rule made in code and one made by the persistence
		/// factory get the same default rate; the pre- and post-logging flags and spans keep their
		/// type defaults, false and zero.
		/// </summary>
		private void Initialize()
        {
            LoggingRate = TimeSpan.FromMinutes(1);
        }

        #endregion Private Methods

        #region Static

        static ConditionalTimeBasedLoggingRule()
        {
            var definitions = new IPropertyDefinition<ConditionalTimeBasedLoggingRule>[]
            {
                new ObjectDefinition<ConditionalTimeBasedLoggingRule, TimeSpan>("LoggingRate", rule => rule.LoggingRate, (rule, span) => rule.LoggingRate = span, true),
                new ObjectDefinition<ConditionalTimeBasedLoggingRule, bool>("PreLoggingEnabled", rule => rule.PreLoggingEnabled, (rule, loggingEnabled) => rule.PreLoggingEnabled = loggingEnabled, true),
                new ObjectDefinition<ConditionalTimeBasedLoggingRule, TimeSpan>("PreLogging", rule => rule.PreLogging, (rule, preLogging) => rule.PreLogging = preLogging, true),
                new ObjectDefinition<ConditionalTimeBasedLoggingRule, bool>("PostLoggingEnabled", rule => rule.PostLoggingEnabled, (rule, loggingEnabled) => rule.PostLoggingEnabled = loggingEnabled, true),
                new ObjectDefinition<ConditionalTimeBasedLoggingRule, TimeSpan>("PostLogging", rule => rule.PostLogging, (rule, postLogging) => rule.PostLogging = postLogging,true)
            };

            // Combines the type name, the five property definitions above, the Guid factory and
            // the parent ConditionalLoggingRule definition, so the inherited settings are
            // persisted along with the values declared here.
            PersistanceDefinition = new PersistedElementDefinition<ConditionalTimeBasedLoggingRule>("ConditionalTimeBasedLoggingRule", definitions, id => new ConditionalTimeBasedLoggingRule(id), ConditionalLoggingRule.PersistanceDefinition);
        }

        #endregion Static
    }
}
