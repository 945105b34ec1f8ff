/*
 * Builds a phasor formula variable for measurement-value inputs whose entity is a phasor data
 * entity. Its Priority of 30 beats the scalar factory's 10 when both apply. The variable receives
 * three unit pairs, each the entity's reference unit plus a target unit, for magnitude, phase and
 * frequency.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Mathematical.Formula;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables
{
    public class PhasorFormulaVariableFactory : IFormulaVariableFactory
    {
        public int Priority => 30;

        public bool IsApplicable(FormulaInputSettingsType formulaInputSettingsType, ILantariaEntity entity)
        {
            return FormulaInputSettingsTypeRegistry.MeasurementValue.Equals(formulaInputSettingsType) && entity is IPhasorDataEntity;
        }

        public IFormulaVariable CreateFormulaVariable(FormulaInput formulaInput, ILantariaEntity entity)
        {
            // Both casts rely on IsApplicable having matched and on the input carrying
            // MeasurementValueFormulaInputSettings; otherwise they throw InvalidCastException. The
            // phase and frequency target units come from the parent formula, not from the input
            // settings.
            var settings = (MeasurementValueFormulaInputSettings)formulaInput.Settings;
            IPhasorDataEntity phasorEntity = (IPhasorDataEntity)entity;

            
            return new PhasorVariable(formulaInput.Name,
                                      phasorEntity.PhysicalQuantity.ReferenceUnit,
                                      settings.MeasurementUnit,
                                      phasorEntity.MeasuredDataRectifier,
                                      settings.MeasurementQualifier,
                                      phasorEntity.PhasePhysicalQuantity.ReferenceUnit,
                                      formulaInput.Parent.PhaseUnit,
                                      phasorEntity.FrequencyPhysicalQuantity.ReferenceUnit,
                                      formulaInput.Parent.FrequencyUnit);

        }
    }
}
