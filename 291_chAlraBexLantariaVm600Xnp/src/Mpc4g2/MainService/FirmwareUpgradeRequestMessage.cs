using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class FirmwareUpgradeRequestMessage : XnpMessage
    {
        public FirmwareUpgradeRequestMessage(byte[] firmware)
        {
            CommandResponseId = (ushort)EnumVm600MpcCommunicationId.UpdateModuleFirmware;
            StatusId = 0;
            Sections.Add(new XnpSection(XnpWordSize.Word8, firmware));
        }
    }
}
