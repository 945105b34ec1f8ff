using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.HostService.Services.Main
{
    /// <summary>
    /// Represents a response to a request to the GetInformalVersion method.
    /// </summary>
    [ProtoContract]
    public class GetInformalVersionReply
    {
        /// <summary>
        /// Gets the description of the host service's version.
        /// </summary>
        [ProtoMember(1)]
        public string Version { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetInformalVersionReply" /> class.
        /// </summary>
        private GetInformalVersionReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetInformalVersionReply" /> class.
        /// </summary>
        /// <param name="version">Describes the host service's version.</param>
        public GetInformalVersionReply(string version)
        {
            Version = version;
        }
    }
}
