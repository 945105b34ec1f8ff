using System.Text;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ForcePairing
{
    internal class ForcePairingRequestMessage : DmsMessage
    {
        public ForcePairingRequestMessage(string serverName)
        {
            CommandResponseId = (ushort)CommandId.ForcePairing;
            StatusId = 0;

            Sections.Add(new XnpSection(XnpWordSize.Word8, Encoding.UTF8.GetBytes(serverName + "\0")));
        }
    }
}
