using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetCardVersions;

internal class GetCardVersionsRequestMessage : Lantaria.Xnp.V2.XnpMessage
{
    public GetCardVersionsRequestMessage()
    {
        CommandResponseId = GetCardVersions.COMMAND_ID;
        StatusId = 0;
    }
}
