/*
 * Wraps a DataDiagnosticRule for binding and offers four formula input settings types: machine
 * state, measurement quality, measurement severity and measurement value.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public class DiagnosticRuleViewModel : LantariaViewModel
    {
        public DataDiagnosticRule DiagnosticRule
        {
            get => GetValue<DataDiagnosticRule>();
            set => SetValue(value);
        }

        /// <summary>
        /// Each instance builds its own fixed array once, at construction; the rule's content does
        /// not affect which types are listed.
        /// </summary>
        public IEnumerable<FormulaInputSettingsType> SettingsTypes { get; } = new[]
        {
            FormulaInputSettingsTypeRegistry.MachineState,
            FormulaInputSettingsTypeRegistry.MeasurementQuality,
            FormulaInputSettingsTypeRegistry.MeasurementSeverity,
            FormulaInputSettingsTypeRegistry.MeasurementValue,
        };

        public DiagnosticRuleViewModel(DataDiagnosticRule diagnosticRule)
        {
            DiagnosticRule = diagnosticRule;
        }
    }
}
