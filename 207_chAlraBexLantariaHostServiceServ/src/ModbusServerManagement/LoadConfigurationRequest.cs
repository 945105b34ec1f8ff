using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a request for loading a configuration file.
    /// </summary>
    [ProtoContract]
    public class LoadConfigurationRequest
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
        /// Gets the name of the server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        [ProtoMember(2)]
        public string ServerName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadConfigurationRequest" /> class.
        /// </summary>
        private LoadConfigurationRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadConfigurationRequest" /> class.
        /// </summary>
        /// <param name="configurationContent">The configuration content.</param>
        /// <param name="serverName">The name of the server.</param>
        public LoadConfigurationRequest(byte[] configurationContent, string serverName)
        {
            ConfigurationContent = configurationContent;
            ServerName = serverName;
        }
    }
}
