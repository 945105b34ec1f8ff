using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Handles the GetDirectData message sequence.
    /// </summary>
    public static class GetDirectData
    {
        /// <summary>
        /// The logger instance.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(GetDirectDataTranslations.GEDIDA_Logger);
        /// <summary>
        /// Executes the GetDirectData sequence using a duration as a request parameter.
        /// </summary>
        /// <param name="tcpSocket">TCP socket which is used to communicate with the device.</param>
        /// <param name="timestamp">Time stamp of the first sample requested (this is an optional parameter, if null is
        /// specified, the last measurement cycle is read back).<br />
        /// <br />
        /// 0/0 represents the earliest measurement cycle, UInt64.MaxValue - 1 / UInt64.MaxValue (2^64 - 2 / 2^64 -1)
        /// represents the latest measurement.</param>
        /// <param name="duration">Duration of the data to be acquired.</param>
        /// <param name="channelId">Channel ID of the data.</param>
        /// <param name="moduleIdentifier">Module identifier.</param>
        /// <returns>List of received response messages.</returns>
        /// <exception cref="System.InvalidOperationException">Socket not connected.</exception>
        /// <exception cref="XnpException">Operation was not successful or a timeout occurred.</exception>
        public static List<GetDirectDataResponseMessage> Execute(
            IXnpSocket tcpSocket,
            XnpDateTime timestamp,
            TimeSpan duration,
            byte channelId,
            string moduleIdentifier
        )
        {
            // A null socket fails with ArgumentNullException, which is checked before the
            // connection state so the two faults stay distinguishable.
            if (null == tcpSocket)
            {
                throw new ArgumentNullException(GetDirectDataTranslations.GEDIDA_TcpSocketIsNull);
            }

            if (tcpSocket.Connected)
            {
                _logger.Debug($"{moduleIdentifier}: Execute GetDirectData(ChId{
                    channelId}) request to device {moduleIdentifier}");

                // The request is always sent with fragmentation enabled, so the device may answer
                // with several messages; all of them are returned together in arrival order.
                var responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetDirectDataResponseMessage>(
                    new GetDirectDataRequestMessage(timestamp, duration, true, channelId)
                );

                // Only the first response's status decides the outcome; later fragments are not
                // inspected. First() throws InvalidOperationException if the socket returns an
                // empty list.
                switch (responses.First().StatusId)
                {
                    case GetDirectDataResponseMessage.STATUS_OK:
                        _logger.Debug($"{moduleIdentifier}: Direct data retrieved (ChId{channelId})");
                        return responses;

                    // Partial availability is treated as success; the caller receives whatever
                    // fragments arrived and must check how much data they hold.
                    case GetDirectDataResponseMessage.STATUS_PARTIAL_AVAILABLE:
                        _logger.Debug($"{moduleIdentifier}: Only part of the requested data is available (ChId{
                            channelId})");
                        return responses;

                    // Data that has aged out of the device's buffer is reported as XnpException
                    // with a communication error code, not as a distinct availability error.
                    case GetDirectDataResponseMessage.STATUS_NOT_AVAILABLE:
                        _logger.Debug($"{moduleIdentifier}: Requested data not available anymore (ChId{channelId})");

                        var statusDescription = $"Direct Data (Time interval): Channel ID {
                            channelId}, Requested data not available anymore.";
                        throw new XnpException(XnpErrorCode.SocketCommunicationError, statusDescription);

                    // Any other status code, including ones added to the protocol later, ends in
                    // NotSupportedException rather than XnpException.
                    default:
                        var errorMessage = $"Error occurred during execution of the request: 'GetDirectData (Time interval)'. An unspecific error occurred (ChId: {
                            channelId}).";
                        throw new NotSupportedException(errorMessage);
                }
            }

            // Reached only when the socket exists but is not connected; no request is sent in that
            // case.
            throw new InvalidOperationException(GetDirectDataTranslations.GEDIDA_TcpSocketNotConnected);
        }

        /// <summary>
        /// Executes the GetDirectData sequence using a number of samples as a request parameter.
        /// </summary>
        /// <remarks>The parameter timestamp needs current UTC time to properly read the last measurement set that
        /// was recorded before the current point in time. In an event of specifying the actual time of the VM-600
        /// system differs from the current UTC time being specified could lead to no data samples being returned to
        /// the caller of the method.</remarks>
        /// <param name="tcpSocket">TCP socket which is used to communicate with the device.</param>
        /// <param name="timestamp">
        /// Time stamp of the first sample requested (this is an optional parameter, if null is specified, the last
        /// measurement cycle is read back).<br />
        /// <br />
        /// 0/0 represents the earliest measurement cycle, UInt64.MaxValue - 1 / UInt64.MaxValue (2^64 - 2 /
        /// 2^64 -1) represents the latest measurement.
        /// </param>
        /// <param name="numberOfSamples">Number of samples of the data to be acquired.</param>
        /// <param name="channelId">Channel ID of the data.</param>
        /// <param name="moduleIdentifier">Module identifier.</param>
        /// <returns>List of received response messages.</returns>
        /// <exception cref="System.InvalidOperationException">Socket not connected.</exception>
        /// <exception cref="XnpException">Operation was not successful or a timeout occurred.</exception>
        public static List<GetDirectDataResponseMessage> Execute(
            IXnpSocket tcpSocket,
            XnpDateTime timestamp,
            UInt32 numberOfSamples,
            byte channelId,
            string moduleIdentifier
        )
        {
            // Same guard order as the duration overload: null socket first, then connection state.
            if (null == tcpSocket)
            {
                throw new ArgumentNullException(GetDirectDataTranslations.GEDIDA_TcpSocketIsNull);
            }

            if (tcpSocket.Connected)
            {
                _logger.Debug($"{moduleIdentifier}: Execute GetDirectData(ChId{
                    channelId}) request to device {moduleIdentifier}");

                // The request uses query mode 0x02, so the device is asked for a sample count
                // instead of a time span; fragmentation is always on.
                var responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetDirectDataResponseMessage>(
                    new GetDirectDataRequestMessage(timestamp, numberOfSamples, true, channelId)
                );

                // As in the duration overload, only the first fragment's status is evaluated and
                // an empty response list makes First() throw.
                switch (responses.First().StatusId)
                {
                    case GetDirectDataResponseMessage.STATUS_OK:
                        _logger.Debug($"{moduleIdentifier}: Direct data retrieved (ChId{channelId})");
                        return responses;

                    case GetDirectDataResponseMessage.STATUS_PARTIAL_AVAILABLE:
                        _logger.Debug($"{moduleIdentifier}: Only part of the requested data is available (ChId{
                            channelId})");
                        return responses;

                    // The message text names the sample-number mode so the two overloads can be
                    // told apart in logs and exceptions.
                    case GetDirectDataResponseMessage.STATUS_NOT_AVAILABLE:
                        _logger.Debug($"{moduleIdentifier}: Requested data not available anymore (ChId{channelId})");
                        var statusDescription = $"Direct Data (Sample number): Channel ID {
                            channelId}, Requested data not available anymore.";
                        throw new XnpException(XnpErrorCode.SocketCommunicationError, statusDescription);

                    default:
                        var errorMessage = $"Error occurred during execution of the request: 'GetDirectData (Sample number)'. An unspecific error occurred (ChId: {
                            channelId}).";
                        throw new NotSupportedException(errorMessage);
                }
            }

            throw new InvalidOperationException(GetDirectDataTranslations.GEDIDA_TcpSocketNotConnected);
        }
    }
}
