/*
 * Picks, for a formula input's settings type and a configured item, the factory that turns that
 * item's live data into a formula value. The static constructor fills a shared list with six
 * factories. RegisterFactory appends more, and it keeps duplicates. TryGetFactory keeps the
 * factories whose IsApplicable test passes and returns the one with the highest Priority.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Mathematical.Formula;


namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaValues
{
    public static class FormulaValueFactoryManager
    {
        private static readonly List<IFormulaValueFactory> _factories = new List<IFormulaValueFactory>();

        static FormulaValueFactoryManager()
        {
            RegisterFactory(new ScalarFormulaValueFactory());
            RegisterFactory(new VectorFormulaValueFactory());
            RegisterFactory(new PhasorFormulaValueFactory());
            RegisterFactory(new MeasurementQualityBooleanFormulaValueFactory());
            RegisterFactory(new MeasurementSeverityBooleanFormulaValueFactory());
            RegisterFactory(new StateBooleanFormulaValueFactory());
        }

        public static void RegisterFactory(IFormulaValueFactory factory)
        {
            _factories.Add(factory);
        }

        public static bool TryGetFactory(
            FormulaInputSettingsType formulaInputSettingsType,
            ILantariaItem item,
            out IFormulaValueFactory factory)
        {
            // OrderByDescending is stable, so when two factories have the same Priority the one
            // registered first wins. With no match, FirstOrDefault yields null and the method
            // returns false.
            factory = _factories
                 .Where(f => f.IsApplicable(formulaInputSettingsType, item))
                 .OrderByDescending(f => f.Priority)
                 .FirstOrDefault();

            return factory != null;
        }
    }
}
