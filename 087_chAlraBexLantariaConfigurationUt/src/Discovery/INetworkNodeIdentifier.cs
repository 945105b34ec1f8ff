using JetBrains.Annotations;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents the interface to access to a network node identifier. 
    /// </summary>
    [PublicAPI]
    public interface INetworkNodeIdentifier
    {
        /// <summary>
        /// Node's name. For CMC, mDNS service name. Unique in network
        /// </summary>
        String NodeName { get; }
        
        /// <summary>
        /// Network Node Type, e.g. CMC , HMS
        /// </summary>
        Guid NetworkNodeType { get; }
    }
}
