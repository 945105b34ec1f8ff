using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetNtpConfiguration
{
    public static class SetNtpConfiguration
    {
        public static void Execute(XnpTcpSocket tcpSocket, NtpConfiguration configuration)
        {
            var result =
                tcpSocket.ExecuteRequest<SetNtpConfigurationResponseMessage>(new SetNtpConfigurationRequestMessage(configuration));

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    String.Format("Could not set the NTP configuration of the module. The last status received was {0}", result.StatusId));
            }
        }
    }
}
