using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a request for creating a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class CreateServerRequest
    {

        /// <summary>
        /// Gets the modbus server description.
        /// </summary>
        /// <value>
        /// The modbus server description.
        /// </value>
        [ProtoMember(1)]
        public ModbusServerDescription ServerDescription { get; private set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="CreateServerRequest" /> class.
        /// </summary>
        private CreateServerRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateServerRequest" /> class.
        /// </summary>
        /// <param name="serverDescription">The modbus server description.</param>
        public CreateServerRequest(ModbusServerDescription serverDescription)
        {
            ServerDescription = serverDescription;
        }
    }
}
