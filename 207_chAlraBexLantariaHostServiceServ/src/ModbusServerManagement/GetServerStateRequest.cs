using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a request for retrieving the Modbus server state.
    /// </summary>
    [ProtoContract]
    public class GetServerStateRequest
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
        /// Initializes a new instance of the <see cref="GetServerStateRequest" /> class.
        /// </summary>
        private GetServerStateRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetServerStateRequest" /> class.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        public GetServerStateRequest(string serverName)
        {
            ServerName = serverName;
        }
    }
}
