using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    /// <summary>
    /// Interface for a connector configuration that corresponds to a device discovered using the network discovery services.
    /// </summary>
    public interface IDiscoveredDataInterfaceConnectorConfiguration : IConnectorConfiguration
    {
        /// <summary>
        /// The network node identifier of the discovered device.
        /// </summary>
        INetworkNodeIdentifier NetworkNodeIdentifier { get; }

        /// <summary>
        /// The serial number of the discovered device.
        /// </summary>
        String SerialNumber { get; }

        /// <summary>
        /// The network node that corresponds to the discovered device.  May be null if there was no node present at the last discovery cycle.
        /// </summary>
        INetworkNode NetworkNode { get; }
    }
}
