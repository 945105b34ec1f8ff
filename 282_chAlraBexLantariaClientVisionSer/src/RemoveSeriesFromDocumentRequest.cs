/*
 * Request message pairing a document Guid (field 1) with a data entity identifier (field 2), the
 * same shape as the add-series request. The tags are part of the wire format, so changing them
 * breaks peers.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class RemoveSeriesFromDocumentRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public System.Guid DocumentId
        {
            get; private set;
        }

        /// <summary>
        /// The property is typed as an interface, so deserializing it needs a concrete type the
        /// serializer can resolve.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public ILantariaDataEntityIdentifier DataEntityIdentifier
        {
            get; private set;
        }

        // ReSharper disable once UnusedMember.Local
        private RemoveSeriesFromDocumentRequest()
        {
        }

        public RemoveSeriesFromDocumentRequest(System.Guid documentId, ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            DocumentId = documentId;
            DataEntityIdentifier = dataEntityIdentifier;
        }
    }
}
