/*
 * Builds the locate request, which carries one count of seconds written as four bytes in host byte
 * order into a single 32-bit section.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class LocateRequestXmc16Message : Xmc16Message
{
    public LocateRequestXmc16Message(uint numberOfSeconds) : base()
    {
        CommandResponseId = (ushort)XmcCoreCommandCode.LocateRequest;
        StatusId = 0;

        var data = BitConverter.GetBytes(numberOfSeconds);

        Sections.Add(new XnpSection(XnpWordSize.Word32, data));
    }
}
