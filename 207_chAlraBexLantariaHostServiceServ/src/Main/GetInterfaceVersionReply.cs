using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.HostService.Services.Main
{
    /// <summary>
    /// Represents a response to a request to the GetInterfaceVersion method.
    /// </summary>
    [ProtoContract]
    public class GetInterfaceVersionReply
    {
        /// <summary>
        /// Gets the host service's current version.
        /// </summary>
        [ProtoMember(1)]
        public Version Version { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetInterfaceVersionReply" /> class.
        /// </summary>
        private GetInterfaceVersionReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetInterfaceVersionReply" /> class.
        /// </summary>
        /// <param name="version">Represents the host service's current version.</param>
        public GetInterfaceVersionReply(Version version)
        {
            Version = version;
        }
    }
}
