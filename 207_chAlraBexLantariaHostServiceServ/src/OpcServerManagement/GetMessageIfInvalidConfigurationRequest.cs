using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    /// <summary>
    /// Defines the request for retrieving information about the oracle of a configuration for validation purposes.
    /// </summary>
    [ProtoContract]
    public class GetMessageIfInvalidConfigurationRequest
    {
        /// <summary>
        /// Gets the binary content of the configuration file.
        /// </summary>
        /// <value>
        /// The configuration content.
        /// </value>
        [ProtoMember(1)]
        public byte[] ConfigurationContent { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetMessageIfInvalidConfigurationRequest"/> class. This constructor is required for Protobuf-net serialization.
        /// </summary>
        private GetMessageIfInvalidConfigurationRequest()
        {
            // Requried for Protobuf-net
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetMessageIfInvalidConfigurationRequest"/> class.
        /// </summary>
        /// <param name="configurationContent">Content of the configuration.</param>
        public GetMessageIfInvalidConfigurationRequest(byte[] configurationContent)
        {
            ConfigurationContent = configurationContent;
        }
    }
}
