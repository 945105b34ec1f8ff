using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    /// <summary>
    /// Contains the description of an OPC server instance.
    /// </summary>
    /// <remarks>
    /// Each OPC server instance has a unique identifier. Several configurations and databases can be associated to an OPC server instance.
    /// </remarks>
    [ProtoContract(AsReferenceDefault = true)]
    public class OpcServerDescription
    {
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        [ProtoMember(1)]
        public OpcServerState State { get; set; }

        /// <summary>
        /// Gets or sets the LANTARIA Live Data Access application identifier.
        /// </summary>
        /// <value>
        /// The LANTARIA Live Data Access data access application identifier.
        /// </value>
        [ProtoMember(2)]
        public Guid LiveDataAccessApplicationId { get; set; }

        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        [ProtoMember(3)]
        public string ApplicationName { get; set; }

        /// <summary>
        /// Gets the OPC server identifier.
        /// </summary>
        /// <value>
        /// The OPC server identifier.
        /// </value>
        [ProtoMember(4)]
        public Guid ServerId { get; private set; }

        /// <summary>
        /// Gets or sets the name of the OPC server.
        /// </summary>
        /// <value>
        /// The name of the OPC server. The default server name is the node name.
        /// </value>
        [ProtoMember(5)]
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the name of the server database.
        /// </summary>
        /// <value>
        /// The name of the server database.
        /// </value>
        [ProtoMember(6)]
        public string ServerDatabaseFileName { get; set; }

        /// <summary>
        /// Gets or sets the LANTARIA Historical Data Access application identifier.
        /// </summary>
        /// <value>
        /// The LANTARIA Historical Data Access data access application identifier.
        /// </value>
        [ProtoMember(7)]
        public Guid HistoricalDataAccessApplicationId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcServerDescription"/> class.
        /// </summary>
        public OpcServerDescription()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcServerDescription" /> class.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="serverId">The server identifier.</param>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="databaseFileName">Name of the server database file.</param>
        public OpcServerDescription(string applicationName,
            Guid serverId, string serverName,
            string databaseFileName)
        {
            LiveDataAccessApplicationId = Guid.Empty;
            HistoricalDataAccessApplicationId = Guid.Empty;

            ApplicationName = applicationName;
            ServerId = serverId;
            ServerName = serverName;
            ServerDatabaseFileName = databaseFileName;
            State = OpcServerState.Unpublished;
        }
    }
}
