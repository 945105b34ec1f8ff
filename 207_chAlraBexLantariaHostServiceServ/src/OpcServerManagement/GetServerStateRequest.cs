using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement
{
    /// <summary>
    /// Defines the request for retrieving the state of the OPC Server.
    /// </summary>
    [ProtoContract]
    public class GetServerStateRequest
    {
        /// <summary>
        /// Gets the identifier of the LANTARIA Live Data Access application.
        /// </summary>
        /// <value>
        /// The LANTARIA Live Data Access application identifier.
        /// </value>
        [ProtoMember(1)]
        public Guid ApplicationId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetServerStateRequest"/> class. This constructor is required for Protobuf-net serialization.
        /// </summary>
        private GetServerStateRequest()
        {
            // Requried for Protobuf-net
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetServerStateRequest"/> class.
        /// </summary>
        /// <param name="applicationId">The identifier of the LANTARIA Live Data Access Application.</param>
        public GetServerStateRequest(Guid applicationId)
        {
            ApplicationId = applicationId;
        }
    }
}
