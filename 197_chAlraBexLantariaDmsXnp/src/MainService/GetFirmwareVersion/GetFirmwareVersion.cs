/*
 * Requests the firmware version over a TCP socket, using a request with no sections, and returns
 * the device versions parsed from the response. A non-success status becomes an XnpException. On
 * success, reading DeviceVersions can still throw InvalidOperationException when the response text
 * could not be parsed.
 */
using ch.AlraBex.Lantaria.Xnp;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetFirmwareVersion
{
    public static class GetFirmwareVersion
    {
        public static XnpDeviceVersions Execute(XnpTcpSocket tcpSocket)
        {
            GetFirmwareVersionResponseMessage responseMessage = tcpSocket.ExecuteRequest<GetFirmwareVersionResponseMessage>(new GetFirmwareVersionRequestMessage());
            if (responseMessage.StatusId == Lantaria.Xnp.V2.XnpGlobalStatus.SUCCESS)
            {
                return responseMessage.DeviceVersions;
            }
            throw new XnpException(XnpErrorCode.SpecificError, global::StringTable.Get(17295));
        }
    }

    internal class GetFirmwareVersionRequestMessage : DmsMessage
    {
        public GetFirmwareVersionRequestMessage()
        {
            CommandResponseId = (ushort)CommandId.GetFirmwareVersion;
            StatusId = Lantaria.Xnp.V2.XnpGlobalStatus.REQUEST;
        }
    }
}
