using ch.AlraBex.Lantaria.Licensing;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    /// <summary>
    /// Represents a response to a request for the current state of license.
    /// </summary>
    [ProtoContract]
    public class GetLicenseStateReply
    {
        [ProtoMember(1)]
        public LicenseMode LicenseMode { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetLicenseStateReply" /> class.
        /// </summary>
        private GetLicenseStateReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetLicenseStateReply" /> class.
        /// </summary>
        /// <param name="licenseMode">The license mode.</param>
        public GetLicenseStateReply(LicenseMode licenseMode)
        {
            LicenseMode = licenseMode;
        }
    }
}
