using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents a grouping of network services of a specific network node
    /// </summary>
    [PublicAPI]
    public interface INetworkNodeService
    {
        /// <summary>
        /// Event raised when the end points have changed.
        /// </summary>
        event EventHandler<INetworkNodeService, EventArgs> EndPointsChanged;
        
        /// <summary>
        /// Network services that are bundled in the node service
        /// </summary>
        IEnumerable<INetworkService> NetworkServices { get; }

        /// <summary>
        /// End points of this node service
        /// </summary>
        IEnumerable<IPEndPoint> EndPoints { get; }

        /// <summary>
        /// Check if the network node service is reachable.
        /// </summary>
        /// <returns>True if reachable.</returns>
        bool IsReachable();

        /// <summary>
        /// Tries to resolve an endpoint of the node service
        /// </summary>
        /// <param name="cancellationToken">cancellation token stopping the resolution attempt</param>
        /// <param name="endPoints">resolved end points</param>
        /// <returns><see langword="true"/> if resolution succeeded, <see langword="false"/> otherwise. <br/>
        /// The out parameter <paramref name="endPoints"/> isn't set to <see langword="null"/> if the function returns false.
        /// </returns>
        bool TryResolveEndPoints(CancellationToken cancellationToken, out IEnumerable<IPEndPoint> endPoints);
        
        /// <summary>
        /// Tries to resolve an endpoint of the node service
        /// </summary>
        /// <param name="hostNameOrAddress">host name or address</param>
        /// <param name="portNumber">port number</param>
        /// <param name="endPoints">resolved end points</param>
        /// <returns><see langword="true"/> if resolution succeeded, <see langword="false"/> otherwise. <br/>
        /// The out parameter <paramref name="endPoints"/> isn't set to <see langword="null"/> if the function returns false.
        /// </returns>
        bool TryResolveEndPoints(string hostNameOrAddress, int portNumber, out IEnumerable<IPEndPoint> endPoints);
    }
}
