/*
 * Checks that a CPU card answers on an XNP socket: it sends a Ping request and throws XnpException
 * with UnexpectedAnswer unless the reply status is Success.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2.Ping
{
    static public class Ping
    {
        public static void Execute(IXnpSocket socket)
        {
            var response = socket.ExecuteRequest<Response>(new Request(), TimeSpan.Zero);
            if (response.StatusId != (ushort)StatusIdEnum.Success)
            {
                throw new XnpException(XnpErrorCode.UnexpectedAnswer, "Ping didn't return a successful status.");
            }
        }
    }
}
