/*
 * Asks an XMC device for its info block and checks its command set version against a range the
 * caller gives, with both bounds inclusive. CheckCompatibility sends the request through Execute,
 * which returns the parsed block on an Ok status and raises an unsupported-command XnpException
 * otherwise. It then passes the block to CheckCommandSetVersion.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public static class GetDeviceInfo
{
    /// <summary>
    /// Executes a GetDeviceInfo request and checks whether the command set version is compatible.
    /// </summary>
    /// <param name="tcpSocket">Socket connected with the XMC device.</param>
    /// <param name="minCompatibleCommandSetVersion">Minimal compatible command set version.</param>
    /// <param name="maxCompatibleCommandSetVersion">Maximal compatible command set version.</param>
    /// <returns>Compatibility result.</returns>
    public static CompatibilityResult CheckCompatibility(IXnpSocket tcpSocket, uint minCompatibleCommandSetVersion, uint maxCompatibleCommandSetVersion)
    {
        XmcDeviceInfo deviceInfo = Execute(tcpSocket);
        return CheckCommandSetVersion(minCompatibleCommandSetVersion, maxCompatibleCommandSetVersion, deviceInfo);
    }

    private static XmcDeviceInfo Execute(IXnpSocket tcpSocket)
    {
        var response = tcpSocket.ExecuteRequest<GetDeviceInfoResponseXmc16Message>(
            new GetDeviceInfoRequestXmc16Message(), TimeSpan.Zero);

        if (response.StatusId == (ushort)XnpStatusId.Ok)
        {
            return response.DeviceInfo;
        }

        // Every non-Ok status ends here, before DeviceInfo is read, because that getter would
        // throw for such a status.
        throw new XnpException(
            XnpErrorCode.UnsupportedCommand,
            $"Device Version is not supported by the device");
    }

    private static CompatibilityResult CheckCommandSetVersion(
        uint minCompatibleCommandSetVersion,
        uint maxCompatibleCommandSetVersion,
        XmcDeviceInfo deviceInfo)
    {
        uint commandSetVersion = deviceInfo.CommandSetVersion;

        // The upper bound is tested first, so when min exceeds max a version above max reports
        // TooRecent. With range 2..4, version 5 is TooRecent, 1 is TooOld, and 2 and 4 are
        // Compatible.
        if (commandSetVersion > maxCompatibleCommandSetVersion)
        {
            return CompatibilityResult.TooRecent;
        }

        if (commandSetVersion < minCompatibleCommandSetVersion)
        {
            return CompatibilityResult.TooOld;
        }

        return CompatibilityResult.Compatible;
    }
}
