/*
 * Sends a reboot request carrying a number of seconds over the given socket and checks the status
 * in the reply.
 */
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class Reboot
    {
        public static void Execute(XnpTcpSocket tcpSocket, byte numberOfSeconds)
        {
            var response = tcpSocket.ExecuteRequest<RebootResponseMessage>(new RebootRequestMessage(numberOfSeconds));
            // Only status 1 counts as success; any other value throws.
            if (response.StatusId != 1)
            {
                throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Returned status: {response.StatusId}");
            }
        }
    }
}
