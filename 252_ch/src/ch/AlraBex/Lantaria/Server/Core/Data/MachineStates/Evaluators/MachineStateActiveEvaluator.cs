/*
 * Decides whether an item is the state item of the machine state named by an active-state filter
 * rule, and whether its value equals the predefined true or false value chosen by the rule.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.Evaluators;

public class MachineStateActiveEvaluator : ICustomMachineStateConditionEvaluator
{
    #region Methods

    public bool IsMatching(FilterRuleSettings filterRuleSettings, ILantariaItem item)
    {
        // A settings object of any other type throws instead of counting as no match.
        if (filterRuleSettings is not MachineStateActiveFilterRuleSettings machineStateRestrictionSettings)
        {
            throw new InvalidOperationException(
                $"{nameof(filterRuleSettings)} parameter should be {nameof(MachineStateActiveFilterRuleSettings)}");
        }


        // An item that is not a state item, or that belongs to another machine state, returns
        // false; the operator is only checked for the named state.
        if (item is ILantariaStateItem lantariaStateItem &&
            lantariaStateItem.Configuration.Identifier.Equals(machineStateRestrictionSettings.MachineState.Identifier))
        {
            // Only Equal is accepted. The configured value selects which of the two predefined
            // machine-state values the item's StateValue must equal.
            if (machineStateRestrictionSettings.ComparisonOperator == ComparisonOperator.Equal)
            {
                if (machineStateRestrictionSettings.Value == false)
                {
                    return StatesDefinitionProvider.MachineState.False.Equals(lantariaStateItem.StateValue);
                }
                else
                {
                    return StatesDefinitionProvider.MachineState.True.Equals(lantariaStateItem.StateValue);
                }
            }
            else
            {
                throw new NotSupportedException(
                    $"Comparison operator {machineStateRestrictionSettings.ComparisonOperator} is not supported.");
            }
        }

        return false;
    }

    #endregion
}
