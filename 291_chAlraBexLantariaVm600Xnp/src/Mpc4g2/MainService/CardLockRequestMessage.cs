using System;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class CardLockRequestMessage : XnpMessage
   {
      public CardLockRequestMessage()
      {
         CommandResponseId = 0x6003;
         StatusId = 0;
      }
   }
}
