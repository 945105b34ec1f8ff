/*
 * Builds the data availability request, which has no payload and sets only its command code and a
 * zero status.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class GetDirectDataAvailabilityRequestXmc16Message : Xmc16Message
{
    public GetDirectDataAvailabilityRequestXmc16Message() : base()
    {
        this.CommandResponseId = (ushort)XmcCoreCommandCode.GetDirectDataAvailabilityRequest;
        this.StatusId = 0;
    }
}
