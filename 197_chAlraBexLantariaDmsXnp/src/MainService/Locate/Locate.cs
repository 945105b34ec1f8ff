/*
 * Asks the module to run its locate action for the given number of seconds and throws XnpException
 * with Unknown, quoting the received status, for any status other than Ok.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.Locate
{
    public static class Locate
    {
        public static void Execute(XnpTcpSocket tcpSocket, uint numberOfSeconds)
        {
            var result =
                tcpSocket.ExecuteRequest<LocateResponseMessage>(new LocateRequestMessage(numberOfSeconds));

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    String.Format("Could not locate the module. The last status received was {0}", result.StatusId));
            }
        }
    }
}
