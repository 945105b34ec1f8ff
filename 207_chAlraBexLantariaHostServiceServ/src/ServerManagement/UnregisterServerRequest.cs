using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Represents a request for unregistering a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class UnregisterServerRequest
    {
        /// <summary>
        /// Gets the server name.
        /// </summary>
        /// <value>
        /// The server name.
        /// </value>
        [ProtoMember(1)]
        public string ServerName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnregisterServerRequest" /> class.
        /// </summary>
        private UnregisterServerRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnregisterServerRequest" /> class.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        public UnregisterServerRequest(string serverName)
        {
            ServerName = serverName;
        }
    }
}
