/*
 * Wraps a received data-command response. The constructor copies the fragment flag, the status and
 * the sections and sets the command id, and CreateMessage exposes that internal constructor as a
 * factory returning the base XnpMessage type.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData
{
    public class GetDataResponseMessage : DmsMessage
    {
        internal GetDataResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandId.GetData;
        }

        public static ch.AlraBex.Lantaria.Xnp.V2.XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetDataResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
