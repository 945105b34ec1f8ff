using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    /// <summary>
    /// Defines the request for deleting an application and its configuration for exposing OPC data,
    /// including the OPC server and OPC-HDA server configuration file and trigger file.
    /// This also includes the associated coniguration file.
    /// </summary>
    [ProtoContract]
    public class DeleteServerRequest
    {
        /// <summary>
        /// Gets the identifier of the LANTARIA Live Data Access application.
        /// </summary>
        /// <value>
        /// The LANTARIA Live Data Access application identifier.
        /// </value>
        [ProtoMember(1)]
        public Guid LiveDataAccessApplicationId { get; private set; }

        /// <summary>
        /// Gets the identifier of the LANTARIA Historical Data Access application.
        /// </summary>
        /// <value>
        /// The LANTARIA Historical Data Access application identifier.
        /// </value>
        [ProtoMember(2)]
        public Guid HistoricalDataAccessApplicationId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteServerRequest"/> class. This constructor is required for Protobuf-net serialization.
        /// </summary>
        private DeleteServerRequest()
        {
            // Requried for Protobuf-net
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteServerRequest" /> class.
        /// </summary>
        /// <param name="liveDataAccessApplicationId">The identifier of the LANTARIA Live Data Access application.</param>
        /// <param name="historicalDataAccessApplicationId">The identifier of the LANTARIA Historical Data Access application.</param>
        public DeleteServerRequest(Guid liveDataAccessApplicationId, Guid historicalDataAccessApplicationId)
        {
            LiveDataAccessApplicationId = liveDataAccessApplicationId;
            HistoricalDataAccessApplicationId = historicalDataAccessApplicationId;
        }
    }
}
