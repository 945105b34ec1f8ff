using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a server state change notification.
    /// </summary>
    [ProtoContract]
    public class ServerStateChangeNotification
    {
        [ProtoMember(1)]
        public ModbusServerDescription ServerDescription { get; private set; }


        [ProtoMember(2)]
        public ModbusServerRegistrationState RegistrationState { get; private set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="ServerStateChangeNotification"/> class.
        /// </summary>
        private ServerStateChangeNotification()
        {
            // Requried for Protobuf-net
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerStateChangeNotification" /> class.
        /// </summary>
        /// <param name="serverDescription">The modbus server description.</param>
        /// <param name="registrationState">The state of the registration.</param>
        public ServerStateChangeNotification(ModbusServerDescription serverDescription, ModbusServerRegistrationState registrationState)
        {
            ServerDescription = serverDescription;
            RegistrationState = registrationState;
        }
    }
}
