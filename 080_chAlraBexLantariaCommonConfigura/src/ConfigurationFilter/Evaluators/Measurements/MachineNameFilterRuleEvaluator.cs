/*
 * Matches a data entity when some machine in any machine train of the context has a name that
 * satisfies the string rule. That machine's data entities, as reported by the context, must also
 * include the entity.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements
{
    using System;
    using System.Linq;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;

    public class MachineNameFilterRuleEvaluator : IMeasurementFilterRuleEvaluator
    {
        public bool IsMatching(FilterRuleSettings filterRuleSettings, IDataEntity dataEntity, MeasurementFilterEvaluatorContext context)
        {
            if (filterRuleSettings is not StringFilterRuleSettings stringFilterRuleSettings)
            {
                throw new InvalidOperationException("StringFilterRuleSettings expected.");
            }

            // Only evaluated when the rule sits under an LantariaConfiguration root; under any other
            // root the rule is always false.
            if (stringFilterRuleSettings.Root is LantariaConfiguration)
            {
                // Machines are flattened across all trains, and the loop stops at the first
                // machine that both matches and holds the entity.
                var machines = context.AllMachineTrains.SelectMany(mt => mt.Machines);
                
                foreach (var currentMachine in machines)
                {
                    // The name is compared before asking the context for the machine's entities,
                    // so the lookup is skipped for names that do not match.
                    if (FilterRuleSettingsHelper.Compare(stringFilterRuleSettings.ComparisonOperator,
                            currentMachine.Name,
                            stringFilterRuleSettings.Value) &&
                        context.GetDataEntitiesByMachine(currentMachine).Contains(dataEntity))
                    {
                        return true;
                    }
                }
            }
            
            // Also reached when no machine matches, including when the context holds no trains.
            return false;
        }
    }
}
