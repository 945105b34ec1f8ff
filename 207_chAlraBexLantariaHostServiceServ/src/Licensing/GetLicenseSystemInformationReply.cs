using ch.AlraBex.Lantaria.Licensing;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    [ProtoContract]
    public class GetLicenseSystemInformationReply
    {
        [ProtoMember(1)]
        public LicenseSystemInformation SystemInformation { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetLicenseSystemInformationReply" /> class.
        /// </summary>
        private GetLicenseSystemInformationReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetLicenseSystemInformationReply" /> class.
        /// </summary>
        /// <param name="systemInformation">The system information.</param>
        public GetLicenseSystemInformationReply(LicenseSystemInformation systemInformation)
        {
            SystemInformation = systemInformation;
        }
    }
}
