/*
 * Builds a phasor formula value for MeasurementValue inputs from a phasor data item's current
 * amplitude, phase and frequency. Its Priority of 30 is the highest of the three measurement-value
 * factories. If an item passed more than one of their tests, this factory would be chosen over
 * vector (20) and scalar (10).
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaValues
{
    public class PhasorFormulaValueFactory : IFormulaValueFactory
    {
        public int Priority => 30;
        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaItem item)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementValue.Equals(formulaInputSettingsType) && item is ILantariaPhasorDataItem;
        }
        public IFormulaValue CreateFormulaValue(FormulaInput formulaInput, IFormulaVariable formulaVariable, ILantariaItem item)
        {
            var dataItem = (ILantariaPhasorDataItem)item;
            // The variable must be a PhasorVariable; any other variable type makes this cast
            // throw.
            return new PhasorValue((PhasorVariable)formulaVariable, dataItem.Value.Amplitude, dataItem.Value.Phase, dataItem.Value.Frequency);
        }
    }
}
