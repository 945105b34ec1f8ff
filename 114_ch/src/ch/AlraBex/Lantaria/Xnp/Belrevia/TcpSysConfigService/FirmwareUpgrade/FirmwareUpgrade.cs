using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.FirmwareUpgrade;

public static class FirmwareUpgrade
{
    internal const ushort UPLOAD_FIRMWARE_COMMAND_ID = 7;
    internal const ushort UPLOAD_FIRMWARE_AND_UPGRADE_COMMAND_ID = 8;
    private static readonly TimeSpan _commandTimeout = TimeSpan.FromMinutes(5);

    public static void Execute(IXnpSocket tcpSocket, byte[] firmware, bool withoutUpgrade)
    {
        ushort commandId = withoutUpgrade ? UPLOAD_FIRMWARE_COMMAND_ID : UPLOAD_FIRMWARE_AND_UPGRADE_COMMAND_ID;
        FirmwareUpgradeResponseMessage response = tcpSocket.ExecuteRequest<FirmwareUpgradeResponseMessage>(new FirmwareUpgradeRequestMessage(commandId, firmware), _commandTimeout);

        if (response.StatusId != FirmwareUpgradeResponseMessage.STATUS_OK)
        {
            throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Could not upgrade the firmware of the card. The last status received was {response.StatusId}");
        }
    }
}
