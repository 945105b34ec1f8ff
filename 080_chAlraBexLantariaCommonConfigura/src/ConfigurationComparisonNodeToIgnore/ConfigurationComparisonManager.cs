/*
 * Compares two XML configuration strings while ignoring node paths supplied by registered
 * factories. For a given device, configuration type and section, each factory that applies
 * contributes paths built with the "mps" namespace prefix; duplicates are removed and XmlComparer
 * does the comparison. Only factories registered before a comparison affect it.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore
{
    public class ConfigurationComparisonManager
    {
        public const string NAMESPACE = "mps";

        /// <summary>
        /// Created once when the type is initialized; the private constructor prevents any other
        /// instance.
        /// </summary>
        public static ConfigurationComparisonManager Instance { get; } = new ConfigurationComparisonManager();

        /// <summary>
        /// A set, so registering the same factory twice has no further effect.
        /// </summary>
        private readonly HashSet<IConfigurationComparisonNodeToIgnoreFactory> _factories = new HashSet<IConfigurationComparisonNodeToIgnoreFactory>();

        private ConfigurationComparisonManager()
        {
        }

        /// <summary>
        /// Knowing a device and a configuration, the possible node that need to be ignore are found
        /// </summary>
        /// <returns></returns>
        public bool AreConfigurationEquals(string configurationA, string configurationB, IDevice targetDevice, ConfigurationType configurationType, ConfigurationSection configurationSection)
        {
            IEnumerable<string> pathToIgnores = GetPathToIgnores(targetDevice, configurationType, configurationSection);
           return XmlComparer.AreXmlAsStringEquals(configurationA, configurationB, pathToIgnores, NAMESPACE);

        }

        /// <summary>
        /// Permit to register any IConfigurationComparisonNodeToIgnoreFactory with his IConfigurationComparisonNodeToIgnore
        /// </summary>
        /// <param name="factory"></param>
        public void Register(IConfigurationComparisonNodeToIgnoreFactory factory)
        {
            _factories.Add(factory);
        }

        private IEnumerable<string> GetPathToIgnores(IDevice device, ConfigurationType configurationType, ConfigurationSection configurationSection)
        {
            // ToList materializes the paths, so the factory set is read once per comparison.
            IEnumerable<string> pathToIgnore = _factories
                .Where(f => f.IsApplicable(device, configurationType, configurationSection))
                .SelectMany(f => f.GetPathToIgnore(NAMESPACE))
                .Distinct().ToList();
            return pathToIgnore;
        }
    }
}
