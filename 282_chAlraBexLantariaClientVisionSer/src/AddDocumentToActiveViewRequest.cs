/*
 * Request message naming a document type by its system name, plus an optional document name, sent
 * as protobuf-net string fields 1 and 2.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class AddDocumentToActiveViewRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public String DocumentTypeSystemName { get; private set; }

        [ProtoBuf.ProtoMember(2)]
        public String DocumentName { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private AddDocumentToActiveViewRequest()
        {
        }

        /// <summary>
        /// DocumentName defaults to null. A null string is left off the wire, so the receiver also
        /// reads null.
        /// </summary>
        public AddDocumentToActiveViewRequest(String documentTypeSystemName, String documentName = null)
        {
            DocumentTypeSystemName = documentTypeSystemName;
            DocumentName = documentName;
        }
    }
}
