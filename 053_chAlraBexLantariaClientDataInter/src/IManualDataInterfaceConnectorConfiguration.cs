using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    /// <summary>
    /// Interface for a connector configuration that is specified manually.
    /// </summary>
    public interface IManualDataInterfaceConnectorConfiguration : IConnectorConfiguration
    {
        /// <summary>
        /// The host name, IPV4 address or IPV6 address of the device.
        /// </summary>
        String HostNameOrIpAddress { get; }
    }
}
