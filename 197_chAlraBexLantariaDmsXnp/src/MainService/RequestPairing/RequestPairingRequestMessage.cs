/*
 * Builds the pairing request with one Word8 section holding the name as UTF-8 plus a NUL
 * terminator, so a name like abc becomes four bytes.
 */
using System.Text;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing
{
    internal class RequestPairingRequestMessage : DmsMessage
    {
        public RequestPairingRequestMessage(string serverName)
        {
            CommandResponseId = (ushort)CommandId.RequestPairing;
            StatusId = 0;

            Sections.Add(new XnpSection(XnpWordSize.Word8, Encoding.UTF8.GetBytes(serverName + "\0")));
        }
    }
}
