/*
 * Sends a debug-info request over the given socket and returns the bytes of the response's data
 * section. Any status other than Ok raises an XnpException that carries the received status.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.TcpSysConfigService.GetDebugInfo
{
    public static class GetDebugInfo
    {
        public static byte[] Execute(XnpTcpSocket tcpSocket)
        {
            var result =
                tcpSocket.ExecuteRequest<GetDebugInfoResponseMessage>(new GetDebugInfoRequestMessage());

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    String.Format("Could not get the debug information of the module. The last status received was {0}", result.StatusId));
            }

            return result.TagGzFile;
        }
    }
}
