/*
 * Matches a data entity by comparing its own name with the rule's text under the rule's operator;
 * the context is not consulted.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;

    public class MeasurementTagNameFilterRuleEvaluator : IMeasurementFilterRuleEvaluator
    {
        public bool IsMatching(FilterRuleSettings filterRuleSettings, IDataEntity dataEntity, MeasurementFilterEvaluatorContext context)
        {
            if (filterRuleSettings is not StringFilterRuleSettings stringFilterRuleSettings)
            {
                throw new InvalidOperationException("StringFilterRuleSettings expected.");
            }

            // The entity name is passed before the rule value, the same argument order the other
            // string evaluators here use.
            return FilterRuleSettingsHelper.Compare(stringFilterRuleSettings.ComparisonOperator,
                dataEntity.Name,
                stringFilterRuleSettings.Value);
        }
    }
}
