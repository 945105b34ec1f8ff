using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.FirmwareUpgrade;

internal class FirmwareUpgradeRequestMessage : Lantaria.Xnp.V2.XnpMessage
{
    public FirmwareUpgradeRequestMessage(ushort commandId, byte[] firmware)
    {
        CommandResponseId = commandId;
        StatusId = 0;

        Sections.Add(new XnpSection(XnpWordSize.Word8, firmware));
    }
}
