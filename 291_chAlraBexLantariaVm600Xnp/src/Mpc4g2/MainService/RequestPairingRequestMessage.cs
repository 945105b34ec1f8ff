/*
 * Builds the pairing request, command 0x1001, with the instance name as one NUL-terminated UTF-8
 * 8-bit section; a null name sends only the terminator byte.
 */
using System.Text;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class RequestPairingRequestMessage : XnpMessage
   {
      public RequestPairingRequestMessage(string serverName)
      {
         CommandResponseId = 0x1001;
         StatusId = 0;

         Sections.Add(new XnpSection(XnpWordSize.Word8, Encoding.UTF8.GetBytes(serverName + "\0")));
      }
   }
}
