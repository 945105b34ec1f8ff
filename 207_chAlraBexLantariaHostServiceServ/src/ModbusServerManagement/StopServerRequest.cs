using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a request for stopping a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class StopServerRequest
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
        /// Initializes a new instance of the <see cref="StopServerRequest" /> class.
        /// </summary>
        private StopServerRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StopServerRequest" /> class.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        public StopServerRequest(string serverName)
        {
            ServerName = serverName;
        }
    }
}
