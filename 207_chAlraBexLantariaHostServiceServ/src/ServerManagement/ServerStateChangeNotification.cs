using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Represents a server state change notification.
    /// </summary>
    [ProtoContract]
    public class ServerStateChangeNotification
    {
        [ProtoMember(1)]
        public ServerDescription ServerDescription { get; }

        [ProtoMember(2)]
        public RegistrationState RegistrationState { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerStateChangeNotification"/> class.
        /// </summary>
        private ServerStateChangeNotification()
        {
            // Required for Protobuf
        }

        public ServerStateChangeNotification(ServerDescription serverDescription, RegistrationState registrationState)
        {
            ServerDescription = serverDescription;
            RegistrationState = registrationState;
        }
    }
}
