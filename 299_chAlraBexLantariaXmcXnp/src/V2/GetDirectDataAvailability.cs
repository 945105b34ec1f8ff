using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

/// <summary>
/// The class provides methods for requesting the Xmc device's available data time range
/// </summary>
public static class GetDirectDataAvailability
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GetDirectDataAvailability));

    /// <summary>
    /// The method issues a Data Availability request command to the Xmc device
    /// </summary>
    /// <param name="tcpSocket"><see cref="XnpTcpSocket"/> connection used to send and receive XNP commands</param>
    /// <param name="cardIdentifier">A string identifier used for logging XNP commands</param>
    /// <returns>
    /// A <see cref="GetDirectDataAvailabilityResponseXmc16Message"/> containing the available data time range recorded on the Xmc device
    /// </returns>
    /// <exception cref="InvalidOperationException">Thrown if the socket is not connected to the Xmc device</exception>
    /// <exception cref="NotSupportedException">Thrown if the Data Availability request command is not supported by the Xmc device</exception>
    /// <exception cref="ArgumentNullException">Thrown if the socket is null</exception>
    /// <exception cref="XnpException">Thrown if an error occurred such as timeout, communication or system error</exception>
    public static GetDirectDataAvailabilityResponseXmc16Message Execute(XnpTcpSocket tcpSocket, string cardIdentifier)
    {
        if (tcpSocket == null)
        {
            throw new ArgumentNullException(nameof(tcpSocket));
        }

        if (tcpSocket.Connected)
        {
            GetDirectDataAvailabilityResponseXmc16Message response = tcpSocket.ExecuteRequest<GetDirectDataAvailabilityResponseXmc16Message>(
                new GetDirectDataAvailabilityRequestXmc16Message(),
                TimeSpan.Zero);

            // Only Ok and the recording-in-progress status return the response; callers must check
            // StatusId before reading From or To, which throw for anything but Ok.
            switch (response.StatusId)
            {
                case (ushort)XnpStatusId.Ok:
                    _logger.Debug("Available data for {CardId}: {From} - {To}", cardIdentifier, response.From, response.To);
                    break;
                // The recording state is changing, so the range cannot be read now; the response
                // is still returned so the caller can retry.
                case (ushort)XnpStatusId.GenericDataIsCurrentlyRecordedError:
                    _logger.Debug("Unable to determine available data for {CardId}, because record state is currently changing", cardIdentifier);
                    break;
                // The NoRecordedData error code lets callers tell an empty recorder apart from an
                // unsupported command.
                case (ushort)XnpStatusId.NoGenericDataRecordedError:
                    // Available data is currently unknown => retry later.
                    throw new XnpException(XnpErrorCode.NoRecordedData, $"No recorded data available for {cardIdentifier}");
                default:
                    throw new XnpException(
                        XnpErrorCode.UnsupportedCommand,
                        $"Device Data Availability is not supported or recording status cannot be determined for {cardIdentifier}");
            }

            return response;
        }

        throw new InvalidOperationException("Client is not connected to the TCP server");
    }
}
