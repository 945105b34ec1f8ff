/*
 * Request message pairing a document Guid with a data entity identifier, serialized by
 * protobuf-net as fields 1 and 2. The private parameterless constructor exists so the serializer
 * can create an instance.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class AddSeriesToDocumentRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public System.Guid DocumentId
        {
            get; private set;
        }

        /// <summary>
        /// The property is typed as an interface, so the serializer must be able to resolve a
        /// concrete type for it when reading.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public ILantariaDataEntityIdentifier DataEntityIdentifier
        {
            get; private set;
        }

        // ReSharper disable once UnusedMember.Local
        private AddSeriesToDocumentRequest()
        {
        }

        public AddSeriesToDocumentRequest(System.Guid documentId, ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            DocumentId = documentId;
            DataEntityIdentifier = dataEntityIdentifier;
        }
    }
}
