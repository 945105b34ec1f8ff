/*
 * Sends an NTP configuration serialised as XML and collects possibly several reply messages; it
 * returns only when the last one has status 1, and otherwise throws an XnpException.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class SetNtpConfiguration
    {
      public static void Execute(XnpTcpSocket tcpSocket, NtpConfiguration configuration)
      {
         var response =
           tcpSocket.ExecuteRequestWithMultipleResponses<SetNtpConfigurationResponseMessage>(new SetNtpConfigurationRequestMessage(configuration),
                                                                       TimeSpan.Zero);
         // Statuses of earlier messages in the list are not examined.
         if (response.Last().StatusId != 1)
         {
            throw new XnpException(XnpErrorCode.UnexpectedAnswer, "OK message is expected, but we received another question message from mpc4x!");
         }
      }

   }
}
