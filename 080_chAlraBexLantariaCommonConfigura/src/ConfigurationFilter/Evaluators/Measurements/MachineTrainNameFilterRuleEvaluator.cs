/*
 * Matches a data entity when any machine train in the context has a name that satisfies the string
 * rule and holds the entity by the context's per-train lookup. No root check is made here.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements
{
    using System;
    using System.Linq;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;


    public class MachineTrainNameFilterRuleEvaluator : IMeasurementFilterRuleEvaluator
    {
        public bool IsMatching(FilterRuleSettings filterRuleSettings, IDataEntity dataEntity, MeasurementFilterEvaluatorContext context)
        {
            if (filterRuleSettings is not StringFilterRuleSettings stringFilterRuleSettings)
            {
                throw new InvalidOperationException("StringFilterRuleSettings expected.");
            }

            var machineTrains = context.AllMachineTrains;

            foreach (var currentMachineTrain in machineTrains)
            {
                // The name comparison comes first, so the per-train entity lookup only runs for
                // matching trains; the first hit returns.
                if (FilterRuleSettingsHelper.Compare(stringFilterRuleSettings.ComparisonOperator,
                        currentMachineTrain.Name,
                        stringFilterRuleSettings.Value) &&
                    context.GetDataEntitiesByMachineTrain(currentMachineTrain).Contains(dataEntity))
                {
                    return true;
                }
            }

            // No trains, or no matching train that holds the entity, yields false.
            return false;
        }
    }
}
