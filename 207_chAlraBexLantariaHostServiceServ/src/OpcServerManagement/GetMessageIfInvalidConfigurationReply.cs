using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    /// <summary>
    /// Defines the reply to the <see cref="GetMessageIfInvalidConfigurationRequest"/> message.
    /// </summary>
    [ProtoContract]
    public class GetMessageIfInvalidConfigurationReply
    {
        /// <summary>
        /// Gets the message indicating what the error is with the provided configuration.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        [ProtoMember(1)]
        public string Message { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetMessageIfInvalidConfigurationReply"/> class. This constructor is required for Protobuf-net serialization.
        /// </summary>
        private GetMessageIfInvalidConfigurationReply()
        {
            // Requried for Protobuf-net
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetMessageIfInvalidConfigurationReply"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public GetMessageIfInvalidConfigurationReply(string message)
        {
            Message = message;
        }
    }
}
