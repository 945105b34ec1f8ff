using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.FirmwareUpgradeWithoutReboot
{
    internal class FirmwareUpgradeWithoutRebootResponseMessage : DmsMessage
    {
        public FirmwareUpgradeWithoutRebootResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            CommandResponseId = (ushort)CommandId.FirmwareUpgradeWithoutReboot;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new FirmwareUpgradeWithoutRebootResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
