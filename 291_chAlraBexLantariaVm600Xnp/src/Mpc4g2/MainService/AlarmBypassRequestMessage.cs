using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class AlarmBypassRequestMessage : XnpMessage
   {
      public AlarmBypassRequestMessage(Mpc4g2AlarmBypassChannelIdMask channelIdMask)
      {
         CommandResponseId = 0x6001;
         StatusId = 0;

         byte[] data = new byte[] { (byte)channelIdMask };

         Sections.Add(new XnpSection(XnpWordSize.Word8, data));
      }
   }
}
