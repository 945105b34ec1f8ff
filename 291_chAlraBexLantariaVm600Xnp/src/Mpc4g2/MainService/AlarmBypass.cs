using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class AlarmBypass
   {
      public static void Execute(IXnpSocket tcpSocket, Mpc4g2AlarmBypassChannelIdMask channelIdMask)
      {
         List<AlarmBypassResponseMessage> response =
           tcpSocket.ExecuteRequestWithMultipleResponses<AlarmBypassResponseMessage>(
                                                                                      new AlarmBypassRequestMessage(channelIdMask),
                                                                       TimeSpan.Zero);
         switch (response.Last().StatusId)
         {
            case 1:
               break;
            case 0x1006:
               throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to execute the command.");
            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response[response.Count-1].StatusId} received for command response 'AlarmBypassResponseMessage'.");
         }
      }
   }
}
