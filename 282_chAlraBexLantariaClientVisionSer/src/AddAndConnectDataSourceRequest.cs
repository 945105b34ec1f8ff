/*
 * Request message holding one data interface identifier, serialized by protobuf-net. The private
 * parameterless constructor lets the serializer create an instance before it fills the private
 * setter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class AddAndConnectDataSourceRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public IDataInterfaceIdentifier DataInterfaceIdentifier { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private AddAndConnectDataSourceRequest()
        {
        }

        /// <summary>
        /// Stores the identifier as passed and does not reject null.
        /// </summary>
        public AddAndConnectDataSourceRequest(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            DataInterfaceIdentifier = dataInterfaceIdentifier;
        }
    }
}
