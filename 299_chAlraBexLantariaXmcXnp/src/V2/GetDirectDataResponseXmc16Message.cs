/*
 * Wraps a reply to the direct data request without decoding it. The constructor only records the
 * fragment flag, status and raw sections and sets the response command code, so callers read
 * Sections themselves. CreateMessage builds one from the same three arguments.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class GetDirectDataResponseXmc16Message : Xmc16Message
{
    public GetDirectDataResponseXmc16Message(
        bool hasMoreFragment,
        ushort statusId,
        XnpSectionCollection sectionCollection) : base()
    {
        this.HasMoreFragment = hasMoreFragment;
        this.StatusId = statusId;
        this.Sections = sectionCollection;

        this.CommandResponseId = (ushort)XmcCoreCommandCode.GetDirectDataResponse;
    }

    public static XnpMessage CreateMessage(
        bool hasMoreFragment,
        ushort statusId,
        XnpSectionCollection sectionCollection)
    {
        return new GetDirectDataResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
    }
}
