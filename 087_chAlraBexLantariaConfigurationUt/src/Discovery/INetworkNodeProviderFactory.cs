using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents a factory that creates a network node provider specific to a configuration node type. Allow to expose
    /// a device to the network and to discover other network nodes<br/>
    /// Create factories of <see cref="INetworkNodeProvider"/> which are shared objects.
    /// </summary>
    [PublicAPI]
    public interface INetworkNodeProviderFactory
    {
        /// <summary>
        /// Checks if network node provider is supported for a given configuration node type.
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
        /// Check if a network node is supported.
        /// </summary>
        /// <param name="networkNode">Network node.</param>
        /// <returns>True is supported.</returns>
        bool IsSupported(INetworkNode networkNode);

        /// <summary>
        /// Check if a network node identifier is supported.
        /// </summary>
        /// <param name="networkNodeIdentifier">Network node identifier.</param>
        /// <returns>True is supported.</returns>
        bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier);
	
        /// <summary>
        /// Creates a new instance of the specific network node provider to discover and expose devices with a maximum of nodes view with no limitation.
        /// </summary>
        /// <returns>A new instance of the network node provider for specified firmware generation.</returns>
        INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider();
    }
}
