using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    ///     The <see cref="GetDirectDataAvailability"/> class Xnp client for the GetDirectDataAvailability request.
    /// </summary>
    public static class GetDirectDataAvailability
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GetDirectDataAvailability));

        #endregion

        /// <summary>
        /// Gets the timestamps from which direct data of wanted channels is available 
        /// </summary>
        /// <param name="tcpSocket">Xnp Socket</param>
        /// <param name="dataClassId">The data class id that shall be checked</param>
        /// <param name="channelIds" >The channel ids which shall be checked</param>
        /// <returns>Response messages received from the module. Consider that the last response message is complete one.</returns>
        /// <exception cref="System.NotSupportedException">Is thrown if XNP response message has a status not supported by the driver.</exception>
        /// <exception cref="InvalidOperationException"> Is thrown if <paramref name="tcpSocket"/> is not connected.</exception>
        /// <exception cref="XnpException">Is thrown if response contain a X-ErrorCode.</exception>
        /// <exception cref="ArgumentNullException"> Is thrown if <paramref name="tcpSocket"/> is null.</exception>
        public static IEnumerable<GetDirectDataAvailabilityResponseMessage> Execute(IXnpSocket tcpSocket, DataClassId dataClassId, IEnumerable<byte> channelIds, string moduleIdentifier)
        {
            if (tcpSocket == null)
            {
                throw new ArgumentNullException(nameof(tcpSocket));
            }
            if (!tcpSocket.Connected)
            {
                throw new InvalidOperationException("GetDirectDataAvailability can only be executed if the tcp socket is connected");
            }

            // Enumerates channelIds once for the log before the request enumerates them again.
            _logger.Debug($"Module: {moduleIdentifier}, GetDirectDataAvailability for dataClassId: {dataClassId}, channels: {string.Join(", ", channelIds)} for module {moduleIdentifier}.");

            List<GetDirectDataAvailabilityResponseMessage> responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetDirectDataAvailabilityResponseMessage>(new GetDirectDataAvailabilityRequestMessage(dataClassId, channelIds));

            // Only the final fragment's status decides the outcome; an empty list makes Last
            // throw.
            switch (responses.Last().StatusId)
            {
                case (ushort)GetDirectDataAvailabilityResponseStatus.Ok:
                    _logger.Debug("Direct data availability information has been successfully requested from module: {0}.", moduleIdentifier);
                    return responses;
                // A no-data result still returns the responses, and their From, To and ChannelId
                // then throw when read.
                case (ushort)GetDirectDataAvailabilityResponseStatus.OkNoDataPresent:
                    _logger.Debug("Direct data availability information has been successfully requested from module: {0}. No direct data is available", moduleIdentifier);
                    return responses;
                // Wrong parameter is reported as NotSupported, for example when the channels are
                // no longer active.
                case (ushort)XnpMessageStatus.WrongParmeter:
                    _logger.Debug("Direct data availability information has been successfully requested from module: {0}, but requested direct record is not available anymore. Try again with updated timestamps.", moduleIdentifier);
                    throw new XnpException(XnpErrorCode.UnsupportedCommand, "Requested data class is not supported. For example channels may no longer be active.");
                // Any other status throws, so callers never see a partial result.
                default:
                    throw new NotSupportedException("Direct data availability has been not been correctly executed.");
            }
        }
    }
}
