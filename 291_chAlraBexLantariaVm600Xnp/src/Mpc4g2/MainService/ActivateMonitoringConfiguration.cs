using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class ActivateMonitoringConfiguration
   {
      public static void Execute(IXnpSocket tcpSocket)
      {
         List<ActivateMonitoringConfigurationResponseMessage> response =
           tcpSocket.ExecuteRequestWithMultipleResponses<ActivateMonitoringConfigurationResponseMessage>(
                                                                                      new ActivateMonitoringConfigurationRequestMessage(),
                                                                       TimeSpan.Zero);
         switch (response.Last().StatusId)
         {
            case 1:
               break;
            case 0x1009:
               throw new XnpException(XnpErrorCode.NotPaired, "The monitoring configuration cannot be activated when the module is not paired.");
            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response[response.Count-1].StatusId} received for command response 'ActivateMonitoringConfigurationResponseMessage'.");
         }
      }
   }
}
