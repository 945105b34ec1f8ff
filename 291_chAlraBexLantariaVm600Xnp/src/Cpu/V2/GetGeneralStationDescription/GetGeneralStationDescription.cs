/*
 * Fetches the GSD file bytes from a CPU card over an XNP TCP socket. It returns them on a Success
 * status and throws XnpException with UnexpectedAnswer on any other status.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2.GetGeneralStationDescription
{
    static public class GetGeneralStationDescription
    {
        public static byte[] Execute(XnpTcpSocket tcpSocket)
        {
            var response = tcpSocket.ExecuteRequest<Response>(new Request(), TimeSpan.Zero);
            if (response.StatusId == (ushort) StatusIdEnum.Success)
            {
                return response.GsdFile;
            }

            throw new XnpException(XnpErrorCode.UnexpectedAnswer, "Get Gsd LongTask didn't return a successful status.");
        }
    }
}
