using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{

    /// <summary>
    ///     The <see cref="GetDataAvailability"/> class Xnp client for the GetDataAvailability request.
    /// </summary>
    public static class GetDataAvailability
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GetDataAvailability));

        #endregion

        /// <summary>
        /// Checks availability of the data according to data class
        /// </summary>
        /// <param name="xnpSocket">XNP socket</param>
        /// <param name="classId">Data class Id defines the class of data to check, either trend, waveform, TTL waveform or events</param>
        /// <param name="channelIds">Channel ids which are wanted to check</param>
        /// <param name="from">Timestamp from which the check shall be done</param>
        /// <param name="to">Timestamp until which the check shall be done.</param>
        /// <returns>Response messages received from the module. Consider that the last response message is complete one.</returns>
        /// <exception cref="System.NotSupportedException">Is thrown if XNP response message has a status not supported by the driver.</exception>
        /// <exception cref="InvalidOperationException"> Is thrown if <paramref name="xnpSocket"/> is not connected.</exception>
        /// <exception cref="XnpException">Is thrown if response contain a X-ErrorCode.</exception>
        /// <exception cref="ArgumentNullException"> Is thrown if <paramref name="xnpSocket"/> is null.</exception>
        public static IEnumerable<GetDataAvailabilityResponseMessage> Execute(IXnpSocket xnpSocket, DataClassId classId, IEnumerable<byte> channelIds, XnpDateTime from, XnpDateTime to, string moduleIdentifier)
        {
            if (xnpSocket == null)
            {
                throw new ArgumentNullException(nameof(xnpSocket));
            }
            if (!xnpSocket.Connected)
            {
                throw new InvalidOperationException("GetDataAvailability can only be executed if the tcp socket is connected");
            }

            // Responses are enumerated below to check status and log, and then returned, so
            // callers enumerate the same sequence again.
            IEnumerable<GetDataAvailabilityResponseMessage> responses = xnpSocket.ExecuteRequestWithMultipleResponses<GetDataAvailabilityResponseMessage>(new GetDataAvailabilityRequestMessage(classId, channelIds, from, to));

            // Logged after the request has been sent, since the call above runs the exchange.
            _logger.Debug("Module: {0}, GetDataAvailability for data class: {1}, from timestamp: {2}, to timestamp: {3}", moduleIdentifier, Enum.GetName(typeof(DataClassId), classId), from.Time, to.Time);
            foreach (GetDataAvailabilityResponseMessage message in responses)
            {
                // Every fragment is checked, not just the last, so one unsupported status anywhere
                // aborts the whole result.
                switch (message.StatusId)
                {
                    // ok
                    case (ushort)GetDataAvailabilityReponseStatus.Ok:
                        // ChannelId and DataAvailability are only readable under the two accepted
                        // statuses, which is why they are touched only in these branches.
                        _logger.Debug("Module {0}, DataClassId: {1}, Channel Id: {2}, Data is present in following timestamps: {3}", moduleIdentifier, Enum.GetName(typeof(DataClassId), classId), message.ChannelId, string.Join(", ", message.DataAvailability.Select(t => t.Time.ToString("dd.MM.yy HH:mm:ss"))));
                        break;
                    // no data present
                    case (ushort)GetDataAvailabilityReponseStatus.NoDataPresent:
                        _logger.Debug("Module {0}, DataClassId: {1}, Channel {2}, No Data is present", moduleIdentifier, Enum.GetName(typeof(DataClassId), classId), message.ChannelId);
                        break;
                    // A wrong-parameter status is reported as XnpException with NotSupported,
                    // meaning the module does not support this data class.
                    case (ushort)XnpMessageStatus.WrongParmeter:
                        throw new XnpException(XnpErrorCode.UnsupportedCommand, $"DataClass: {Enum.GetName(typeof(DataClassId), classId)} not supported module: {moduleIdentifier}.");
                    // Any other status throws even if earlier fragments were fine, so no partial
                    // result reaches the caller.
                    default:
                        throw new NotSupportedException($"DataClass: {Enum.GetName(typeof(DataClassId), classId)}, status:{message.StatusId} not supported for driver implementation");
                }
            }

            return responses;
        }
    }
}
