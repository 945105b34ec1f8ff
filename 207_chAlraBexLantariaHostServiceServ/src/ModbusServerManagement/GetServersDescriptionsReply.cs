using ProtoBuf;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a response to a request for reading the server descriptions.
    /// </summary>
    [ProtoContract]
    public class GetServersDescriptionsReply
    {

        /// <summary>
        /// Gets the descriptions.
        /// </summary>
        /// <value>
        /// The server descriptions.
        /// </value>
        [ProtoMember(1)]
        public IEnumerable<ModbusServerDescription> Descriptions { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetServersDescriptionsReply" /> class.
        /// </summary>
        private GetServersDescriptionsReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetServersDescriptionsReply" /> class.
        /// </summary>
        /// <param name="descriptions">The server descriptions.</param>
        public GetServersDescriptionsReply(IEnumerable<ModbusServerDescription> descriptions)
        {
            Descriptions = descriptions;
        }
    }
}
