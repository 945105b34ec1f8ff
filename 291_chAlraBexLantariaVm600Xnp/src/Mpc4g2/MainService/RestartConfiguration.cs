using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class RestartConfiguration
    {
        public static void Execute(IXnpSocket tcpSocket, RestartConfigurationScope scope)
        {
            global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.ReloadConfiguration.ReloadConfigurationResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.ReloadConfiguration.ReloadConfigurationResponseMessage>(new RestartConfigurationRequestMessage(scope), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case 0x1006:
                    throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.ReloadConfiguration.ReloadConfigurationResponseMessage'.");
            }
        }
    }

    class RestartConfigurationRequestMessage : XnpMessage
    {
        public RestartConfigurationRequestMessage(RestartConfigurationScope scope)
        {
            CommandResponseId = 0x3001;
            StatusId = 0;
            Sections.Add(new XnpSection(XnpWordSize.Word8, new byte[] { (byte)scope }));
        }
    }
}
