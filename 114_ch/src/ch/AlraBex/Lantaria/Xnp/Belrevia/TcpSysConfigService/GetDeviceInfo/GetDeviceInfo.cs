using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetDeviceInfo;

public static class GetDeviceInfo
{
    internal const ushort COMMAND_ID = 0;
    private const uint COMPATIBLE_VERSION_NUMBER = 2;
    private static readonly TimeSpan _commandTimeout = TimeSpan.FromSeconds(30);

    public static void Execute(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
    {
        GetDeviceInfoResponseMessage response = tcpSocket.ExecuteRequest<GetDeviceInfoResponseMessage>(new GetDeviceInfoRequestMessage(), _commandTimeout);

        if (response.StatusId != GetDeviceInfoResponseMessage.STATUS_OK || !response.CommandSetVersion.HasValue)
        {
            throw new XnpException(XnpErrorCode.UnexpectedAnswer, "Device information is not supported by the device");
        }

        uint commandSetVersion = response.CommandSetVersion.Value;
        if (commandSetVersion > COMPATIBLE_VERSION_NUMBER)
        {
            compatibilityResult = CompatibilityResult.TooRecent;
        }
        else if (commandSetVersion < COMPATIBLE_VERSION_NUMBER)
        {
            compatibilityResult = CompatibilityResult.TooOld;
        }
        else
        {
            compatibilityResult = CompatibilityResult.Compatible;
        }
    }
}
