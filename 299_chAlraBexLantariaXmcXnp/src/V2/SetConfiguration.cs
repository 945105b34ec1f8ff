/*
 * Sends a configuration text to the device and turns the reply into either a log entry or an
 * exception. The reply may span several fragments, and only the last fragment's status decides the
 * outcome. Ok logs success. InvalidConfiguration logs and throws ArgumentException with the
 * device's message. Any other status logs and throws NotSupportedException.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public static class SetConfiguration
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("SetConfiguration");

    public static void Execute(IXnpSocket socket, string configuration)
    {
        if (socket.Connected)
        {
            string resultMessage;
            // The list must not be empty; an empty list makes Last throw InvalidOperationException
            // before any status is checked.
            List<SetConfigurationResponseXmc16Message> responseList
                = socket.ExecuteRequestWithMultipleResponses<SetConfigurationResponseXmc16Message>(new SetConfigurationRequestXmc16Message(configuration), TimeSpan.Zero);

            switch (responseList.Last().StatusId)
            {
                case (ushort)XnpStatusId.Ok:
                    _logger.Information("Configuration was written to the instrument successfully");
                    break;

                case (ushort)XnpStatusId.InvalidConfiguration:

                    // InvalidConfigurationMessage is read from the last fragment, the same one
                    // whose status selected this case.
                    resultMessage = "An error occurred while execute the command: 'SetConfiguration'. " +
                                    "Invalid configuration string. Message from instrument: " + responseList.Last().InvalidConfigurationMessage + " " +
                                    "Source of error is a BSM or external sensor";

                    _logger.Error(resultMessage);

                    throw new ArgumentException(resultMessage);

                default:
                    resultMessage = $"An error occurred while execute the command: 'SetConfiguration'. " +
                                    $"Status code returned from device communication is not supported: 0x{responseList[responseList.Count - 1].StatusId}";

                    _logger.Error(resultMessage);

                    throw new NotSupportedException(resultMessage);
            }
        }
        else
        {
            throw new InvalidOperationException("Client is not connected to the TCP server");
        }
    }
}
