/*
 * Reply message returning a document's Guid. protobuf-net creates it through the private
 * parameterless constructor and then sets DocumentId from field 1.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class AddDocumentToActiveViewReply
    {
        [ProtoBuf.ProtoMember(1)]
        public Guid DocumentId { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private AddDocumentToActiveViewReply()
        {
        }

        public AddDocumentToActiveViewReply(Guid documentId)
        {
            DocumentId = documentId;
        }
    }
}
