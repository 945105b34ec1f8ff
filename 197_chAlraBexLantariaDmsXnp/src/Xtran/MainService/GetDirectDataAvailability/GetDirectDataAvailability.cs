/*
 * Sends one availability request for the given channel ids over a connected TCP socket and
 * collects every response message the socket returns for it. The outcome is judged solely by the
 * status of the last response. OK or partial availability returns the whole list, not-available
 * raises an XnpException, and any other status raises a NotSupportedException. A null socket or an
 * unconnected one fails before anything is sent.
 */
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectDataAvailability
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    /// <summary>
    /// Executes the GetDirectDataAvailability command sequence.
    /// </summary>
    public static class GetDirectDataAvailability
    {
        /// <summary>
        /// The logger instance.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GetDirectDataAvailability));

        /// <summary>
        /// Executes the specified TCP socket.
        /// </summary>
        /// <param name="tcpSocket">The TCP socket.</param>
        /// <param name="channelIds">Identifies one or all channels.</param>
        /// <param name="moduleIdentifier">The module identifier.</param>
        /// <returns>List of received response messages.</returns>
        /// <exception cref="System.ArgumentNullException">tcpSocket</exception>
        /// <exception cref="System.InvalidOperationException">device not connected</exception>
        public static IEnumerable<GetDirectDataAvailabilityResponseMessage> Execute(
            IXnpSocket tcpSocket,
            IEnumerable<byte> channelIds,
            string moduleIdentifier
        )
        {
            // The socket is checked before Connected is read, so a null argument fails with
            // ArgumentNullException rather than a null reference exception.
            if (null == tcpSocket)
            {
                throw new ArgumentNullException(DmsTranslations.CMD_TcpSocketIsNull);
            }

            // The request goes out only on a connected socket; otherwise control drops straight to
            // the InvalidOperationException at the end.
            if (tcpSocket.Connected)
            {
                // The module identifier fills both placeholders of the message.
                _logger.Debug(
                    "{0}: Execute GetDirectDataAvailability request to device (Module: {1})",
                    moduleIdentifier,
                    moduleIdentifier);

                // The channel ids are passed to the request message unchecked, and all responses
                // to the single request are gathered into one list.
                var responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetDirectDataAvailabilityResponseMessage
                >(
                    new GetDirectDataAvailabilityRequestMessage(channelIds)
                );

                // Only the last response's status decides the result; statuses of earlier
                // responses are not inspected. Last() throws InvalidOperationException if the list
                // is empty.
                switch (responses.Last().StatusId)
                {
                    case GetDirectDataAvailabilityResponseMessage.STATUS_OK:
                        _logger.Debug("{0}: Direct data available", moduleIdentifier);
                        return responses;

                    // Partial availability counts as success, so callers get the same list as for
                    // OK and must read StatusId themselves to tell the two cases apart.
                    case GetDirectDataAvailabilityResponseMessage.STATUS_PARTIAL_AVAILABLE:
                        _logger.Debug(
                            "{0}: Only part of the requested data is available (Module: {0})",
                            moduleIdentifier);
                        return responses;

                    // Data that is no longer available is reported as a socket communication error
                    // with a fixed description.
                    case GetDirectDataAvailabilityResponseMessage.STATUS_NOT_AVAILABLE:
                        _logger.Debug("{0}: Data not available", moduleIdentifier);
                        const string statusDescription =
                            "Direct Data (Time interval): Requested data not available anymore.";
                        throw new XnpException(XnpErrorCode.SocketCommunicationError, statusDescription);

                    // Any unlisted status becomes a NotSupportedException rather than an
                    // XnpException, so a caller catching only XnpException will not catch it.
                    default:
                        const string errorMessage =
                            "Error occurred during execution of the request: 'GetDirectDataAvailability (Time interval)'. An unspecific error occurred.";
                        throw new NotSupportedException(errorMessage);
                }
            }

            // Reached only when the socket is not connected, because every switch branch either
            // returns or throws.
            throw new InvalidOperationException(DmsTranslations.CMD_TcpSocketNotConnected);
        }
    }
}
