/*
 * Builds a scalar formula variable for measurement-value inputs whose entity is a scalar data
 * entity. Its Priority of 10 is the lowest built-in value, so an entity that also qualifies as a
 * phasor goes to the phasor factory instead.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables
{
    public class ScalarFormulaVariableFactory : IFormulaVariableFactory
    {
        public int Priority => 10;

        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaEntity entity)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementValue.Equals(formulaInputSettingsType) && entity is IScalarDataEntity;
        }

        public IFormulaVariable CreateFormulaVariable(FormulaInput formulaInput, ILantariaEntity entity)
        {
            // Both casts depend on IsApplicable and on the input carrying
            // MeasurementValueFormulaInputSettings; a mismatch throws InvalidCastException. The
            // variable gets the entity's reference unit and rectifier together with the configured
            // unit and qualifier.
            var settings = (MeasurementValueFormulaInputSettings)formulaInput.Settings;
            IScalarDataEntity scalarEntity = (IScalarDataEntity)entity;

            return new ScalarVariable(formulaInput.Name,
                                      scalarEntity.PhysicalQuantity.ReferenceUnit,
                                      settings.MeasurementUnit,
                                      scalarEntity.MeasuredDataRectifier,
                                      settings.MeasurementQualifier);
        }
    }
}
