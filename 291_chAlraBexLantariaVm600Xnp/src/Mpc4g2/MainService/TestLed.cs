/*
 * Runs an LED test request and throws an XnpException unless the reply status is 1.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class TestLed
   {
      public static void Execute(XnpTcpSocket tcpSocket)
      {
         // Set on the socket itself before the request and never set back here, so it stays true
         // for later calls on the same socket.
         tcpSocket.IgnoreUnexpectedAnswer = true;
         TestLedResponseMessage response =
           tcpSocket.ExecuteRequest<TestLedResponseMessage>(new TestLedRequestMessage(),
                                                                       TimeSpan.Zero);
         switch (response.StatusId)
         {
            case 1:
               break;

            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, "OK status received. Invalid answer format received.");
         }
      }
   }
}
