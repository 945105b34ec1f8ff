using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a request for deleting a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class DeleteServerRequest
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
        /// Initializes a new instance of the <see cref="DeleteServerRequest" /> class.
        /// </summary>
        private DeleteServerRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteServerRequest" /> class.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        public DeleteServerRequest(string serverName)
        {
            ServerName = serverName;
        }
    }
}
