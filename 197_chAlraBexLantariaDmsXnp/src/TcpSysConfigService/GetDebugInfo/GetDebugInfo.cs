using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.TcpSysConfigService.GetDebugInfo
{
    public static class GetDebugInfo
    {
        /// <summary>
        /// Returns the archive bytes from the final response fragment; a failed status means the
        /// device does not support the command.
        /// </summary>
        public static byte[] Execute(XnpTcpSocket tcpSocket)
        {
            var responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetDebugInfoResponseMessage>(new GetDebugInfoRequestMessage());
            // Only the last fragment's status decides the outcome; an empty response sequence
            // makes Last throw.
            var lastMessage = responses.Last();

            switch (lastMessage.StatusId)
            {
                case global::ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.SUCCESS:
                    return lastMessage.TagGzFile;

                case global::ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.FAILED:
                    throw new XnpException(XnpErrorCode.Unknown, Resources.CMD_DEBUG_INFO_NOT_SUPPORTED);

                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, Resources.XNP_ERROR_INVALID_STATUS_ID);
            }
        }
    }
}
