/*
 * Requests the packet description for one data class, which may come back in several fragments.
 * The request carries the class id as a single Word8 byte under command 0x4001, the same id each
 * response fragment is created with. Execute maps the last fragment's status either to the joined
 * text or to one of three exception types.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class GetPacketDescription
    {
        /// <summary>
        /// Throws on a null or disconnected socket; the status of the last fragment decides the
        /// result, and the descriptions of all fragments are returned joined in order.
        /// </summary>
        public static string Execute(IXnpSocket tcpSocket, DataClassId classId, string moduleIdentifier)
        {
            if (tcpSocket == null) throw new ArgumentNullException(nameof(tcpSocket));
            if (!tcpSocket.Connected) throw new InvalidOperationException("GetPacketDescription.Execute without valid XnpSocket");

            var responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetPacketDescriptionResponseMessage>(
                new GetPacketDescriptionRequestMessage(classId));
            switch (responses.Last().StatusId)
            {
                case (ushort)XnpStatusCode.CommandSuccesfullyExecuted:
                    // Joining reads PacketDescription on every fragment, and its getter throws
                    // InvalidOperationException if any fragment's own status is not success, even
                    // when the last one is.
                    return string.Concat(responses.Select(r => r.PacketDescription));
                case (ushort)XnpStatusCode.CommandFailedGeneric:
                    throw new XnpException(XnpErrorCode.Failure,
                        $"{moduleIdentifier} received negative confirmation for GetPacketDescriptionRequestMessage, classId {classId}");
                // This status means the module does not know the class id, reported as
                // NotSupportedException rather than XnpException.
                case (ushort)XnpStatusId.UnknownValue:
                    throw new NotSupportedException(
                        $"{moduleIdentifier} The SubscriptionDataType '{classId}' is not available in this Module.");
                default:
                    // Any status outside the three handled ones ends here, including the other
                    // success variants.
                    throw new ApplicationException(
                        $"{moduleIdentifier} received an unexpected response message, classId {classId}");
            }
        }
    }

    /// <summary>
    /// Request message: GetPacketDescriptionRequestMessage
    /// Defines a GetPacketDescriptionRequestMessage XNP-Message (using XNP message data format V2.0)
    /// </summary>
    internal class GetPacketDescriptionRequestMessage : XnpMessage
    {
        public GetPacketDescriptionRequestMessage(DataClassId classId)
        {
            CommandResponseId = 0x4001;
            StatusId = 0x0000;
            // The whole payload is one Word8 section holding only the class id.
            Sections.Add(new XnpSection(XnpWordSize.Word8, new[] { (byte)classId }));
        }
    }
}
