using System;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   class ActivateMonitoringConfigurationRequestMessage : XnpMessage
   {
      public ActivateMonitoringConfigurationRequestMessage()
      {
         CommandResponseId = 0x3102;
         StatusId = 0;
      }
   }
}
