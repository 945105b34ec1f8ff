using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents a node in a network, i.e. a CMC or an HMS. Composed of several services that may be available or not.
    /// </summary>
    public interface INetworkNode : IEquatable<INetworkNode>
    {
        /// <summary>
        /// Event raised when the service availability within this node has changed
        /// </summary>
        event EventHandler ServiceAvailabilityChanged;
        
        /// <summary>
        /// Name of this node
        /// </summary>
        string NodeName { get; }
        
        /// <summary>
        /// Serial number of this node
        /// </summary>
        string SerialNumber { get; }
        
        /// <summary>
        /// Identify a network node within a network
        /// </summary>
        INetworkNodeIdentifier Identifier { get; }
        
        /// <summary>
        /// Contained network services
        /// </summary>
        IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

        /// <summary>
        /// Add a network service to that node
        /// </summary>
        /// <param name="service">Service to be added</param>
        void AddService(INetworkService service);

        /// <summary>
        /// Delete a network service to that node
        /// </summary>
        /// <param name="service">Service to be deleted</param>
        void RemoveService(INetworkService service);
    }
}
