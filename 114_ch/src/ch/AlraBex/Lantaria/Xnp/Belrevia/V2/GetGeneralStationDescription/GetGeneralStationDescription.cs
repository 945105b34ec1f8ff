using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.V2.GetGeneralStationDescription;

public static class GetGeneralStationDescription
{
    private static readonly TimeSpan _commandTimeout = TimeSpan.FromSeconds(30);

    public static byte[] Execute(IXnpSocket tcpSocket)
    {
        var responseMessages = tcpSocket.ExecuteRequestWithMultipleResponses<GetGeneralStationDescriptionResponseMessage>(new GetGeneralStationDescriptionRequestMessage(), _commandTimeout);

        if (responseMessages.Last().StatusId != GetGeneralStationDescriptionResponseMessage.STATUS_OK)
        {
            throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Could not read the station description of the card. The last status received was {responseMessages.Last().StatusId}");
        }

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
    }
}
