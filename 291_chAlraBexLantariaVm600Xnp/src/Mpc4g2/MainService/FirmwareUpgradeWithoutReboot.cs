using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class FirmwareUpgradeWithoutReboot
    {
        public static void Execute(IXnpSocket tcpSocket, byte[] firmware)
        {
            GetFirmwareUpgradeResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<GetFirmwareUpgradeResponseMessage>(new FirmwareUpgradeRequestMessage(firmware), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case (int)FirmwareUpgradeStatus.Error:
                    throw new XnpException(XnpErrorCode.Failure, response.FirmwareUpgradeErrorMessage);
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'GetFirmwareUpgradeResponseMessage'.");
            }
        }
    }
}
