/*
 * Creates a plain boolean formula variable, named after the formula input, for measurement-quality
 * inputs that refer to a data entity. The entity is not read when building it, and its Priority of
 * 100 is the top built-in value, shared with two other factories.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables
{
    public class MeasurementQualityBooleanFormulaVariableFactory : IFormulaVariableFactory
    {
        public int Priority => 100;

        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaEntity entity)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementQuality.Equals(formulaInputSettingsType) && entity is IDataEntity;
        }

        public IFormulaVariable CreateFormulaVariable(FormulaInput formulaInput, ILantariaEntity entity)
        {
            return new BooleanVariable(formulaInput.Name);
        }
    }
}
