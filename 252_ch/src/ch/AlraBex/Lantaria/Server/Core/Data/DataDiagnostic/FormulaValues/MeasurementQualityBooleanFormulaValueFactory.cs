/*
 * Turns a data item's current quality into a boolean formula value. It applies only to
 * MeasurementQuality inputs whose item is a data item, and the value is true when the item's
 * Quality equals the TargetQuality in the input's settings. Its Priority of 100 ranks it above
 * every measurement-value factory the manager registers.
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
    public class MeasurementQualityBooleanFormulaValueFactory : IFormulaValueFactory
    {
        public int Priority => 100;
        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaItem item)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementQuality.Equals(formulaInputSettingsType) && item is ILantariaDataItem;
        }
        public IFormulaValue CreateFormulaValue(FormulaInput formulaInput, IFormulaVariable formulaVariable, ILantariaItem item)
        {
            var dataItem = (ILantariaDataItem)item;
            // The cast expects MeasurementQualityFormulaInputSettings. IsApplicable compares only
            // the settings type, so the Settings object itself must match it or this throws
            // InvalidCastException.
            var formulaInputSettings = (MeasurementQualityFormulaInputSettings)formulaInput.Settings;

            // The boolean value is named after the formula variable passed in.
            return new BooleanValue(formulaVariable.Name, formulaInputSettings.TargetQuality.Equals(dataItem.Quality));
        }
    }
}
