/*
 * Asks the device to pair the given instance for monitoring and reports the outcome: true when
 * status 1 comes back, false plus the current partner's name when status 0x1001 comes back, and an
 * XnpException for any other status.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class RequestMonitoringPairing 
   {
      public static bool Execute(IXnpSocket tcpSocket, string instance,out string alreadyPairedWith)
      {
         RequestMonitoringPairingResponseMessage response =
            tcpSocket.ExecuteRequest<RequestMonitoringPairingResponseMessage>(
                                                                              new RequestMonitoringPairingRequestMessage(instance),
                                                                              TimeSpan.Zero);
         switch (response.StatusId)
         {
            case 1:
               alreadyPairedWith = string.Empty;
               return true;
            // Reading CurrentPairedElement cannot throw here, because its getter succeeds only
            // when the status is 0x1001.
            case 0x1001:
               alreadyPairedWith = response.CurrentPairedElement;
               return false;
            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'RequestMonitoringPairingResponseMessage'.");
         }
      }
   }
}
