/*
 * Carries firmware bytes under command id 0x0007 with status 0, stored in a 64-bit word section.
 * CreateMessage rebuilds the message from a status byte and parsed sections, while the public
 * constructor builds it from raw bytes and adds that section itself.
 */
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia;

internal class Command0X0007 : TelvodexXnpBase
{
    public byte[] FirmwareData { get; private set; }

    private Command0X0007(byte statusId, XnpSectionCollection sectionCollection)
    {
        Sections = sectionCollection;

        CommandResponseId = 0x0007;
        StatusId        = 0x00;

        // StatusId is fixed to 0x00 just above, so any nonzero incoming status throws.
        if (StatusId != statusId)
        {
            throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, "Invalid status id.", this);
        }

        if (sectionCollection.Contains(XnpWordSize.Word64))
        {
            // Only the 64-bit section supplies FirmwareData, and if it is missing the constructor
            // throws instead of leaving the data null.
            FirmwareData = sectionCollection[XnpWordSize.Word64].Data;
        }
        else
        {
            throw new XnpException(XnpErrorCode.UnableToParseSectionData, "Firmware data section (64 bit) missing.", this);
        }
    }

    public Command0X0007(byte[] firmwareData)
    {
        FirmwareData       = firmwareData;
        CommandResponseId  = 0x0007;
        StatusId         = 0x00;
        Sections.Add(new XnpSection(XnpWordSize.Word64, firmwareData));
    }

    public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
    {
        return new Command0X0007(statusId, sectionCollection);
    }
}
