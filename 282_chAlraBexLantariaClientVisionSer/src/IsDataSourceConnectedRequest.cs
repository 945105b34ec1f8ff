/*
 * Request message naming one data interface by its identifier in field 1. Because the property
 * type is an interface, reading it needs a concrete type the serializer can resolve.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class IsDataSourceConnectedRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public IDataInterfaceIdentifier DataInterfaceIdentifier { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private IsDataSourceConnectedRequest()
        {
        }

        public IsDataSourceConnectedRequest(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            DataInterfaceIdentifier = dataInterfaceIdentifier;
        }
    }
}
