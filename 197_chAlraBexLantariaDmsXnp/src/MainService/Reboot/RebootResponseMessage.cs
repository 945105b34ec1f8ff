/*
 * Carries a Reboot response fragment without parsing any section; callers read only its status.
 * CreateMessage is a factory with the constructor's signature that returns the fragment typed as
 * XnpMessage.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.Reboot
{
    internal class RebootResponseMessage : DmsMessage
    {
        public RebootResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            // The command id is set from the constant rather than taken from the received data.
            CommandResponseId = (ushort)CommandId.Reboot;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new RebootResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
