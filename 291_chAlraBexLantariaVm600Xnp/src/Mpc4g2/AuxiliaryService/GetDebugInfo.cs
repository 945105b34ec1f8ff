/*
 * Requests debug info over an XNP socket that may answer in several fragments; only the status of
 * the last response is checked. Success returns that fragment's gzip data, while not-supported and
 * any other status throw XnpException with different error codes.
 */
using ch.AlraBex.Lantaria.Xnp;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.AuxiliaryService
{
	public static class GetDebugInfo
	{
		public static byte[] Execute(XnpTcpSocket tcpSocket)
		{
			var responseMessages = tcpSocket.ExecuteRequestWithMultipleResponses<GetDebugInfoResponseMessage>(new GetDebugInfoRequestMessage());
			var statusId = responseMessages.Last().StatusId;
			switch (statusId)
			{
				case (ushort)XnpStatusId.Success:
					return responseMessages.Last().TagGzFile;

				case (ushort)XnpStatusId.NotSupported:
					throw new XnpException(XnpErrorCode.UnexpectedAnswer, Resources.DebugInfoRequestNotSupported);

				default:
					throw new XnpException(XnpErrorCode.InvalidArgument, Resources.DebugInfoRequestUnknownError);
			}
		}
	}
}
