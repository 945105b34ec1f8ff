using System;
using System.Collections.Generic;
using System.Threading;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Generic Interface of an IS2 Network Node Discovery System managing network node defined by their type <typeparamref name="TNetworkNode"/>.
    /// </summary>
    /// <typeparam name="TNetworkNode">Type of the network node included <see cref="INetworkNodeProvider{TNetworkNode}"/> that inherit from <see cref="INetworkNode"/></typeparam>
    [PublicAPI]
    public interface INetworkNodeProvider<out TNetworkNode>: INetworkNodeProvider
        where TNetworkNode: INetworkNode
    {
        /// <summary>
        /// Collection of all available network node found or explicitly resolved.
        /// </summary>
        IEnumerable<TNetworkNode> AvailableNetworkNodes { get; }

        /// <summary>
        /// Identifier of this network node provider.
        /// </summary>
        Guid NetworkNodeProviderIdentifier { get; }

        /// <summary>
        /// Try to resolve a network node service through it's identifier. The resolution is performed if the network node identifier is not connected. Else this function will fail
        /// without a name resolution would occurrenced
        /// </summary>
        /// <param name="nodeServiceIdentifier">The network node service identifier that is to be resolved</param>
        /// <param name="nodeServiceType">Type of the node service that is to be resolved.</param>        
        /// <param name="cardResolvingTimeout">The card name resolving timeout</param>
        /// <param name="service">The resolved network node service</param>
        /// <typeparam name="TNetworkNodeService">Type of the network node service that shall be return.<br/>
        /// For compatibility issues with .NET 2.0 he generic probably needs to be cast to a TServerType, i.e.
        /// <c>var transientDataCollectorServerCasted = (TServerType)server</c></typeparam>
        /// <returns><see langword="true"/> if resolution succeeded, <see langword="false"/> otherwise. <br/>
        /// The out parameter <paramref name="service"/> isn't set to <see langword="null"/> if the function returns false.
        /// </returns>
        bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier,
            NetworkNodeServiceType nodeServiceType,
            TimeSpan cardResolvingTimeout, out TNetworkNodeService service) where TNetworkNodeService : INetworkNodeService;

        /// <summary>
        /// Try to resolve a network node service through it's identifier. The resolution is performed if the network node identifier is not connected. Else this function will fail
        /// without a name resolution would occur.
        /// </summary>
        /// <param name="nodeServiceIdentifier">The network node service identifier that is to be resolved</param>
        /// <param name="nodeServiceType">The network node service type that is to be resolved</param>
        /// <param name="cancellationToken">Cancelation token.</param>
        /// <param name="service">The resolved network node service</param>
        /// <typeparam name="TNetworkNodeService">Type of the network node service that shall be return.</typeparam>
        /// <returns><see langword="true"/> if resolution succeeded, <see langword="false"/> otherwise. <br/>
        /// The out parameter <paramref name="service"/> isn't set to <see langword="null"/> if the function returns false.
        /// </returns>
        bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier,
            NetworkNodeServiceType nodeServiceType,
            CancellationToken cancellationToken, out TNetworkNodeService service) where TNetworkNodeService : INetworkNodeService;
	
        /// <summary>
        /// Tries to resolve the corresponding node of the device, e.g. its service to get endpoints
        /// <see cref="IDevice.ConfigurationNodeType"/>, serial number see <see cref="IDevice.SerialNumber"/>
        /// Resolution shouldn't freeze the thread.
        /// </summary>
        /// <param name="device">IDevice instance with set .ConfigurationNodeType and .SerialNumber</param>
        /// <param name="timeout">Time out time if there is no answer</param>
        /// <param name="networkNode">out -> the resolved network node</param>
        /// <returns>Success of the resolution.</returns>
        bool TryResolveMainServiceNetworkNode(IConnectableDevice device, TimeSpan timeout, out INetworkNode networkNode);

        /// <summary>
        /// Try to resolve the corresponding network node of a device, i.e. retrieves its network node services
        /// See INetworkNodeService
        /// <see cref="IDevice.ConfigurationNodeType"/>, serial number see <see cref="IDevice.SerialNumber"/>
        /// </summary>
        /// <param name="device">IDevice instance with set .ConfigurationNodeType and .SerialNumber</param>
        /// <param name="cancellationToken">Cancelation Token.</param>
        /// <param name="networkNode">out -> the resolved network node</param>
        /// <returns>True if resolution succeed.</returns>
        bool TryResolveMainServiceNetworkNode(IConnectableDevice device, CancellationToken cancellationToken, out INetworkNode networkNode);

        /// <summary>
        /// Try to resolve the corresponding network node of DeviceS, i.e. retrieves its network node services
        /// See INetworkNodeService
        /// <see cref="IDevice.ConfigurationNodeType"/>, serial number see <see cref="IDevice.SerialNumber"/>
        /// </summary>
        /// <param name="devices"> list of IDevice instance with set .ConfigurationNodeType and .SerialNumber</param>
        /// <param name="cancellationToken">The cancelation token.</param>
        /// <param name="networkNodes">out -> the resolved network nodes</param>
        /// <returns>True on success.</returns>
        bool TryResolveMainServiceNetworkNodes(IEnumerable<IConnectableDevice> devices, CancellationToken cancellationToken, out List<INetworkNode> networkNodes);
    }
}
