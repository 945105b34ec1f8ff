/*
 * Builds a short localized summary text for a data storage rule. The public GetSummary extension
 * checks the rule's runtime type and forwards it to the private overload for a time-based,
 * value-based or single-value-based conditional rule. Each overload fills a resource format string
 * with the rule's settings. The shared GetWithWithoutString helper supplies the final format
 * argument. Any other rule type gets an empty string.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
	/// <summary>
	/// Data storage rule helper class.
	/// </summary>
	public static class DataStorageRuleHelper
	{
		#region Private Methods

		private static string GetSummary(ConditionalTimeBasedLoggingRule timeRule)
		{
			return string.Format(DataStorageRuleHelperResource.Summary_ConditionalTimeBasedLoggingRule, LantariaTimeSpanBox.GetString(timeRule.LoggingRate), GetWithWithoutString(timeRule.ConditionEnabled));
		}

		private static string GetSummary(ConditionalSingleValueBasedLoggingRule valueRule)
		{
			// A rule without an Entity shows an empty entity name instead of failing on the null
			// reference.
			return string.Format(DataStorageRuleHelperResource.Summary_ConditionalSingleValueBasedLoggingRule, valueRule.Entity != null ? valueRule.Entity.Name : string.Empty, valueRule.DeltaValue, GetWithWithoutString(valueRule.ConditionEnabled));
		}

		private static string GetSummary(ConditionalValueBasedLoggingRule valueRule)
		{
			return string.Format(DataStorageRuleHelperResource.Summary_ConditionalValueBasedLoggingRule, valueRule.DeltaValueFdr, valueRule.DeltaValueFrequency, GetWithWithoutString(valueRule.ConditionEnabled));
		}

		/// <summary>
		/// Turns ConditionEnabled into the localized "with" or "without" text, which each summary
		/// passes as its last format argument.
		/// </summary>
		private static string GetWithWithoutString(bool with)
		{
			if (!with)
			{
				return DataStorageRuleHelperResource.Msg_Without;
			}

			return DataStorageRuleHelperResource.Msg_With;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Gets a short summary.
		/// </summary>
		/// <param name="rule">Rule.</param>
		/// <returns>Summary.</returns>
		public static string GetSummary(this DataStorageRule rule)
		{
			if (rule is ConditionalTimeBasedLoggingRule)
			{
				return GetSummary((ConditionalTimeBasedLoggingRule)rule);
			}

			if (rule is ConditionalValueBasedLoggingRule)
			{
				return GetSummary((ConditionalValueBasedLoggingRule)rule);
			}

			if (rule is ConditionalSingleValueBasedLoggingRule)
			{
				return GetSummary((ConditionalSingleValueBasedLoggingRule)rule);
			}

			// A null rule also ends here, because every "is" check is false for null.
			return string.Empty;
		}
		#endregion
	}
}
