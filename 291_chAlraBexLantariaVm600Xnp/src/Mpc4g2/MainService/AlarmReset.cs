using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class AlarmReset
   {
      public static void Execute(IXnpSocket tcpSocket)
      {
         List<AlarmResetResponseMessage> response =
           tcpSocket.ExecuteRequestWithMultipleResponses<AlarmResetResponseMessage>(
                                                                                      new AlarmResetRequestMessage(),
                                                                       TimeSpan.Zero);
         switch (response.Last().StatusId)
         {
            case 1:
               break;
            case 0x1006:
               throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to execute the command.");
            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response[response.Count-1].StatusId} received for command response 'AlarmResetResponseMessage'.");
         }
      }
   }
}
