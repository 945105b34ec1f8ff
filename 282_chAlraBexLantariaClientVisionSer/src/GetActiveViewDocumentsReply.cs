/*
 * Reply message listing documents as a DocumentInfo array in field 1. An empty array puts nothing
 * on the wire, so a receiver can get null instead.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class GetActiveViewDocumentsReply
    {
        [ProtoBuf.ProtoMember(1)]
        public DocumentInfo[] Documents { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private GetActiveViewDocumentsReply()
        {
        }

        public GetActiveViewDocumentsReply(DocumentInfo[] documents)
        {
            Documents = documents;
        }
    }
}
