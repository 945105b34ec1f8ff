/*
 * Decides whether a measurement data entity belongs to a bearing whose name satisfies a string
 * rule. It gathers every described component from the machine trains in the context and from the
 * machines inside those trains. It then keeps the components whose descriptor is in the bearings
 * category. It returns true on the first one that both holds the entity and has a matching name.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using static ch.AlraBex.Lantaria.Common.Configuration.MachineComponents.MachineComponentProviders;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;

    public class BearingNameFilterRuleEvaluator : IMeasurementFilterRuleEvaluator
    {
        public bool IsMatching(FilterRuleSettings filterRuleSettings, IDataEntity dataEntity, MeasurementFilterEvaluatorContext context)
        {
            // Only string settings carry the operator and text to compare; any other settings type
            // throws instead of returning false.
            if (filterRuleSettings is not StringFilterRuleSettings stringFilterRuleSettings)
            {
                throw new InvalidOperationException("StringFilterRuleSettings expected.");
            }

            var machineTrains = context.AllMachineTrains;

            var machineComponents = machineTrains
                .SelectMany(m => m.MachineComponents.OfType<DescribedMachineComponent>()).ToList();

            // Components attached to machines are appended to the same list as train-level
            // components, so a bearing on either level is found.
            machineTrains.Select(mt => mt.Machines)
                .ForEach(collection => machineComponents.AddRange(
                    collection.SelectMany(m => m.MachineComponents)
                        .OfType<DescribedMachineComponent>()));

            foreach (var machineComponent in machineComponents.Where(component =>
                         BearingsCategory.MachineComponents.Contains(component.Descriptor)))
            {
                // Ownership is tested first, so the name comparison runs only for bearings that
                // hold the entity.
                if (machineComponent.GetDataEntities().Distinct().Contains(dataEntity) &&
                    FilterRuleSettingsHelper.Compare(stringFilterRuleSettings.ComparisonOperator,
                        machineComponent.Name,
                        stringFilterRuleSettings.Value))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
