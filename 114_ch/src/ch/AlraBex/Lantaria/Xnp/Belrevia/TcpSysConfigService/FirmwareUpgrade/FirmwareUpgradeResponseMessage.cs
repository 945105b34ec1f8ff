using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.FirmwareUpgrade;

public class FirmwareUpgradeResponseMessage : Lantaria.Xnp.V2.XnpMessage
{
    internal const ushort STATUS_OK = 1;

    private FirmwareUpgradeResponseMessage(ushort commandId, bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;
        CommandResponseId = commandId;
    }

    public static Lantaria.Xnp.V2.XnpMessage CreateUploadFirmwareMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new FirmwareUpgradeResponseMessage(FirmwareUpgrade.UPLOAD_FIRMWARE_COMMAND_ID, hasMoreFragment, statusId, sectionCollection);
    }

    public static Lantaria.Xnp.V2.XnpMessage CreateUploadFirmwareAndUpgradeMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new FirmwareUpgradeResponseMessage(FirmwareUpgrade.UPLOAD_FIRMWARE_AND_UPGRADE_COMMAND_ID, hasMoreFragment, statusId, sectionCollection);
    }
}
