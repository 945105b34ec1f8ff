/*
 * Builds the outgoing get-device-info request. Both constructors set the same request command code
 * and a zero status and add no sections of their own.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

internal class GetDeviceInfoRequestXmc16Message : Xmc16Message
{
    public GetDeviceInfoRequestXmc16Message()
    {
        this.CommandResponseId = (ushort)XmcCoreCommandCode.GetDeviceInfoRequest;
        this.StatusId = 0;
    }

    public GetDeviceInfoRequestXmc16Message(string serialNumber)
    {
        this.CommandResponseId = (ushort)XmcCoreCommandCode.GetDeviceInfoRequest;
        this.StatusId = 0;
    }
}
