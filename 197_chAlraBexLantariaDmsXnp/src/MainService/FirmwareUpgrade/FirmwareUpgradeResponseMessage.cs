using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.FirmwareUpgrade
{
    internal class FirmwareUpgradeResponseMessage : DmsMessage
    {
        public FirmwareUpgradeResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            CommandResponseId = (ushort)CommandId.FirmwareUpgrade;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new FirmwareUpgradeResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
