/*
 * Keeps a process-wide list of connector configuration factories and picks one to build a
 * configuration from XML. Registration and lookup share one lock, so factories may be registered
 * from several threads. Lookup takes the first registered factory that accepts the reader's
 * current element name, so registration order decides when several factories accept it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices
{
    public static class ConnectorConfigurationsProvider
    {
        private static readonly object _lock = new object();
        private static readonly List<IConnectorConfigurationFactory> _connectorConfigurationFactories =
            new List<IConnectorConfigurationFactory>();

        public static void RegisterConnectorConfigurationFactory(IConnectorConfigurationFactory connectorConfigurationFactory)
        {
            lock (_lock)
            {
                _connectorConfigurationFactories.Add(connectorConfigurationFactory);
            }
        }

        public static bool TryGetConnectorConfiguration(XmlReader xmlReader, out IConnectorConfiguration connectorConfiguration)
        {
            lock (_lock)
            {
                var factory = _connectorConfigurationFactories.Where(factory => factory.IsSupported(xmlReader.LocalName)).FirstOrDefault();
                // When no factory claims the element, the out value is null and the caller gets
                // false.
                if (factory is null)
                {
                    connectorConfiguration = null;
                    return false;
                }
                connectorConfiguration = factory.CreateConnectorConfiguration(xmlReader);
                return true;
            }
        }

    }
}
