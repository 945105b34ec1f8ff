using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetDeviceInfo;

public class GetDeviceInfoResponseMessage : Lantaria.Xnp.V2.XnpMessage
{
    internal const ushort STATUS_OK = 1;

    public uint? DeviceId { get; }

    public uint? CommandSetVersion { get; }

    public GetDeviceInfoResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;
        CommandResponseId = GetDeviceInfo.COMMAND_ID;

        if (StatusId == STATUS_OK && Sections.Contains(XnpWordSize.Word32))
        {
            byte[] data = Sections[XnpWordSize.Word32].Data;
            if (data.Length >= sizeof(uint))
            {
                DeviceId = BitConverter.ToUInt32(data, 0);
            }
            if (data.Length >= 2 * sizeof(uint))
            {
                CommandSetVersion = BitConverter.ToUInt32(data, sizeof(uint));
            }
        }
    }

    public static Lantaria.Xnp.V2.XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetDeviceInfoResponseMessage(hasMoreFragment, statusId, sectionCollection);
    }
}
