/*
 * Creates a boolean formula variable named after the input for machine-state inputs whose entity
 * is a machine state. Nothing from the state entity goes into the variable, and its Priority is
 * 100, like the other boolean factories.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables
{
    public class StateBooleanFormulaVariableFactory : IFormulaVariableFactory
    {
        public int Priority => 100;

        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaEntity entity)
        {
            return FormulaInputSettingsTypeRegistry.MachineState.Equals(formulaInputSettingsType) && entity is IMachineState;
        }

        public IFormulaVariable CreateFormulaVariable(FormulaInput formulaInput, ILantariaEntity entity)
        {
            return new BooleanVariable(formulaInput.Name);
        }
    }
}
