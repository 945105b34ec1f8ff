/*
 * Sends a locate request carrying a duration in seconds and waits for a single reply; the call
 * returns nothing and succeeds only when the reply status is 1.
 */
using System;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.Locate
{
   public static class Locate
   {
      public static void Execute(XnpTcpSocket tcpSocket, uint numberOfSeconds)
      {
         var response =
            tcpSocket.ExecuteRequest<LocateResponseMessage>(
                                                            new LocateRequestMessage(numberOfSeconds),
                                                            TimeSpan.Zero);
         // Any other status, for example 0, throws with the received ID in the message.
         if (response.StatusId != 1)
         {
            throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'LocateResponseMessage'.");
         }
      }
   }
}
