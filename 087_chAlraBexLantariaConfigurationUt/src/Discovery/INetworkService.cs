using System;
using System.Collections.Generic;
using System.Net;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents an IP network service that is discovered either by Bonjour or by a direct scan of an IP address
    /// </summary>
    [PublicAPI]
    public interface INetworkService
    {
        /// <summary>
        /// Event raised when the end points have changed.
        /// </summary>
        event EventHandler<INetworkService, EventArgs> EndPointsChanged;
        
        /// <summary>
        /// Event raised when the Parameter have changed.
        /// </summary>
        event EventHandler<INetworkService, EventArgs<String, String, String> > ParametersChanges;
        
        /// <summary>
        /// Identifier of Network Node
        /// </summary>
        INetworkNodeIdentifier NodeIdentifier { get; }
        
        /// <summary>
        /// Remote End Points of this service
        /// </summary>
        IEnumerable<IPEndPoint> RemoteEndPoints { get; }
        
        /// <summary>
        /// Port of this service
        /// </summary>
        Int32 Port { get; }
        
        /// <summary>
        /// Host name of this service
        /// </summary>
        String? HostName { get; }
        
        /// <summary>
        /// Resolve host address in end point
        /// </summary>
        void ResolveAddress();
        
        /// <summary>
        /// Returns the IP address of the interfaces on the local host to be able to communicate with the service represented by the service endpoint provided.
        /// </summary>
        /// <param name="serviceEndpoint">Service end point</param>
        /// <param name="interfaceToHost">Found interface to host</param>
        /// <returns>True if found.</returns>
        Boolean TryGetInterfaceToHost(IPEndPoint serviceEndpoint, out IPAddress? interfaceToHost);
    }
}
