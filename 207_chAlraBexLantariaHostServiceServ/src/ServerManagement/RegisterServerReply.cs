using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Acknowledgement to a request for registering a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class RegisterServerReply
    {
        [ProtoMember(1)]
        public ServerDescription Description { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterServerReply" /> class.
        /// </summary>
        private RegisterServerReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterServerReply" /> class.
        /// </summary>
        /// <param name="description">The server description.</param>
        public RegisterServerReply(ServerDescription description)
        {
            Description = description;
        }
    }
}
