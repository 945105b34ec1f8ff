/*
 * Sends a Reboot request carrying a one-byte seconds value (0 to 255) and throws XnpException with
 * Unknown, quoting the received status, for anything but Ok.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.Reboot
{
    public static class Reboot
    {
        public static void Execute(XnpTcpSocket tcpSocket, byte numberOfSeconds)
        {
            var result =
                tcpSocket.ExecuteRequest<RebootResponseMessage>(new RebootRequestMessage(numberOfSeconds));

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    String.Format("Could not reboot the module. The last status received was {0}", result.StatusId));
            }
        }
    }
}
