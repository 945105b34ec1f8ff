using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using Lantaria.Configurators.Common;

namespace ch.AlraBex.Lantaria.Configurators.Common
{
    /// <summary>
    /// Stores a collection of IConfigurationNodeImporter and provides specific IConfigurationNodeImporter
    /// and a way to register new ones
    /// </summary>
    public class ConfigurationNodeImporterProvider : IConfigurationNodeImporterProvider
    {
        /// <summary>
        /// All configuration node importers known by this provider
        /// </summary>
        private readonly List<IConfigurationNodeImporter> _configurationNodeImporters = new List<IConfigurationNodeImporter>();

        /// <summary>
        /// Returns the first configuration node importer that can import the specified configuration node
        /// into the target IConfigurationNode
        /// </summary>
        /// <param name="configurationNodeToImport">The configuration node to import</param>
        /// <param name="targetParent">The target parent in which the configuration node must be imported</param>
        public IConfigurationNodeImporter GetConfigurationNodeImporter(IConfigurationNode configurationNodeToImport, IConfigurationNode targetParent)
        {
            // The list keeps registration order, so when several importers apply, the earliest
            // registered one wins. Returns null when none applies.
            return _configurationNodeImporters.FirstOrDefault(i => i.IsApplicable(configurationNodeToImport, targetParent));
        }

        /// <summary>
        /// Registers a new IConfigurationNodeImporter
        /// </summary>
        /// <param name="configurationNodeImporter">The configuration importer to register</param>
        public void RegisterConfigurationNodeImporter(IConfigurationNodeImporter configurationNodeImporter)
        {
            // Contains uses the importer's Equals. Registering the same instance twice throws, and
            // the list is left unchanged.
            if (_configurationNodeImporters.Contains(configurationNodeImporter))
            {
                throw new InvalidOperationException("This configuration node importer is already registered");
            } // end if

            _configurationNodeImporters.Add(configurationNodeImporter);
        }
    }
}
