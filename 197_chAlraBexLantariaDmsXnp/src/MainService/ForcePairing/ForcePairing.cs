using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ForcePairing
{
    public static class ForcePairing
    {
        private static readonly TimeSpan m_commandTimeout = TimeSpan.FromSeconds(30);

        public static void Execute(IXnpSocket tcpSocket, string instance)
        {
            var result = tcpSocket.ExecuteRequest<ForcePairingResponseMessage>(
                new ForcePairingRequestMessage(instance), m_commandTimeout);

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    $"Could not pair this 'Dms' module with your card. The last status received was {result.StatusId}");
            }
        }
    }
}
