/*
 * Builds the locate request: command 0x2001 with the duration packed as one 32-bit section.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.Locate
{
   public class LocateRequestMessage : XnpMessage
   {
      public LocateRequestMessage(uint numberOfSeconds)
      {
         CommandResponseId = 0x2001;
         StatusId = 0;

         // Four bytes in machine byte order, e.g. 30 becomes 1E 00 00 00 on a little-endian host.
         var bytes = BitConverter.GetBytes(numberOfSeconds);
         Sections.Add(new XnpSection(XnpWordSize.Word32, bytes));
      }
   }
}
