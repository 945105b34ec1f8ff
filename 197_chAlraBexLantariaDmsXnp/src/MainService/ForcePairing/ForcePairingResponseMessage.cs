using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ForcePairing
{
    internal class ForcePairingResponseMessage : DmsMessage
    {
        public ForcePairingResponseMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            CommandResponseId = (ushort)CommandId.ForcePairing;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new ForcePairingResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
