/*
 * Transfers a firmware image as command 0x0008. The bytes travel raw in a Word32 section, with no
 * conversion to text. On receipt the status must be 0x00 and a Word32 section must be present,
 * otherwise XnpException is thrown. FirmwareData then refers to that section's data array.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;
using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class UploadFirmwareAndUpgradeRequestXmc16Message : Xmc16Message
    {
        public byte[] FirmwareData
        {
            get;
            private set;
        }

        private UploadFirmwareAndUpgradeRequestXmc16Message(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;

            CommandResponseId = 0x0008;

            // StatusId is fixed before the comparison, so a received status of 0x01 throws before
            // the firmware section is looked at.
            StatusId = 0x00;

            if (StatusId != statusId)
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, "The specified StatusId (" + statusId + ") is not valid", this);
            }

            // The section's presence is checked with Contains before indexing, unlike in the
            // text-based messages, so a missing section gets its own error code.
            if (sectionCollection.Contains(XnpWordSize.Word32))
            {
                FirmwareData = sectionCollection[XnpWordSize.Word32].Data;
            }
            else
            {
                throw new XnpException(XnpErrorCode.UnableToParseSectionData, "The firmware data section is missing", this);
            }
        }

        public UploadFirmwareAndUpgradeRequestXmc16Message(byte[] firmwareData)
        {
            FirmwareData = firmwareData;

            CommandResponseId = 0x0008;

            StatusId = 0x00;

            Sections.Add(new XnpSection(XnpWordSize.Word32, firmwareData));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new UploadFirmwareAndUpgradeRequestXmc16Message(statusId, sectionCollection);
        }
    }
}
