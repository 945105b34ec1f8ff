/*
 * Handles the request and reply the same way as SetConfiguration, but builds the payload from a
 * DeviceSplitConfigurationInfo and sends it with the extended request message. Only the status of
 * the final reply fragment is checked. Ok is logged as success. InvalidConfiguration is logged and
 * raised as ArgumentException carrying the device's text. Anything else is logged and raised as
 * NotSupportedException.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public static class SetConfigurationExtended
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("SetConfigurationExtended");

    public static void Execute(IXnpSocket socket, DeviceSplitConfigurationInfo deviceConfiguration)
    {
        if (socket.Connected)
        {
            string resultMessage;
            // All fragments are gathered before any status is inspected; an empty list would make
            // Last throw InvalidOperationException.
            List<SetConfigurationExtendedResponseXmc16Message> responseList
                = socket.ExecuteRequestWithMultipleResponses<SetConfigurationExtendedResponseXmc16Message>(
                new SetConfigurationExtendedRequestXmc16Message(deviceConfiguration), TimeSpan.Zero);

            switch (responseList.Last().StatusId)
            {
                case (ushort)XnpStatusId.Ok:
                    _logger.Information("Configuration was written to the instrument successfully");
                    break;

                case (ushort)XnpStatusId.InvalidConfiguration:

                    resultMessage = "An error occurred while execute the command: 'SetConfigurationExtended'. " +
                                    "Invalid configuration string. Message from instrument: " + responseList.Last().InvalidConfigurationMessage + " " +
                                    "Source of error is a BSM or external sensor";

                    _logger.Error(resultMessage);

                    throw new ArgumentException(resultMessage);

                // Logging happens before each throw, so both failure paths leave an error log
                // entry even if the caller handles the exception.
                default:
                    resultMessage = $"An error occurred while execute the command: 'SetConfigurationExtended'. " +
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
