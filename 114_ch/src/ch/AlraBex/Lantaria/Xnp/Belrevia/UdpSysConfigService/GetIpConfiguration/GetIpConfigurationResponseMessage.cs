using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.GetIpConfiguration;

public class GetIpConfigurationResponseMessage : Lantaria.Xnp.V2.XnpMessage
{
    internal const ushort STATUS_OK = 1;

    public XnpDeviceIpConfiguration IpConfiguration { get; }

    public GetIpConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;
        CommandResponseId = GetIpConfiguration.COMMAND_ID;

        if (StatusId == STATUS_OK && Sections.Contains(XnpWordSize.Word8))
        {
            string text = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true).Replace(Convert.ToChar(0).ToString(), "");
            if (XnpDeviceIpConfiguration.TryParse(text, out XnpDeviceIpConfiguration configuration))
            {
                IpConfiguration = configuration;
            }
        }
    }

    public static Lantaria.Xnp.V2.XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetIpConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
    }
}
