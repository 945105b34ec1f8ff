/*
 * Packages a locate response as an XnpMessage: the constructor copies the caller's fragment flag,
 * status id and sections onto base properties, and CreateMessage exposes that constructor through
 * the base type.
 */
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2
{
    class LocateResponseMessage : XnpMessage
    {
        public LocateResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) : base()
        {

            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            // The same fixed value for every instance, whatever the arguments.
            CommandResponseId = 0x7002;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new LocateResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
