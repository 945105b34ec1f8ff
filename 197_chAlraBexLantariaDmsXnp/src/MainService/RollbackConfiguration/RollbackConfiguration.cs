using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.RollbackConfiguration
{
    public static class RollbackConfiguration
    {
        private static readonly TimeSpan m_commandTimeout = TimeSpan.FromMinutes(1);

        public static void Execute(IXnpSocket tcpSocket)
        {
            var result = tcpSocket.ExecuteRequest<RollbackConfigurationResponseMessage>(
                new RollbackConfigurationRequestMessage(), m_commandTimeout);

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    $"Could not roll back the configuration. The last status received was: {result.StatusId}");
            }
        }
    }
}
