/*
 * Fetches the text packet description that the device holds for one data class. The request may be
 * answered in several fragments, which are collected into a list. A single status decides the
 * outcome, and each failure status maps to its own exception type and message.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public static class GetPacketDescription
{
    /// <summary>
    /// Only the last response fragment's status is used, and the descriptions of all fragments
    /// are joined in order; a null socket throws NullReferenceException here.
    /// </summary>
    public static string Execute(IXnpSocket socket, Xmc16DataClassId classId, string cardIdentifier)
    {
        if (socket.Connected)
        {
            List<GetPacketDescriptionResponseXmc16Message> responseList = socket.ExecuteRequestWithMultipleResponses<GetPacketDescriptionResponseXmc16Message>(
                new GetPacketDescriptionRequestXmc16Message(classId), TimeSpan.Zero);

            // An empty response list makes Last throw InvalidOperationException.
            switch (responseList.Last().StatusId)
            {
                case (ushort)XnpStatusId.Ok:
                    // Each fragment's PacketDescription getter throws unless that fragment's own
                    // status is Ok, so an earlier non-Ok fragment would surface here as
                    // InvalidOperationException.
                    return string.Concat(responseList.Select(r => r.PacketDescription));
                case (ushort)XnpStatusId.InvalidParameter:
                    throw new InvalidOperationException($"{cardIdentifier}: The device does not support {classId}");
                case (ushort)XnpStatusId.NoPacketsRecordedError:
                    throw new InvalidOperationException($"{cardIdentifier}: No {classId} packets are available");
                default:
                    throw new NotSupportedException($"{cardIdentifier}: The device does not support 'GetPacketDescription' for {classId}");
            }
        }

        throw new InvalidOperationException("Client is not connected to the TCP server");
    }
}
