using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    /// <summary>
    /// Represents a server state change notification.
    /// </summary>
    [ProtoContract]
    public class ServerStateChangeNotification
    {
        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        [ProtoMember(1)]
        public string ApplicationName { get; private set; }

        /// <summary>
        /// Gets the state of the registration.
        /// </summary>
        /// <value>
        /// The state of the registration.
        /// </value>
        [ProtoMember(2)]
        public OpcServerRegistrationState RegistrationState { get; private set; }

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
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="registrationState">The state of the registration.</param>
        public ServerStateChangeNotification(string applicationName, OpcServerRegistrationState registrationState)
        {
            ApplicationName = applicationName;
            RegistrationState = registrationState;
        }
    }
}
