/*
 * Keeps a list of importer factories shared by the whole process and returns the applicable
 * factory with the highest Priority. When two applicable factories share a priority, the one
 * registered first wins, because OrderByDescending keeps the original order for equal keys.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.ImportExport
{
    public static class ConfigurationCsvImporterFactoryManager
    {
        private static readonly List<IConfigurationCsvImporterFactory> _factories = new List<IConfigurationCsvImporterFactory>();

        public static void RegisterFactory(IConfigurationCsvImporterFactory factory)
            => _factories.Add(factory);

        public static bool TryGetFactory(IConfigurationNode target, out IConfigurationCsvImporterFactory factory)
        {
            factory = _factories.OrderByDescending(f => f.Priority).FirstOrDefault(f => f.IsApplicable(target));
            return factory != null;
        }
    }
}
