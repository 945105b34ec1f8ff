using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents a factory that create a <see cref="INetworkNodeIdentifier"/>
    /// </summary>
    [PublicAPI]
    public interface INetworkNodeIdentifierFactory
    {
        /// <summary>
        /// Checks if network node identifier is supported for a given configuration node type.
        /// </summary>
        /// <param name="configurationNodeType">configuration node type</param>
        /// <returns><see langword="true" /> if supported; otherwise, <see langword="false" />.</returns>
        bool IsSupported(ConfigurationNodeType configurationNodeType);

        /// <summary>
        /// Check if a device is supported.
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>True is supported</returns>
        bool IsSupported(IDevice device);

        /// <summary>
        /// Create network node identifier from serial number
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber);
    }
}
