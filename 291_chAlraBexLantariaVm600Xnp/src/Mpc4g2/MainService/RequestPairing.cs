/*
 * Asks the device to pair with the given instance: returns true on status 1, returns false and
 * reports the current partner on status 0x1001, and throws an XnpException for any other status.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class RequestPairing 
   {
      public static bool Execute(IXnpSocket tcpSocket, string instance,out string alreadyPairedWith)
      {
         RequestPairingResponseMessage response =
            tcpSocket.ExecuteRequest<RequestPairingResponseMessage>(
                                                                    new RequestPairingRequestMessage(instance),
                                                                    TimeSpan.Zero);
         switch (response.StatusId)
         {
            // As an out parameter, alreadyPairedWith is assigned on every returning path; empty
            // means no partner was reported.
            case 1:
               alreadyPairedWith = string.Empty;
               return true;
            case 0x1001:
               alreadyPairedWith = response.CurrentPairedElement;
               return false;
            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'RequestPairingResponseMessage'.");
         }
      }
   }
}
