using System.Collections.Generic;
using Opc.Ua;
using Opc.Ua.Server;

namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// The access criteria to use for a CallContext access.
    /// </summary>
    public interface IAccessGuardCriteria
    {
        /// <summary>
        /// Checks whether the request criteria with the events can be passed.
        /// </summary>
        /// <param name="requestHeader">The request header for the given service call.</param>
        /// <param name="session">The session corresponding to the given call.</param>
        /// <param name="serverInternal">The server internal.</param>
        /// <param name="clientAccessDescriptionDict">Dictionary for client description to count the number of sessions.</param>
        /// <returns>Returns true if the request criteria can pass, and false otherwise.</returns>
        bool PassRequest(
            RequestHeader requestHeader,
            Session session,
            IServerInternal serverInternal,
            Dictionary<string, ClientAccessDescription> clientAccessDescriptionDict);

        /// <summary>
        /// Updates the given reponse header.
        /// </summary>
        /// <param name="responseHeader">[In, Out] The response header.</param>
        /// <param name="session">The session.(can be an "one time session" if the client does not create a session).</param>
        /// <param name="serverInternal">The server internal component.</param>
        /// <param name="clientAccessDescriptionDict">Dictionary for client description to count the number of sessions.</param>
        void UpdateResponse(
            ResponseHeader responseHeader,
            Session session,
            IServerInternal serverInternal,
            Dictionary<string, ClientAccessDescription> clientAccessDescriptionDict);

        /// <summary>
        /// Removes all client access description objects from the given dictionary with sessions/
        /// connections that were already disconnected by the client.
        /// </summary>
        /// <param name="clientAccessDescriptionDict">Dictionary for client description to count the number of sessions.</param>
        void RemoveObsolete(Dictionary<string, ClientAccessDescription> clientAccessDescriptionDict);
    }
}
