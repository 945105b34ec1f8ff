/*
 * Filters a sequence of data entities by a configuration filter. For each entity, every rule is
 * evaluated by the evaluator registered for its rule type, and the results are keyed by rule
 * number. The filter's formula combines those results into a keep-or-drop decision. One context,
 * built from the filter's root, is shared by all rules and entities in a call.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements
{
    using System.Collections.Generic;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;
    using ch.AlraBex.Lantaria.Evaluators;

    public class MeasurementsFilterEvaluator
    {
        /// <summary>
        /// Filled once in the static constructor and shared by all calls; a rule type missing here
        /// makes the lookup throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<FilterRuleType, IMeasurementFilterRuleEvaluator> _evaluators;

        static MeasurementsFilterEvaluator()
        {
            _evaluators = new Dictionary<FilterRuleType, IMeasurementFilterRuleEvaluator>();

            _evaluators.Add(FilterRuleType.BearingName, new BearingNameFilterRuleEvaluator());
            _evaluators.Add(FilterRuleType.MachineName, new MachineNameFilterRuleEvaluator());
            _evaluators.Add(FilterRuleType.MachineTrainName, new MachineTrainNameFilterRuleEvaluator());
            _evaluators.Add(FilterRuleType.ProcessingName, new ProcessingNameFilterRuleEvaluator());
            _evaluators.Add(FilterRuleType.MeasurementTagName, new MeasurementTagNameFilterRuleEvaluator());
            _evaluators.Add(FilterRuleType.MeasurementType, new MeasurementTypeFilterRuleEvaluator());
            _evaluators.Add(FilterRuleType.PhysicalQuantity, new PhysicalQuantityFilterRuleEvaluator());
        }

        public IEnumerable<IDataEntity> ApplyFilter(ConfigurationFilter configurationFilter, IEnumerable<IDataEntity> dataEntitiesToFilter)
        {
            var filteredDataEntities = new List<IDataEntity>();

            // Built once per call rather than per entity or per rule.
            var evaluatorContext = new MeasurementFilterEvaluatorContext(configurationFilter.Root);

            foreach (var dataEntity in dataEntitiesToFilter)
            {
                // A fresh map for each entity; a rule number that repeats within one filter makes
                // Add throw.
                var evaluations = new Dictionary<int, bool>();

                // Every rule is evaluated for every entity, whether or not the formula ends up
                // needing its result.
                foreach (var filterRule in configurationFilter.FilterRules)
                {
                   var evaluator = _evaluators[filterRule.FilterRuleType];

                   evaluations.Add(filterRule.RuleNumber, evaluator.IsMatching(filterRule.FilterSettings, dataEntity, evaluatorContext));
                }

                if (configurationFilter.Formula.EvaluateLogicalExpression(evaluations))
                {
                    filteredDataEntities.Add(dataEntity);
                }
            }

            // Kept entities stay in input order; an empty input, or no entity passing, gives an
            // empty list.
            return filteredDataEntities;
        }
    }
}
