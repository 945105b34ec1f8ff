using ch.AlraBex.Lantaria.Licensing;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    /// <summary>
    /// Represents a response to a request for validating  a temporary license to a license file.
    /// </summary>
    [ProtoContract]
    public class ValidateTemporaryLicenseReply
    {
        /// <summary>
        /// Gets the system and file information.
        /// </summary>
        /// <value>
        /// The system and file information.
        /// </value>
        [ProtoMember(1)]
        public LicenseInstallationInformation InstallationInformation { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateTemporaryLicenseReply" /> class.
        /// </summary>
        private ValidateTemporaryLicenseReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateTemporaryLicenseReply" /> class.
        /// </summary>
        /// <param name="installationInformation">The system and file information.</param>
        public ValidateTemporaryLicenseReply(LicenseInstallationInformation installationInformation)
        {
            InstallationInformation = installationInformation;
        }
    }
}
