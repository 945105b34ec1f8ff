using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    /// <summary>
    /// Represents a response to a request for getting  the details about the temporary license.
    /// </summary>
    [ProtoContract]
    public class GetTemporaryLicenseDetailsReply
    {
        [ProtoMember(1)]
        public string Details { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetTemporaryLicenseDetailsReply" /> class.
        /// </summary>
        private GetTemporaryLicenseDetailsReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetTemporaryLicenseDetailsReply" /> class.
        /// </summary>
        /// <param name="details">The details about the temporary license.</param>
        public GetTemporaryLicenseDetailsReply(string details)
        {
            Details = details;
        }
    }
}
