using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class EraseCardLicense
   {
      public static void Execute(XnpTcpSocket tcpSocket)
      {
         EraseCardLicenseResponseMessage response =
           tcpSocket.ExecuteRequest<EraseCardLicenseResponseMessage>(new EraseCardLicenseRequestMessage(),
                                                                       TimeSpan.Zero);
         switch (response.StatusId)
         {
            case 1: // OK
               break;
            case 2: // other error
               throw new XnpException(XnpErrorCode.Unknown, $"Error status ID {response.StatusId} received for command response 'EraseCardLicenseResponseMessage'.");
            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, "No OK status received. Invalid answer format received.");
         }
      }
   }
}
