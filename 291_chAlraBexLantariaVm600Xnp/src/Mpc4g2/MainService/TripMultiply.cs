/*
 * Switches trip multiply on or off with one request whose reply may come in several messages; the
 * last message's status decides: 1 returns, 0x1006 throws an XnpException with the no-privilege
 * code, and any other status throws as an unexpected answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class TripMultiply
   {
      public static void Execute(IXnpSocket tcpSocket, bool enable)
      {
         List<TripMultiplyResponseMessage> response =
           tcpSocket.ExecuteRequestWithMultipleResponses<TripMultiplyResponseMessage>(
                                                                                      new TripMultiplyRequestMessage(enable),
                                                                       TimeSpan.Zero);
         switch (response.Last().StatusId)
         {
            case 1:
               break;
            case 0x1006:
               throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
            default:
               // response[response.Count-1] is the same message that Last() read above.
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response[response.Count-1].StatusId} received for command response 'TripMultiplyResponseMessage'.");
         }
      }
   }
}
