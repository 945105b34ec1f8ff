/*
 * Loads the data management Winform plugins once, in the static constructor, and exposes them
 * through Plugins. Factories come from component assemblies whose file names match the filter,
 * searched in all subdirectories, and each factory creates one plugin. Any exception during
 * loading is logged and swallowed, so Plugins then holds only the plugins added before the
 * failure, possibly none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.DataManagement.Common;


namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public static class DataManagementWinformPluginProvider
    {
        private static readonly List<IDataManagementWinformPlugin> _plugins = new List<IDataManagementWinformPlugin>();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataManagementWinformPluginProvider));


        static DataManagementWinformPluginProvider()
        {
            _logger.Trace("Loading data management plugin components");

            try
            {
                IEnumerable<IDataManagementWinformPluginFactory> dataManagementPluginFactories = ComponentLoader.LoadComponents<IDataManagementWinformPluginFactory>(
                   filters: "ch.AlraBex.Lantaria.DataManagement.*.Winform.dll",
                   searchOption: SearchOption.AllDirectories);

                foreach (IDataManagementWinformPluginFactory pluginFactory in dataManagementPluginFactories)
                {
                    _logger.Debug("  Create data management plugin component: " + pluginFactory.FactoryName);
                    _plugins.Add(pluginFactory.CreatePlugin());
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Controls creation failed!");
            }

            // Logged even after a failure, reporting how many plugins were actually added.
            _logger.Debug("Successfully loaded " + _plugins.Count.ToString() + " data management plugin components");
        }
        public static IEnumerable<IDataManagementWinformPlugin> Plugins
        {
            get { return _plugins; }
        }

    }

}
