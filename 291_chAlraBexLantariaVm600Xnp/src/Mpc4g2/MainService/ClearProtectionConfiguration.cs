using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class ClearProtectionConfiguration
    {
        public static void Execute(IXnpSocket tcpSocket)
        {
            ClearProtectionConfigurationResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<ClearProtectionConfigurationResponseMessage>(new ClearProtectionConfigurationRequestMessage(), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case 0x1006:
                    throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
                case (int)XnpErrorStatus.GENERAL_STATUS_ERROR:
                    throw new XnpException(XnpErrorCode.Failure, $"Error status ID {response.StatusId} received for command response 'ClearProtectionConfigurationResponseMessage'.");
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'ClearProtectionConfigurationResponseMessage'.");
            }
        }
    }
}
