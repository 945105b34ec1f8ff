using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    /// <summary>
    /// Represents a response to a request fo installing a temporary license to a license file.
    /// </summary>
    [ProtoContract]
    public class InstallTemporaryLicenseReply
    {
        [ProtoMember(1)]
        public bool InstalledSuccessfully { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallTemporaryLicenseReply" /> class.
        /// </summary>
        private InstallTemporaryLicenseReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallTemporaryLicenseReply" /> class.
        /// </summary>
        /// <param name="installedSuccessfully">if set to <c>true</c> [installed successfully].</param>
        public InstallTemporaryLicenseReply(bool installedSuccessfully)
        {
            InstalledSuccessfully = installedSuccessfully;
        }
    }
}
