using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetGeneralStationDescription
{
    internal class GetGeneralStationDescriptionResponseMessage : DmsMessage
    {
        private readonly byte[] m_fileContent;
        public byte[] FileContent { get { return m_fileContent; } }

        public GetGeneralStationDescriptionResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandId.GetGeneralStationDescription;

            if (StatusId == 0x0001)
            {
                if (Sections.Contains(XnpWordSize.Word8))
                {
                    m_fileContent = Sections[XnpWordSize.Word8].Data;
                }
            }
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetGeneralStationDescriptionResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
