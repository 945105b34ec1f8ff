/*
 * Matches a data entity by comparing its physical quantity with the one chosen in the rule, using
 * Equals.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;

    public class PhysicalQuantityFilterRuleEvaluator : IMeasurementFilterRuleEvaluator
    {
        public bool IsMatching(FilterRuleSettings filterRuleSettings, IDataEntity dataEntity, MeasurementFilterEvaluatorContext context)
        {
            if (filterRuleSettings is not PhysicalQuantityFilterRuleSettings physicalQuantityFilterRuleSettings)
            {
                throw new InvalidOperationException("PhysicalQuantityFilterRuleSettings expected.");
            }
            // Only Equal and NotEqual are handled. NotEqual is the exact negation of Equal, and
            // any other operator makes the rule false.
            switch (physicalQuantityFilterRuleSettings.ComparisonOperator)
            {
                case ComparisonOperator.Equal:
                    return dataEntity.PhysicalQuantity.Equals(physicalQuantityFilterRuleSettings.Value);

                case ComparisonOperator.NotEqual:
                    return dataEntity.PhysicalQuantity.Equals(physicalQuantityFilterRuleSettings.Value) == false;
            }

            return false;
        }
    }
}
