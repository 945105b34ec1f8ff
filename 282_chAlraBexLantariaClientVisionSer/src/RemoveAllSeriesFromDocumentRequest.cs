/*
 * Request message identifying a document only by its Guid in field 1. The private parameterless
 * constructor is there so protobuf-net can create an instance during deserialization.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class RemoveAllSeriesFromDocumentRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public System.Guid DocumentId
        {
            get; private set;
        }

        // ReSharper disable once UnusedMember.Local
        private RemoveAllSeriesFromDocumentRequest()
        {
        }

        public RemoveAllSeriesFromDocumentRequest(System.Guid documentId)
        {
            DocumentId = documentId;
        }
    }
}
