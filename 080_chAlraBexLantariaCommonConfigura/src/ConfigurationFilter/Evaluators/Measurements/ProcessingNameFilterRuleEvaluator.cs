/*
 * Matches a data entity by the name of its processing block, compared with the rule's text under
 * the rule's operator; the context is unused.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;

    public class ProcessingNameFilterRuleEvaluator : IMeasurementFilterRuleEvaluator
    {
        public bool IsMatching(FilterRuleSettings filterRuleSettings, IDataEntity dataEntity, MeasurementFilterEvaluatorContext context)
        {
            if (filterRuleSettings is not StringFilterRuleSettings stringFilterRuleSettings)
            {
                throw new InvalidOperationException("StringFilterRuleSettings expected.");
            }

            // The entity must have a processing block, since its name is read without a null
            // check.
            return FilterRuleSettingsHelper.Compare(stringFilterRuleSettings.ComparisonOperator,
                dataEntity.ProcessingBlock.Name,
                stringFilterRuleSettings.Value);
        }
    }
}
