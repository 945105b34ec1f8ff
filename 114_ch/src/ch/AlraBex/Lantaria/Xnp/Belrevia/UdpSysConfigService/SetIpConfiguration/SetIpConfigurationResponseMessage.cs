using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.SetIpConfiguration;

public class SetIpConfigurationResponseMessage : Lantaria.Xnp.V2.XnpMessage
{
    internal const ushort STATUS_OK = 1;

    public SetIpConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;
        CommandResponseId = SetIpConfiguration.COMMAND_ID;
    }

    public static Lantaria.Xnp.V2.XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new SetIpConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
    }
}
