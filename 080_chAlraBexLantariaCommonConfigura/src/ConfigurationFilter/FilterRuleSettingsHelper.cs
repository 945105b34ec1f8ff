/*
 * Provides the helper logic for filter rules. TransformFilterRuleSettings builds settings for a
 * new rule type and carries over the old operator and values where the two kinds match. The two
 * Compare overloads evaluate a ComparisonOperator against string or bool operands.
 */
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public static class FilterRuleSettingsHelper
	{
		#region Methods
		/// <summary>
		/// Returns a new object and never modifies the source rule's settings.
		/// </summary>
		public static FilterRuleSettings TransformFilterRuleSettings(ConfigurationFilterRule configurationFilterRuleSource, FilterRuleType newFilterRuleType)
		{
			if (configurationFilterRuleSource.FilterSettings == null)
			{
				return null;
			}
			// compare settings have to contain the Comparison Operator Value
			var newSettings = FilterRuleSettingsFactoryFactory.Instance.GetFactory(newFilterRuleType).CreateFilterRuleSettings();
			// The operator is copied only if the new type supports it. For example, StartsWith
			// moved to channel-type settings is rejected, so the new settings keep the Equal set
			// by their constructor.
			if (newSettings.SupportedComparisonOperators.Contains(configurationFilterRuleSource.FilterSettings.ComparisonOperator))
			{
				newSettings.ComparisonOperator = configurationFilterRuleSource.FilterSettings.ComparisonOperator;
			}

			// Values are copied only when the old and new settings are the same class. In every
			// other case, the new settings keep their defaults.
			switch (configurationFilterRuleSource.FilterSettings)
			{
				case StringFilterRuleSettings stringFilterRule:
				{
					if (newSettings is StringFilterRuleSettings targetStringFilterRuleSource)
					{
						targetStringFilterRuleSource.Value = stringFilterRule.Value;
					}
					break;
				}
				case PhysicalQuantityFilterRuleSettings physicalQuantityFilterRule:
				{
					if (newSettings is PhysicalQuantityFilterRuleSettings targetPhysicalQuantityFilterRuleSource)
					{
						targetPhysicalQuantityFilterRuleSource.Value = physicalQuantityFilterRule.Value;
					}
					break;
				}
				case ChannelTypeFilterRuleSettings channelTypeFilterRule:
				{
					if (newSettings is ChannelTypeFilterRuleSettings targetChannelTypeFilterRuleSource)
					{
						targetChannelTypeFilterRuleSource.Value = channelTypeFilterRule.Value;
					}
					break;
				}
				case MeasurementTypeFilterRuleSettings measurementTypeFilterRule:
				{
					if (newSettings is MeasurementTypeFilterRuleSettings targetMeasurementTypeFilterRuleSource)
					{
						targetMeasurementTypeFilterRuleSource.Value = measurementTypeFilterRule.Value;
					}
					break;
				}
				case MachineStateActiveFilterRuleSettings machineStateActiveFilterRule:
				{
					if (newSettings is MachineStateActiveFilterRuleSettings targetMachineStateActiveFilterRuleSource)
					{
						targetMachineStateActiveFilterRuleSource.Value = machineStateActiveFilterRule.Value;
						// Machine-state settings carry a second field, and it is copied along with
						// Value.
						targetMachineStateActiveFilterRuleSource.MachineState = machineStateActiveFilterRule.MachineState;
					}
					break;
				}
				case PhysicalValueFilterRuleSettings measurementValueFilterRule:
				{
					if (newSettings is PhysicalValueFilterRuleSettings targetMeasurementValueFilterRuleSource)
					{
						targetMeasurementValueFilterRuleSource.Value = measurementValueFilterRule.Value;
						// The referenced ConfigurationNode is copied along with Value, so the new
						// settings point at the same node.
						targetMeasurementValueFilterRuleSource.ConfigurationNode = measurementValueFilterRule.ConfigurationNode;
					}
					break;
				}
				case SeverityFilterRuleSettings measurementSeverityFilterRule:
				{
					if (newSettings is SeverityFilterRuleSettings targetMeasurementValueFilterRuleSource)
					{
						targetMeasurementValueFilterRuleSource.Value = measurementSeverityFilterRule.Value;
						targetMeasurementValueFilterRuleSource.ConfigurationNode = measurementSeverityFilterRule.ConfigurationNode;
					}
					break;
				}
			}
			return newSettings;
		}

		/// <summary>
		/// Comparisons ignore case under the invariant culture. For example, StartsWith with "Motor
		/// A" and "motor" returns true. The value argument must not be null, because instance
		/// methods are called on it.
		/// </summary>
		public static bool Compare(ComparisonOperator comparisonOperator, string value, string valueToCompare)
		{
			var strCmp = StringComparison.InvariantCultureIgnoreCase;
			switch (comparisonOperator)
			{
				case ComparisonOperator.Contains:
					return value.SearchCaseInsensitive(valueToCompare);
				case ComparisonOperator.DoesNotContain:
					return !value.SearchCaseInsensitive(valueToCompare);
				case ComparisonOperator.EndsWith:
					return value.EndsWith(valueToCompare, strCmp);
				case ComparisonOperator.Equal:
					return value.Equals(valueToCompare, strCmp);
				case ComparisonOperator.NotEqual:
					return !value.Equals(valueToCompare, strCmp);
				case ComparisonOperator.StartsWith:
					return value.StartsWith(valueToCompare, strCmp);
			}
			// Any operator not handled above, such as one meant for numbers, yields false.
			return false;
		}

		/// <summary>
		/// Only Equal and NotEqual are handled. For example, NotEqual with true and false returns
		/// true, and any other operator returns false.
		/// </summary>
		public static bool Compare(ComparisonOperator comparisonOperator, bool value, bool valueToCompare)
		{
			switch (comparisonOperator)
			{
				case ComparisonOperator.Equal:
					return value.Equals(valueToCompare);
				case ComparisonOperator.NotEqual:
					return value.Equals(valueToCompare) == false;
			}
			return false;
		}
		#endregion
	}
}
