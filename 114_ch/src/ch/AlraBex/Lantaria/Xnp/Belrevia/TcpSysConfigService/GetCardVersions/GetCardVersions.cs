using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetCardVersions;

public static class GetCardVersions
{
    internal const ushort COMMAND_ID = 1;
    private static readonly TimeSpan _commandTimeout = TimeSpan.FromSeconds(30);

    public static XnpDeviceVersions Execute(IXnpSocket tcpSocket)
    {
        GetCardVersionsResponseMessage response = tcpSocket.ExecuteRequest<GetCardVersionsResponseMessage>(new GetCardVersionsRequestMessage(), _commandTimeout);

        if (response.StatusId != GetCardVersionsResponseMessage.STATUS_OK)
        {
            throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Could not read the card versions. The last status received was {response.StatusId}");
        }
        if (response.DeviceVersions == null)
        {
            throw new XnpException(XnpErrorCode.UnableToParseSectionData, "The card versions could not be parsed.");
        }
        return response.DeviceVersions;
    }
}
