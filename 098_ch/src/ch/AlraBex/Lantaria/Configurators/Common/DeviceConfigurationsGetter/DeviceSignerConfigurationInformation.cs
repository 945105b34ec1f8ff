/*
 * Immutable holder for a device configuration text, its configuration id and the CRC bytes of its
 * protection function, all set once in the constructor; the byte array is stored as given.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.DeviceConfigurationsGetter
{

    public class DeviceSignerConfigurationInformation {
        public DeviceSignerConfigurationInformation(string deviceConfiguration, int configurationId, byte[] protectionFunctionCrc) {
            DeviceConfiguration = deviceConfiguration;
            ConfigurationId = configurationId;
            ProtectionFunctionCrc = protectionFunctionCrc;
        }

        public string DeviceConfiguration { get; }

        public int ConfigurationId { get; }

        public byte[] ProtectionFunctionCrc { get; }
    }

}
