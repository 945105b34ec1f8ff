/*
 * Transfers a firmware image as command 0x0007, carrying the bytes unchanged in a Word32 section.
 * The incoming constructor accepts only status 0x00 and requires that section. It throws
 * XnpException with separate codes for a wrong status and for a missing section. FirmwareData then
 * refers to the section's data. The outgoing constructor sets status 0x00 and wraps the given
 * bytes in a new section.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;
using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class UploadFirmwareRequestXmc16Message : Xmc16Message
    {
        public byte[] FirmwareData
        {
            get;
            private set;
        }

        private UploadFirmwareRequestXmc16Message(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;

            CommandResponseId = 0x0007;

            StatusId = 0x00;

            if (StatusId != statusId)
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, "The specified StatusId (" + statusId + ") is not valid", this);
            }

            // Example: a message with status 0x00 but no Word32 section passes the status check,
            // reaches this test and throws UnableToParseSectionData.
            if (sectionCollection.Contains(XnpWordSize.Word32))
            {
                FirmwareData = sectionCollection[XnpWordSize.Word32].Data;
            }
            else
            {
                throw new XnpException(XnpErrorCode.UnableToParseSectionData, "The firmware data section is missing", this);
            }
        }

        public UploadFirmwareRequestXmc16Message(byte[] firmwareData)
        {
            FirmwareData = firmwareData;

            CommandResponseId = 0x0007;

            StatusId = 0x00;

            Sections.Add(new XnpSection(XnpWordSize.Word32, firmwareData));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new UploadFirmwareRequestXmc16Message(statusId, sectionCollection);
        }
    }
}
