/*
 * A device connector that extracts the device configuration, its id and a protection function CRC
 * from configuration files. It then signs that configuration on the device over a socket for a
 * named operator.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Xnp
{
    public interface ISignableDeviceConnector : IDeviceConnector
    {
        void ExtractDeviceConfiguration(ConfigurationFileInfo[] configurationFileInfos, out string deviceConfiguration,
            out int configurationId, out byte[] protectionFunctionCrc);

        bool SignConfiguration(XnpTcpSocket socket, IConnectableDevice device, int configurationId,
            byte[] protectionFunctionCrc, string operatorName, string operatorPcId, out string errorMessage);
    }
}
