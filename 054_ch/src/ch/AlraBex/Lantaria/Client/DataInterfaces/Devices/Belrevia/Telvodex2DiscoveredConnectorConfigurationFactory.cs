/*
 * Holds the single factory instance that turns an XML card element into a discovered Telvodex2
 * connector configuration. The private constructor leaves Instance as the only instance, which the
 * loader registers with both connector configuration providers. The reader must be positioned on
 * the card element.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    //Serialization factory who would allow the generation of the right type of configuration object
    public class Telvodex2DiscoveredConnectorConfigurationFactory : IDiscoveredDataInterfaceConnectorConfigurationFactory
    {
        private Telvodex2DiscoveredConnectorConfigurationFactory()
        {
        }

        public IConnectorConfiguration GetConnectorConfiguration(XmlReader reader)
        {
            return new Telvodex2DiscoveredConnectorConfiguration(reader);
        }

        public static readonly Telvodex2DiscoveredConnectorConfigurationFactory Instance =
            new Telvodex2DiscoveredConnectorConfigurationFactory();
    }
}
