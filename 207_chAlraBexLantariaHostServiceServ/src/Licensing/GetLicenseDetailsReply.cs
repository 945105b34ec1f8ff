using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    /// <summary>
    /// Represents a response to a request for details about the license.
    /// </summary>
    [ProtoContract]
    public class GetLicenseDetailsReply
    {
        [ProtoMember(1)]
        public string Details { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetLicenseDetailsReply" /> class.
        /// </summary>
        private GetLicenseDetailsReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetLicenseDetailsReply" /> class.
        /// </summary>
        /// <param name="details">The details about the license.</param>
        public GetLicenseDetailsReply(string details)
        {
            Details = details;
        }
    }
}
