/*
 * Carries a Locate response fragment without parsing any payload; callers read only its status.
 * CreateMessage is a factory with the constructor's signature that returns the fragment typed as
 * XnpMessage.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.Locate
{
    internal class LocateResponseMessage : DmsMessage
    {
        public LocateResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            // The command id is set from the constant rather than taken from the received data.
            CommandResponseId = (ushort)CommandId.Locate;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new LocateResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
