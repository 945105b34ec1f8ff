using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents a service discovery system that detects LANTARIA Network Service
    /// </summary>
    [PublicAPI]
    public interface INetworkServiceBrowser : IDisposable
    {
        /// <summary>
        /// Event raised when an LANTARIA network service is discovered 
        /// </summary>
        event EventHandler<INetworkServiceBrowser, EventArgs<INetworkService>> ServiceFound;
        
        /// <summary>
        /// Event raised when an LANTARIA network service said his last good-bye
        /// </summary>
        event EventHandler<INetworkServiceBrowser, EventArgs<INetworkService>> ServiceLost;
        
        /// <summary>
        /// All found services
        /// </summary>
        IEnumerable<INetworkService> AvailableServices { get; }

        /// <summary>
        /// Force a full refresh of found services
        /// </summary>
        /// <remarks>
        /// This is typically used when a communication channel was resettled
        /// The Network Service broadcaster must re-broadcast all services.
        /// </remarks>
        void ForceFullRefresh();
    }
}
