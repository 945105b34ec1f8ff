using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Represents a request for validation of a configuration file.
    /// </summary>
    [ProtoContract]
    public class IsValidConfigurationRequest
    {
        /// <summary>
        /// Gets the path to the configuration file.
        /// </summary>
        /// <value>
        /// The path to the configuration file.
        /// </value>
        [ProtoMember(1)]
        public string ConfigurationFilePath { get; private set; }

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
        /// <param name="configurationFilePath">The path to the configuration file.</param>
        public IsValidConfigurationRequest(string configurationFilePath)
        {
            ConfigurationFilePath = configurationFilePath;
        }
    }
}
