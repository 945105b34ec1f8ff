/*
 * Creates the vector formula variable for MeasurementValue inputs whose entity is a vector data
 * entity. It follows the value factories' pattern, with a configured entity in place of a live
 * item, and uses the same Priority, 20. The variable combines three sources: the entity's physical
 * quantities and rectifier, the input's measurement settings, and the phase unit of the input's
 * parent.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables
{
    public class VectorFormulaVariableFactory : IFormulaVariableFactory
    {
        public int Priority => 20;

        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaEntity entity)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementValue.Equals(formulaInputSettingsType) && entity is IVectorDataEntity;
        }

        public IFormulaVariable CreateFormulaVariable(FormulaInput formulaInput, ILantariaEntity entity)
        {
            // The cast expects MeasurementValueFormulaInputSettings. IsApplicable compares only
            // the settings type, so the Settings object itself must match it or this throws.
            var formulaInputSettings = (MeasurementValueFormulaInputSettings)formulaInput.Settings;
            var vectorEntity = (IVectorDataEntity)entity;
            // The arguments run in this order: the entity's reference unit and the configured
            // measurement unit, then the rectifier and qualifier. The phase pair follows the same
            // pattern, with the reference unit from the entity's phase quantity and the configured
            // phase unit from the parent.
            return new VectorVariable(
                    formulaInput.Name,
                    vectorEntity.PhysicalQuantity.ReferenceUnit,
                    formulaInputSettings.MeasurementUnit,
                    vectorEntity.MeasuredDataRectifier,
                    formulaInputSettings.MeasurementQualifier,
                    vectorEntity.PhasePhysicalQuantity.ReferenceUnit,
                    formulaInput.Parent.PhaseUnit
                );
        }
    }
}
