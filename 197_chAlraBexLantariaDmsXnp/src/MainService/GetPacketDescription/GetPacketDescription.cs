/*
 * Sends a GetPacketDescription request for one data class id over a connected socket, collects
 * every response fragment and returns their packet descriptions joined in arrival order. The
 * status of the final fragment decides the outcome: Ok returns the text, an unknown class id
 * raises XnpException with InvalidArgument, an unsupported command raises NotSupportedException,
 * and any other status raises ApplicationException. A null socket and a disconnected socket are
 * both rejected before anything is sent.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription
{
    public static class GetPacketDescription
    {
        public static string Execute(IXnpSocket tcpSocket, ch.AlraBex.Lantaria.Xnp.V2.DataClassId classId, string moduleIdentifier)
        {
            if (tcpSocket == null)
            {
                throw new ArgumentNullException("The 'tcpSocket' parameter cannot be null.");
            }

            // A disconnected socket sends nothing and falls through to the
            // InvalidOperationException at the end; an empty fragment list would make Last throw
            // InvalidOperationException.
            if (tcpSocket.Connected)
            {
                var responseMessages =
                    tcpSocket.ExecuteRequestWithMultipleResponses<GetPacketDescriptionResponseMessage>(
                        new GetPacketDescriptionRequestMessage(classId));
                // Only the last fragment's status is used; the descriptions of all fragments are
                // joined in order.
                var statusCode = responseMessages.Last().StatusId;
                switch (statusCode)
                {
                    case (ushort)DmsMessageStatus.Ok:
                        {
                            // Reading PacketDescription on each fragment throws
                            // InvalidOperationException if that fragment's own status is not Ok,
                            // even when the last fragment's status is Ok.
                            return string.Concat(responseMessages.Select(r => r.PacketDescription));
                        }
                    case (ushort)DmsMessageStatus.ReceivedUnknownClassId:
                        {
                            throw new XnpException(XnpErrorCode.InvalidArgument,
                                $"The module {moduleIdentifier} does not have this packet description with the ClassId '{classId}'");
                        }
                    case (ushort)DmsMessageStatus.ReceivedNotSupportedCommand:
                        {
                            throw new NotSupportedException(
                                $"The module {moduleIdentifier} does not support get packet description command with ClassId ({classId})");
                        }
                    default:
                        {
                            throw new ApplicationException(
                                $"The module {moduleIdentifier} failed to fulfill get packet description command with ClassId ({classId})");
                        }
                }
            }

            throw new InvalidOperationException("Socket is not connected.");
        }
    }
}
