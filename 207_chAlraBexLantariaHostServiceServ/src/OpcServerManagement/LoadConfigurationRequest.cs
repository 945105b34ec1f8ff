using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    /// <summary>
    /// Defines the request for loading an OPC Server configuration file.
    /// </summary>
    [ProtoContract]
    public class LoadConfigurationRequest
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
        /// Gets the OPC Server descriptioin.
        /// </summary>
        /// <value>
        /// The <see cref="OpcServerDescription" />.
        /// </value>
        [ProtoMember(2)]
        public OpcServerDescription Description { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadConfigurationRequest"/> class. This constructor is required for Protobuf-net serialization.
        /// </summary>
        private LoadConfigurationRequest()
        {
            // Requried for Protobuf-net
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadConfigurationRequest"/> class.
        /// </summary>
        /// <param name="description">The OPC server description.</param>
        /// <param name="configurationContent">Content of the configuration.</param>
        public LoadConfigurationRequest(OpcServerDescription description, byte[] configurationContent)
        {
            ConfigurationContent = configurationContent;
            Description = description;
        }
    }
}
