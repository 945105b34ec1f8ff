/*
 * Evaluator contract deciding whether one data entity matches a filter rule's settings, given a
 * measurement filter evaluator context.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements;

public interface IMeasurementFilterRuleEvaluator
{
    bool IsMatching(FilterRuleSettings filterRuleSettings, IDataEntity dataEntity, MeasurementFilterEvaluatorContext context);
}
