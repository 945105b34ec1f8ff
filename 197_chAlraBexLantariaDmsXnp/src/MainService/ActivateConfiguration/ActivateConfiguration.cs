using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateConfiguration
{
    public static class ActivateConfiguration
    {
        private static readonly TimeSpan m_commandTimeout = TimeSpan.FromMinutes(1);

        public static void Execute(IXnpSocket tcpSocket)
        {
            var result = tcpSocket.ExecuteRequest<ActivateConfigurationResponseMessage>(
                new ActivateConfigurationRequestMessage(), m_commandTimeout);

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    $"Could not activate the configuration. The last status received was: {result.StatusId}");
            }
        }
    }
}
