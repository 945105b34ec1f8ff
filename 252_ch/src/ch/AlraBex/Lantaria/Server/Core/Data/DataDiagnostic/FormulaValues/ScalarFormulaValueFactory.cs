/*
 * Wraps a scalar data item's current Value in a scalar formula value for MeasurementValue inputs.
 * Its Priority of 10 is the lowest among the factories the manager registers itself. It is
 * therefore picked only when no vector or phasor test also passes for the item.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Mathematical.Formula;


namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaValues
{
    public class ScalarFormulaValueFactory : IFormulaValueFactory
    {
        public int Priority => 10;

        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaItem item)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementValue.Equals(formulaInputSettingsType) && item is ILantariaScalarDataItem;
        }

        public IFormulaValue CreateFormulaValue(FormulaInput formulaInput, IFormulaVariable formulaVariable, ILantariaItem item)
        {
            // Both casts throw when called for an item that fails IsApplicable or with a variable
            // that is not a ScalarVariable.
            return new ScalarValue((ScalarVariable)formulaVariable, ((ILantariaScalarDataItem)item).Value);
        }
    }
}
