using System.Collections.Generic;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi
{
	public class ActivateDsi
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod()
			.DeclaringType);

		public static void Execute(IXnpSocket xnpSocket, DsiCommandIdentifier dsiCommandIdentifier, bool on)
		{
			if (xnpSocket == null)
			{
				throw new System.ArgumentNullException(nameof(xnpSocket));
			}

			if (!xnpSocket.Connected)
			{
				throw new System.InvalidOperationException("Socket is not connected.");
			}

			IEnumerable<ActivateDsiResponseMessage> responseMessages = xnpSocket.ExecuteRequestWithMultipleResponses<ActivateDsiResponseMessage>(new ActivateDsiRequestMessage(dsiCommandIdentifier, on));
			foreach (var responseMessage in responseMessages)
			{
				switch (responseMessage.StatusId)
				{
					case (ushort)DmsMessageStatus.Ok:
					case (ushort)DmsMessageStatus.OkMorePacketsAvailable:
						_logger.Debug("DSI command '{0}' set to '{1}' on the module.", dsiCommandIdentifier, on);
						break;
					default:
						throw new System.NotSupportedException($"Failed to execute DSI command '{dsiCommandIdentifier}' on the module because the status '{responseMessage.StatusId}' is not supported.");
				}
			}
		}
	}
}
