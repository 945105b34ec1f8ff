using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    /// <summary>
    /// Represents a request for installing a temporary license to a license file.
    /// </summary>
    [ProtoContract]
    public class LoadTemporaryLicenseRequest
    {
        /// <summary>
        /// Gets the file content.
        /// </summary>
        /// <value>
        /// The file content.
        /// </value>
        [ProtoMember(1)]
        public byte[] FileContent { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadTemporaryLicenseRequest" /> class.
        /// </summary>
        private LoadTemporaryLicenseRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadTemporaryLicenseRequest" /> class.
        /// </summary>
        /// <param name="fileContent">The file content.</param>
        public LoadTemporaryLicenseRequest(byte[] fileContent)
        {
            FileContent = fileContent;
        }
    }
}
