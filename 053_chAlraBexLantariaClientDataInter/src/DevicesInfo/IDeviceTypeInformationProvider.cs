using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
    /// <summary>
    /// Interface for a device type information provider.
    /// </summary>
    public interface IDeviceTypeInformationProvider
    {
        /// <summary>
        /// Gets the priority of the provider.
        /// </summary>
        Int32 Priority { get; }

        /// <summary>
        /// Indicates if the current instance can provide a device type information for the specified <see cref="INetworkNode"/>.
        /// </summary>
        /// <param name="networkNodeProvider">A reference to a network node provider from which the network node was provided.</param>
        /// <param name="networkNode">The instance of the network node for which a device type information is to be provided.</param>
        /// <returns>True if this provider provides a device type information for the specified network node, false otherwise.</returns>
        Boolean IsApplicable ( INetworkNodeProvider<INetworkNode> networkNodeProvider, INetworkNode networkNode );

        /// <summary>
        /// Indicates if the current instance can provide a device type information for the specified <see cref="INetworkNode"/>.
        /// </summary>
        /// <param name="networkNode">The instance of the network node for which a device type information is to be provided.</param>
        /// <returns>True if this provider provides a device type information for the specified network node, false otherwise.</returns>
        Boolean IsApplicable ( INetworkNode networkNode );

        /// <summary>
        /// Indicates if the current instance can provide a device type information for the specified <see cref="IDevice"/>.
        /// </summary>
        /// <param name="device">The instance of the device for which a device type information is to be provided.</param>
        /// <returns>True if this provider provides a device type information for the specified device, false otherwise.</returns>
        Boolean IsApplicable ( IDevice device );

        /// <summary>
        /// Gets the device type information for the specified network node provider.
        /// </summary>
        /// <param name="networkNodeProvider">A reference to a network node provider from which the network node was provided.</param>
        /// <returns>The device type information associated with the network node or null if it could not be provided.</returns>
        DeviceTypeInformation GetDeviceTypeInformation ( INetworkNodeProvider<INetworkNode> networkNodeProvider );

        /// <summary>
        /// Gets the device type information for the specified <see cref="INetworkNode"/>.
        /// </summary>
        /// <param name="networkNode">The instance of the network node for which to get the device type information.</param>
        /// <returns>The device type information associated with the network node or null if it could not be provided.</returns>
        DeviceTypeInformation GetDeviceTypeInformation ( INetworkNode networkNode );

        /// <summary>
        /// Gets the device type information for the specified <see cref="IDevice"/>.
        /// </summary>
        /// <param name="device">The instance of the device for which to get the device type information.</param>
        /// <param name="networkNodeIdentifier">The network identifier of that device.</param>
        /// <returns>The device type information associated with the network node or null if it could not be provided.</returns>
        DeviceTypeInformation GetDeviceTypeInformation ( IDevice device, Guid networkNodeIdentifier );
    }
}
