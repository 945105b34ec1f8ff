using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Acknowledgement to a request for creating a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class CreateServerReply
    {
        [ProtoMember(1)]
        public ServerDescription Description { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateServerReply" /> class.
        /// </summary>
        private CreateServerReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateServerReply" /> class.
        /// </summary>
        /// <param name="description">The server description.</param>
        public CreateServerReply(ServerDescription description)
        {
            Description = description;
        }
    }
}
