using ch.AlraBex.Lantaria.SystemConfiguration;
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Contains the description of a LANTARIA server instance.
    /// </summary>
    /// <remarks>
    /// Each server instance has a unique identifier and is used to create a unique service name.
    /// Several configurations and database can be associated to a server instance.
    /// </remarks>
    [ProtoContract(AsReferenceDefault = true)]
    public class ServerDescription
    {
        /// <summary>
        /// Gets the instance name.
        /// </summary>
        /// <value>
        /// The instance name.
        /// </value>
        [ProtoMember(1)]
        public string InstanceName { get; private set; }

        /// <summary>
        /// Gets the file path of the server configuration.
        /// </summary>
        /// <value>
        /// The file path of the server configuration.
        /// </value>
        [ProtoMember(2)]
        public string ConfigFilePath { get; private set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        [ProtoMember(3)]
        public ServerState State { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerDescription"/> class.
        /// </summary>
        public ServerDescription()
        {
            // Required for protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerDescription" /> class.
        /// </summary>
        /// <param name="configFilePath">The file path.</param>
        /// <param name="serverName">Name of the server.</param>
        public ServerDescription(string configFilePath, string serverName)
        {
            ConfigFilePath = configFilePath;
            InstanceName = serverName.ToLower();
            State = ServerState.Unknown;
        }
    }
}
