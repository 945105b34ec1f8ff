/*
 * Sends raw license bytes to the card in one request and maps the single reply's status: 1
 * returns, 2 throws with the Unknown error code, and anything else throws as an unexpected answer.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class SetCardLicense
   {

     public static void Execute(XnpTcpSocket tcpSocket, byte[] license)
      {
         SetCardLicenseResponseMessage response =
           tcpSocket.ExecuteRequest<SetCardLicenseResponseMessage>(new SetCardLicenseRequestMessage(license),
                                                                       TimeSpan.Zero);
         switch (response.StatusId)
         {
            case 1: // OK
               break;
            // Status 2 yields XnpErrorCode.Unknown instead of UnexpectedAnswer.
            case 2: // other error
               throw new XnpException(XnpErrorCode.Unknown, $"Error status ID {response.StatusId} received for command response 'SetCardLicenseResponseMessage'.");
            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, "No OK status received. Invalid answer format received.");
         }
      }
   }
}
