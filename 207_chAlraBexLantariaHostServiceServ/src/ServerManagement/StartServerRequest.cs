using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Represents a request for starting a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class StartServerRequest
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
        /// Initializes a new instance of the <see cref="StartServerRequest" /> class.
        /// </summary>
        private StartServerRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartServerRequest" /> class.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        public StartServerRequest(string serverName)
        {
            ServerName = serverName;
        }
    }
}
