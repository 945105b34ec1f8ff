using System;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Base Interface of an IS2 Network Node Discovery System. A Network Node Discovery system finds LANTARIA Network Nodes (
    /// i.e. Transient Data Collectors or CMC) and raises events When Network Node are either found or lost.
    /// </summary>
    [PublicAPI]
    public interface INetworkNodeProvider : IDisposable
    {
        /// <summary>
        /// Event raised when a Network Node is found
        /// </summary>
        event Action<INetworkNodeProvider, EventArgs<INetworkNode>> NetworkNodeFound;
        
        /// <summary>
        /// Event raised when a Network Node said his last good-bye. 
        /// </summary>
        event Action<INetworkNodeProvider, EventArgs<INetworkNode>> NetworkNodeLost;
        
        /// <summary>
        /// True if discovery started, i.e. if the Network Node Provider is listening.
        /// </summary>
        bool Started { get; }
        
        /// <summary>
        /// Get type of the network node compatible with this network provider.
        /// </summary>
        Guid CompatibleNetworkNodeType { get; }

        /// <summary>
        /// Start Discovery. No-op if discovery has already started.
        /// </summary>
        void StartDiscovery();

        /// <summary>
        /// Stop Discovery. No-op if discovery has already stopped.
        /// </summary>
        void StopDiscovery();

        /// <summary>
        /// Force a full refresh of all known Network Nodes:
        /// <br/>- The network node provider will ask for the status of all known nodes again
        /// <br/>- If a network node object does not reply, the network node provider will consider it lost
        /// </summary>
        /// <remarks>
        /// This method is typically used after a connection was re-established with a known node.
        /// </remarks>
        void ForceFullRefresh();
    }
}
