/*
 * Chooses which factory turns a formula input into a formula variable. The static constructor
 * registers six built-in factories once, and RegisterFactory appends more to the same shared list.
 * TryGetFactory keeps the factories whose IsApplicable accepts the settings type and entity, then
 * returns the one with the highest Priority.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables
{
    using System.Collections.Generic;

    public static class FormulaVariableFactoryManager
    {
        private static readonly List<IFormulaVariableFactory> _factories;

        static FormulaVariableFactoryManager()
        {
            _factories = new List<IFormulaVariableFactory>();

            RegisterFactory(new ScalarFormulaVariableFactory());
            RegisterFactory(new VectorFormulaVariableFactory());
            RegisterFactory(new PhasorFormulaVariableFactory());
            RegisterFactory(new MeasurementQualityBooleanFormulaVariableFactory());
            RegisterFactory(new MeasurementSeverityBooleanFormulaVariableFactory());
            RegisterFactory(new StateBooleanFormulaVariableFactory());
        }

        public static void RegisterFactory(IFormulaVariableFactory factory)
        {
            _factories.Add(factory);
        }

        public static bool TryGetFactory(FormulaInputSettingsType formulaInputSettingsType, ILantariaEntity entity, out IFormulaVariableFactory factory)
        {
            // OrderByDescending is stable, so among equal priorities the earliest registered
            // factory wins. Example: a MeasurementValue input whose entity is both phasor and
            // scalar matches priorities 30 and 10, and the phasor factory is chosen. When nothing
            // matches, factory is null and the result is false.
            factory = _factories.Where(f => f.IsApplicable(formulaInputSettingsType, entity)).OrderByDescending(f => f.Priority).FirstOrDefault();
            return factory != null;
        }
    }
}
