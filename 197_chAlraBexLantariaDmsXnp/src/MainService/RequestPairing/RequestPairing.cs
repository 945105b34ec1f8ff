/*
 * Sends a pairing request naming the given instance and maps the reply to a result. Ok yields true
 * with an empty name, and ReceivedInvalidArgument yields false with the name the module reports it
 * is already paired with. Any other status throws XnpException with Unknown.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing
{
    public static class RequestPairing
    {
        /// <summary>
        /// Passed to ExecuteRequest as the wait allowed for this one exchange.
        /// </summary>
        private static readonly TimeSpan m_commandTimeout = TimeSpan.FromSeconds(30);

        public static bool Execute(IXnpSocket tcpSocket, string instance, out string alreadyPairedWith)
        {
            var result = tcpSocket.ExecuteRequest<RequestPairingResponseMessage>(
                new RequestPairingRequestMessage(instance), m_commandTimeout);

            var statusCode = result.StatusId;
            switch (statusCode)
            {
                case (ushort)DmsMessageStatus.Ok:
                    alreadyPairedWith = string.Empty;
                    return true;
                case (ushort)DmsMessageStatus.ReceivedInvalidArgument:
                    alreadyPairedWith = result.CurrentPairedElement;
                    return false;
                default:
                    throw new XnpException(XnpErrorCode.Unknown,
                        $"Could not pair this 'Dms' module with your card. The last status received was {result.StatusId}");
            }
        }
    }
}
