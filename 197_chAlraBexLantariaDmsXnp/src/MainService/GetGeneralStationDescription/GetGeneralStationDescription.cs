using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetGeneralStationDescription
{
    public static class GetGeneralStationDescription
    {
        private static readonly TimeSpan m_commandTimeout = TimeSpan.FromSeconds(30);

        public static byte[] Execute(IXnpSocket tcpSocket)
        {
            List<GetGeneralStationDescriptionResponseMessage> responseMessages = tcpSocket.ExecuteRequestWithMultipleResponses<GetGeneralStationDescriptionResponseMessage>(new GetGeneralStationDescriptionRequestMessage(), m_commandTimeout);

            GetGeneralStationDescriptionResponseMessage lastMessage = responseMessages.Last();
            switch (lastMessage.StatusId)
            {
                case 0x0001:
                    using (var stream = new MemoryStream())
                    {
                        foreach (var responseMessage in responseMessages)
                        {
                            if (responseMessage.FileContent != null)
                            {
                                stream.Write(responseMessage.FileContent, 0, responseMessage.FileContent.Length);
                            }
                        }
                        return stream.ToArray();
                    }

                case 0x1004:
                    throw new XnpException(XnpErrorCode.Timeout, GlobalsCommon.CommandFailed);

                case 0x2001:
                    throw new XnpException(XnpErrorCode.Timeout, GlobalsCommon.DeviceIsUnavailable);

                default:
                    throw new XnpException(XnpErrorCode.InvalidArgument, GlobalsCommon.UnexpectedManagedResponseCode);
            }
        }
    }
}
