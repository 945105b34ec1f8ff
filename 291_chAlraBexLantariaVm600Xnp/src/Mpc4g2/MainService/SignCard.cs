/*
 * Sends a sign-card request built from the timestamp, configuration id, CRC, serial numbers and
 * operator details. Success returns. A general error, a configuration that is not activated, and a
 * failed signing each become an XnpException with its own error code. Any other status is reported
 * as unexpected.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class SignCard
    {
        public static void Execute(IXnpSocket tcpSocket, XnpDateTime signatureTimeStamp, int configurationId, byte[] protectionFunctionCrc, string mpc4SerialNumber, string ioc4SerialNumber, string operatorName, string operatorPcId)
        {
            // Only the last response is inspected; earlier fragments are discarded.
            SignCardResponse responseMessage = tcpSocket.ExecuteRequestWithMultipleResponses<SignCardResponse>(new SignCardRequest(signatureTimeStamp, configurationId, protectionFunctionCrc, mpc4SerialNumber, ioc4SerialNumber, operatorName, operatorPcId)).Last();
            switch(responseMessage.StatusId)
			{
				default:
					throw new XnpException( XnpErrorCode.UnexpectedAnswer, @"Unexpected MPC4 status id." );

				case ( int )XnpSuccessStatus.SUCCESS:
					// No error just return
					break;

				case ( int )XnpErrorStatus.GENERAL_STATUS_ERROR:
					throw new XnpException( XnpErrorCode.Failure, @"Unexpected MPC4 status id." );

				case ( int )XnpErrorStatus.STATUS_ERROR_PROTECTION_CONFIGURATION_NOT_ACTIVATED:
					throw new XnpException( XnpErrorCode.SpecificError, @"Received ""Protection configuration not activated"" error from device." );

				case ( int )XnpSignCardErrorStatus.STATUS_ERROR_SIGN_CARD_FAILED:
					throw new XnpException( XnpErrorCode.XNP_E_SIGN_FAILED, SystemSignature.SignatureCheckFailed );
			}
        }
    }
}
