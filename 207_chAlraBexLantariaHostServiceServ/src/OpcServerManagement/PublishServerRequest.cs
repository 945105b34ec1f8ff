using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    /// <summary>
    /// Defines the request for publishing the OPC and OPC-HDA servers represented by the specified OPC server application identifier.
    /// </summary>
    [ProtoContract]
    public class PublishServerRequest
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
        /// Initializes a new instance of the <see cref="PublishServerRequest"/> class. This constructor is required for Protobuf-net serialization.
        /// </summary>
        private PublishServerRequest()
        {
            // Requried for Protobuf-net
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PublishServerRequest" /> class.
        /// </summary>
        /// <param name="liveDataAccessApplicationId">The identifier of the LANTARIA Live Data Access application.</param>
        /// <param name="historicalDataAccessApplicationId">The identifier of the LANTARIA Historical Data Access application.</param>
        public PublishServerRequest(Guid liveDataAccessApplicationId, Guid historicalDataAccessApplicationId)
        {
            LiveDataAccessApplicationId = liveDataAccessApplicationId;
            HistoricalDataAccessApplicationId = historicalDataAccessApplicationId;
        }
    }
}
