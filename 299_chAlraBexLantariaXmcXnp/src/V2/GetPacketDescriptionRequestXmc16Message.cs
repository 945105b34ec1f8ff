/*
 * Builds the packet description request: a command code, a zero status, and a single 8-bit section
 * holding the data class id as one byte.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class GetPacketDescriptionRequestXmc16Message : Xmc16Message
{
    public GetPacketDescriptionRequestXmc16Message(Xmc16DataClassId classId)
    {
        this.CommandResponseId = (ushort)XmcCoreCommandCode.GetPacketDescriptionRequest;
        this.StatusId = 0;

        this.Sections.Add(new XnpSection(XnpWordSize.Word8, [(byte)classId]));
    }
}
