/*
 * Creates a boolean formula variable named after the input for measurement-severity inputs on a
 * data entity. Only the input name is used; the entity only gates applicability, and the Priority
 * of 100 ties with the other boolean factories.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables
{
    public class MeasurementSeverityBooleanFormulaVariableFactory : IFormulaVariableFactory
    {
        public int Priority => 100;

        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaEntity entity)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementSeverity.Equals(formulaInputSettingsType) && entity is IDataEntity;
        }

        public IFormulaVariable CreateFormulaVariable(FormulaInput formulaInput, ILantariaEntity entity)
        {
            return new BooleanVariable(formulaInput.Name);
        }
    }
}
