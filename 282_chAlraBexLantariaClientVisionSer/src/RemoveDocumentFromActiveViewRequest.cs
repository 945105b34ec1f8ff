/*
 * Request message carrying the Guid of a document to remove from the active view. protobuf-net
 * fills the private setter after the private constructor runs.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class RemoveDocumentFromActiveViewRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public Guid DocumentId { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private RemoveDocumentFromActiveViewRequest()
        {
        }

        public RemoveDocumentFromActiveViewRequest(Guid documentId)
        {
            DocumentId = documentId;
        }
    }
}
