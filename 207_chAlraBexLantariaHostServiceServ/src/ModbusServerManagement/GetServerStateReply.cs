using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a response to a request for getting the Modbus server state.
    /// </summary>
    [ProtoContract]
    public class GetServerStateReply
    {
        /// <summary>
        /// Gets the server state.
        /// </summary>
        /// <value>
        /// The server state.
        /// </value>
        [ProtoMember(1)]
        public ModbusServerState ServerState { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetServerStateReply" /> class.
        /// </summary>
        private GetServerStateReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetServerStateReply" /> class.
        /// </summary>
        /// <param name="serverState">State of the server.</param>
        public GetServerStateReply(ModbusServerState serverState)
        {
            ServerState = serverState;
        }
    }
}
