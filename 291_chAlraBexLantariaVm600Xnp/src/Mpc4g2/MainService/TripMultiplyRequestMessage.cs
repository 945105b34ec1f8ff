/*
 * Builds the trip-multiply request, command 0x6004, with one 8-bit section holding the flag.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class TripMultiplyRequestMessage : XnpMessage
   {
      public TripMultiplyRequestMessage(bool enable)
      {
         CommandResponseId = 0x6004;
         StatusId = 0;

         // Convert.ToByte maps true to 1 and false to 0.
         byte[] data = new byte[] { Convert.ToByte(enable) };

         Sections.Add(new XnpSection(XnpWordSize.Word8, data));
      }
   }
}
