/*
 * Represents the device's reply to a locate request and decodes no fields. The constructor only
 * keeps the fragment flag, status and sections and sets the locate response command code, so only
 * StatusId carries the outcome.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class LocateResponseXmc16Message : Xmc16Message
{
    public LocateResponseXmc16Message(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) : base()
    {
        this.HasMoreFragment = hasMoreFragment;
        this.StatusId = statusId;
        this.Sections = sectionCollection;

        this.CommandResponseId = (ushort)XmcCoreCommandCode.LocateResponse;
    }

    public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new LocateResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
    }
}
