/*
 * Builds a locate-card request, command 0x5004, whose payload is one 8-bit section holding the
 * duration byte, so the value is limited to 0 to 255.
 */
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class LocateCardRequestMessage : XnpMessage
   {
      public LocateCardRequestMessage(byte numberOfSeconds)
      {
         CommandResponseId = 0x5004;
         StatusId = 0;

         byte[] data = new byte[] { numberOfSeconds };

         Sections.Add(new XnpSection(XnpWordSize.Word8, data));
      }
   }
}
