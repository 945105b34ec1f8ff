/*
 * Reports, as a boolean formula value for MachineState inputs, whether a machine-state item is
 * currently in its true state. IsApplicable admits only state items whose Configuration is an
 * IMachineState. CreateFormulaValue compares the item's StateValue with the machine-state
 * definition's True value and names the result after the formula input.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaValues
{
    public class StateBooleanFormulaValueFactory : IFormulaValueFactory
    {
        public int Priority => 100;

        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaItem item)
        {
            if (FormulaInputSettingsTypeRegistry.MachineState.Equals(formulaInputSettingsType))
            {
                // The as-cast followed by the null test makes a non-state item return false
                // instead of throwing.
                var stateItem = item as ILantariaStateItem;

                return stateItem is not null && stateItem.Configuration is IMachineState;
            }

            return false;
        }

        public IFormulaValue CreateFormulaValue(FormulaInput formulaInput, IFormulaVariable formulaVariable, ILantariaItem item)
        {
            var state = (ILantariaStateItem)item;

            return new BooleanValue(formulaInput.Name, state.StateValue.Equals(StatesDefinitionProvider.MachineState.True));
        }
    }
}
