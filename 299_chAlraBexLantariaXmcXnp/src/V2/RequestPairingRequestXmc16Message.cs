/*
 * Builds the pairing request: a command code, a zero status, and one 8-bit section holding the
 * server text in UTF-8 followed by a trailing zero byte.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using System.Text;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class RequestPairingRequestXmc16Message : Xmc16Message
{
    public RequestPairingRequestXmc16Message(string serverInformation)
    {
        this.CommandResponseId = (ushort)XmcCoreCommandCode.RequestPairingRequest;
        this.StatusId = 0;

        this.Sections.Add(new XnpSection(XnpWordSize.Word8, Encoding.UTF8.GetBytes(serverInformation + '\0')));
    }
}
