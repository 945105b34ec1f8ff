/*
 * Builds a vector formula value for MeasurementValue inputs from a vector data item's current
 * amplitude and phase. With Priority 20, it ranks above the scalar factory and below the phasor
 * factory when the manager chooses among applicable factories.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaValues
{
    public class VectorFormulaValueFactory : IFormulaValueFactory
    {
        public int Priority => 20;
        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaItem item)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementValue.Equals(formulaInputSettingsType) && item is ILantariaVectorDataItem;
        }
        public IFormulaValue CreateFormulaValue(FormulaInput formulaInput, IFormulaVariable formulaVariable, ILantariaItem item)
        {
            var dataItem = (ILantariaVectorDataItem)item;
            // Unlike the phasor factory, this reads no frequency. The variable must be a
            // VectorVariable or the cast throws.
            return new VectorValue((VectorVariable)formulaVariable, dataItem.Value.Amplitude, dataItem.Value.Phase);
        }
    }
}
