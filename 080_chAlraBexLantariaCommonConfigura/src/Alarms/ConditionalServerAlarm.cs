/*
 * Defines an abstract server alarm whose activation can be gated by an optional condition. The
 * enabled flag and the condition object are persisted through an element definition chained onto
 * the base alarm's definition. Subclasses supply the two events raised when the condition
 * activates or deactivates the acceptance region. Validation runs the base alarm checks first.
 * Only when the condition is enabled does it then check, in order, that the condition exists, that
 * it is well configured and that it references no deactivated elements.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
	/// <summary>
	/// Server alarm that can be gated by an LantariaCondition; derived types supply the events raised
	/// when the acceptance region is activated or deactivated by the condition.
	/// </summary>
	public abstract class ConditionalServerAlarm : ServerAlarm
	{
		#region constructors

		protected ConditionalServerAlarm()
		{
		}

		protected ConditionalServerAlarm(Guid id)
			: base(id)
		{
		}

		#endregion

		/// <summary>
		/// The persistance definition for <see cref="ConditionalServerAlarm"/>.
		/// </summary>
		public static new readonly PersistedElementDefinition<ConditionalServerAlarm> PersistanceDefinition = new PersistedElementDefinition<ConditionalServerAlarm>(
			@"ConditionalServerAlarm",
			new IPropertyDefinition<ConditionalServerAlarm>[]
			{
				new ObjectDefinition<ConditionalServerAlarm, bool>(@"ConditionEnabled", n => n.ConditionEnabled, (n, v) => n.ConditionEnabled = v, true),
				new ObjectDefinition<ConditionalServerAlarm, LantariaCondition>(@"Condition", n => n.Condition, (n, v) => n.Condition = v, true)
			},
			ServerAlarm.PersistanceDefinition,
			null
			);

		#region IDefinitionCapableObject Members

		/// <inheritdoc />
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion

		#region properties

		/// <summary>
		/// Persisted as "ConditionEnabled"; the other condition checks in ValidateNode run only
		/// when this is true.
		/// </summary>
		public bool ConditionEnabled { get; set; }

		/// <summary>
		/// Persisted as "Condition"; it may stay null while ConditionEnabled is false without any
		/// validation result.
		/// </summary>
		public LantariaCondition Condition { get; set; }

		public abstract ILantariaSystemGeneratedEventEntity ConditionBasedAcceptanceRegionDeactivationEvent
		{
			get;
		}

		public abstract ILantariaSystemGeneratedEventEntity ConditionBasedAcceptanceRegionActivationEvent
		{
			get;
		}

		#endregion

		/// <summary>
		/// The base results are collected regardless of the condition flag, so turning the
		/// condition off never hides base-alarm problems.
		/// </summary>
		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);
			if (ConditionEnabled)
			{
				// A null Condition with ConditionEnabled set is reported as an activation error
				// against the "Condition" property.
				this.ValidateProperty(rule => Condition, ValidationResultLevel.ActivationError, nameof(ConditionalServerAlarm.Condition),
				                      Singleton<Configuration.Validation.Validators.NotNullValidator<ConditionalServerAlarm, LantariaCondition>>.Instance, results
					                     );
				// Both following lambdas call methods on Condition, so they are skipped when it is
				// null; that case was already reported just above.
				if (Condition != null)
				{
					// The comparison validator requires IsWellConfigured() to equal true; false
					// yields an activation error with the ConditionNotValid message.
					this.ValidateProperty(rule => Condition.IsWellConfigured(), ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.ConditionNotValid,
					                      nameof(ConditionalServerAlarm.Condition), new Configuration.Validation.Validators.ComparisonWithValidator<ConditionalServerAlarm, bool>(Configuration.Validation.Validators.ComparisonOperator.Equal, rule => true, nameof(ConditionalServerAlarm.Condition)), results);

					// Here the expected value is false: a condition with deactivated elements is
					// reported only at warning level, not as an activation error.
					this.ValidateProperty(rule => Condition.HasDeactivatedElements(), ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.ConditionHasDeactivatedElements,
					                      nameof(ConditionalServerAlarm.Condition), new Configuration.Validation.Validators.ComparisonWithValidator<ConditionalServerAlarm, bool>(Configuration.Validation.Validators.ComparisonOperator.Equal, rule => false, nameof(ConditionalServerAlarm.Condition)),
					                      results);
				}
			}
		}
	}
}
