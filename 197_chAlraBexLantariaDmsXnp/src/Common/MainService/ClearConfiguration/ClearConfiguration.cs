using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.ClearConfiguration
{
    public static class ClearConfiguration
    {
        public static void Execute(XnpTcpSocket tcpSocket)
        {
            var result =
                tcpSocket.ExecuteRequest<ClearConfigurationResponseMessage>(new ClearConfigurationRequestMessage());

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    String.Format("Could not clear the configuration of the module. The last status received was {0}", result.StatusId));
            }
        }
    }
}
