/*
 * Wraps the response to a module firmware update. When the status is Error and a Word8 section is
 * present, the error text is decoded from that section. Reading that text under any other status
 * throws InvalidOperationException.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

internal class GetFirmwareUpgradeResponseMessage : XnpMessage
{
    private string _firmwareUpgradeErrorMessage = string.Empty;
    #region Public properties

    public string FirmwareUpgradeErrorMessage
    {
        get
        {
            // An Error response with no Word8 section returns the empty string that the field
            // starts with.
            if (StatusId == (ushort)FirmwareUpgradeStatus.Error)
            {
                return _firmwareUpgradeErrorMessage;
            }
            throw new InvalidOperationException(nameof(FirmwareUpgradeErrorMessage));
        }
        private set => _firmwareUpgradeErrorMessage = value;
    }

    #endregion
    public GetFirmwareUpgradeResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;
        CommandResponseId = (ushort)EnumVm600MpcCommunicationId.UpdateModuleFirmware;
        if (StatusId == (ushort)FirmwareUpgradeStatus.Error)
        {
            // The check avoids indexing a missing section when the module reports an error without
            // any text.
            if (Sections.Contains(XnpWordSize.Word8))
            {
                FirmwareUpgradeErrorMessage = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
            }
        }
    }

    /// <summary>
    /// Static factory taking the same arguments as the constructor and returning the new response
    /// typed as the XnpMessage base class.
    /// </summary>
    public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetFirmwareUpgradeResponseMessage(hasMoreFragment, statusId, sectionCollection);
    }
}
