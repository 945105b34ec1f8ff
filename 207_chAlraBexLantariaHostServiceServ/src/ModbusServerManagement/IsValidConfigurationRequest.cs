using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a request for validation of a configuration file.
    /// </summary>
    [ProtoContract]
    public class IsValidConfigurationRequest
    {
        /// <summary>
        /// Gets the configuration content.
        /// </summary>
        /// <value>
        /// The configuration content.
        /// </value>
        [ProtoMember(1)]
        public byte[] ConfigurationContent { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsValidConfigurationRequest" /> class.
        /// </summary>
        private IsValidConfigurationRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsValidConfigurationRequest" /> class.
        /// </summary>
        /// <param name="configurationContent">The configuration content.</param>
        public IsValidConfigurationRequest(byte[] configurationContent)
        {
            ConfigurationContent = configurationContent;
        }
    }
}
