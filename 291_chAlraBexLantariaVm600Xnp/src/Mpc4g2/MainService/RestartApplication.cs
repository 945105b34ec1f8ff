using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class RestartApplication
    {
        public static void Execute(IXnpSocket tcpSocket)
        {
            global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.RestartServiceVm600.RestartServiceVm600ResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.RestartServiceVm600.RestartServiceVm600ResponseMessage>(new RestartApplicationRequestMessage(), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case 0x1006:
                    throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.RestartServiceVm600.RestartServiceVm600ResponseMessage'.");
            }
        }
    }

    class RestartApplicationRequestMessage : XnpMessage
    {
        public RestartApplicationRequestMessage()
        {
            CommandResponseId = 0x3007;
            StatusId = 0;
        }
    }
}
