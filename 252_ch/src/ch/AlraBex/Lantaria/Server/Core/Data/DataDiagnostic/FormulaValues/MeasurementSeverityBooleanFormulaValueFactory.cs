/*
 * Turns a data item's current severity level into a boolean formula value, true when it equals the
 * TargetSeverity in the input's MeasurementSeverity settings. It applies only to
 * MeasurementSeverity inputs whose item is a data item. CreateFormulaValue's casts therefore
 * depend on IsApplicable having passed first, as TryGetFactory ensures.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaValues
{
    public class MeasurementSeverityBooleanFormulaValueFactory : IFormulaValueFactory
    {
        public int Priority => 100;
        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaItem item)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementSeverity.Equals(formulaInputSettingsType) && item is ILantariaDataItem;
        }
        public IFormulaValue CreateFormulaValue(FormulaInput formulaInput, IFormulaVariable formulaVariable, ILantariaItem item)
        {
            var dataItem = (ILantariaDataItem)item;
            var formulaInputSettings = (MeasurementSeverityFormulaInputSettings)formulaInput.Settings;

            // The value is named after the formula input itself, not after the formula variable
            // passed in.
            return new BooleanValue(formulaInput.Name, formulaInputSettings.TargetSeverity.Equals(dataItem.SeverityLevel));
        }
    }
}
