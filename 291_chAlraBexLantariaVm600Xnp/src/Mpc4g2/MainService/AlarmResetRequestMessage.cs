using System;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class AlarmResetRequestMessage : XnpMessage
   {
      public AlarmResetRequestMessage()
      {
         CommandResponseId = 0x6002;
         StatusId = 0;
      }
   }
}
