/*
 * Holds the single factory instance that turns an XML node element into a manual Telvodex2
 * connector configuration carrying the host value. The private constructor leaves Instance as the
 * only instance, which the loader registers with both connector configuration providers.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    //Serialization factory who would allow the generation of the right type of configuration object
    public class Telvodex2ManualConnectorConfigurationFactory : IManualDataInterfaceConnectorConfigurationFactory
    {
        private Telvodex2ManualConnectorConfigurationFactory()
        {
        }

        public IConnectorConfiguration GetConnectorConfiguration(XmlReader reader)
        {
            return new Telvodex2ManualConnectorConfiguration(reader);
        }

        public static readonly Telvodex2ManualConnectorConfigurationFactory Instance =
            new Telvodex2ManualConnectorConfigurationFactory();
    }
}
