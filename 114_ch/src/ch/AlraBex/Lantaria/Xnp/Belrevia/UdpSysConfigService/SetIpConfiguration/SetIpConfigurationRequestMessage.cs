using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.SetIpConfiguration;

internal class SetIpConfigurationRequestMessage : Lantaria.Xnp.V2.XnpMessage
{
    public SetIpConfigurationRequestMessage(string destination, XnpDeviceIpConfiguration configuration)
    {
        CommandResponseId = SetIpConfiguration.COMMAND_ID;
        StatusId = 0;
        Sections.Add(new XnpSection(XnpWordSize.Word8, GetBytesFromString(configuration.ToXmlString(Environment.MachineName, destination), true)));
    }
}
