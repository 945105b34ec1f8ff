using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    /// <summary>
    /// Represents a response to a request for the license file content.
    /// </summary>
    [ProtoContract]
    public class GetLicenseFileReply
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
        /// Initializes a new instance of the <see cref="GetLicenseFileReply" /> class.
        /// </summary>
        private GetLicenseFileReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetLicenseFileReply" /> class.
        /// </summary>
        /// <param name="fileContent">The file content.</param>
        public GetLicenseFileReply(byte[] fileContent)
        {
            FileContent = fileContent;
        }
    }
}
