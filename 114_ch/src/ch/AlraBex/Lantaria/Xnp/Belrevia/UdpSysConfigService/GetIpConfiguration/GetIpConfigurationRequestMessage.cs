using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.GetIpConfiguration;

internal class GetIpConfigurationRequestMessage : Lantaria.Xnp.V2.XnpMessage
{
    public GetIpConfigurationRequestMessage(string destination)
    {
        CommandResponseId = GetIpConfiguration.COMMAND_ID;
        StatusId = 0;
        Sections.Add(new XnpSection(XnpWordSize.Word8, GetBytesFromString(destination, true)));
    }
}
