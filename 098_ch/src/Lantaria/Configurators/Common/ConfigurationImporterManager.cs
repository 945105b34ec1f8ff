/*
 * Looks up an importer for the node and its target parent through the injected provider, and runs
 * it if one is found. The return value reports whether any import took place.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Common;

namespace Lantaria.Configurators.Common
{
	public class ConfigurationImporterManager : IConfigurationImporterManager
	{
		private readonly IConfigurationNodeImporterProvider _configurationNodeImporterProvider;

		public ConfigurationImporterManager(IConfigurationNodeImporterProvider configurationNodeImporterProvider)
		{
			_configurationNodeImporterProvider = configurationNodeImporterProvider;
		}

		public bool TryImportConfigurationNode(IConfigurationNode configurationNodeToImport, IConfigurationNode targetParent, out IEnumerable<ConfigurationImportResult> configurationImportResults)
		{
			var configurationNodeImporter = _configurationNodeImporterProvider.GetConfigurationNodeImporter(configurationNodeToImport, targetParent);
			// No importer for this pair means nothing is imported. Callers get false and an empty,
			// non-null result sequence rather than null.
			if (configurationNodeImporter is null)
			{
				configurationImportResults = Enumerable.Empty<ConfigurationImportResult>();
				return false;
			}

			configurationNodeImporter.Import(configurationNodeToImport, targetParent, out configurationImportResults);
			return true;
		}
	}
}
