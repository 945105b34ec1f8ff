using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetDeviceInfo;

internal class GetDeviceInfoRequestMessage : Lantaria.Xnp.V2.XnpMessage
{
    public GetDeviceInfoRequestMessage()
    {
        CommandResponseId = GetDeviceInfo.COMMAND_ID;
        StatusId = 0;
    }
}
