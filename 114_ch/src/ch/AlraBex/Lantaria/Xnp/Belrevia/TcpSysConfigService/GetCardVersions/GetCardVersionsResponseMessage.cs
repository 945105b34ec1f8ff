using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetCardVersions;

public class GetCardVersionsResponseMessage : Lantaria.Xnp.V2.XnpMessage
{
    internal const ushort STATUS_OK = 1;

    public XnpDeviceVersions DeviceVersions { get; }

    public GetCardVersionsResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;
        CommandResponseId = GetCardVersions.COMMAND_ID;

        if (StatusId == STATUS_OK && Sections.Contains(XnpWordSize.Word8))
        {
            if (XnpDeviceVersions.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true), out XnpDeviceVersions deviceVersions))
            {
                DeviceVersions = deviceVersions;
            }
        }
    }

    public static Lantaria.Xnp.V2.XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetCardVersionsResponseMessage(hasMoreFragment, statusId, sectionCollection);
    }
}
