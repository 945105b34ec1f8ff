/*
 * Sends a sensor bypass request for one channel over a connected socket, validates every returned
 * fragment and hands the same fragments back to the caller. Ok and OkMorePacketsAvailable are
 * accepted and only logged. ReceivedInvalidChannel raises XnpException with InvalidArgument and
 * any other status raises NotSupportedException, so a single bad fragment aborts the whole call.
 * Channel ids above 2 are rejected by the request constructor before anything is sent.
 */
using System.Collections;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.SensorBypass
{
    public class SensorBypass
    {
        /// <summary>
        /// GetCurrentMethod inside a static field initializer returns the type's static
        /// constructor, whose DeclaringType is SensorBypass.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod()
            .DeclaringType);

        public static IEnumerable<SensorBypassResponseMessage> Execute(IXnpSocket xnpSocket, byte channelId,
            bool isActive)
        {
            if (xnpSocket == null)
            {
                throw new System.ArgumentNullException(nameof(xnpSocket));
            }

            // A disconnected socket sends nothing and ends in InvalidOperationException.
            if (xnpSocket.Connected)
            {
                IEnumerable<SensorBypassResponseMessage> responseMessages =
                    xnpSocket.ExecuteRequestWithMultipleResponses<SensorBypassResponseMessage>(
                        new SensorBypassRequestMessage(channelId, isActive));

                _logger.Debug("Sensor bypass command executed on the module and channel '{0}'.", channelId);

                // Statuses are checked in arrival order, so fragments before a failing one are
                // logged as successes before the exception is thrown.
                foreach (var responseMessage in responseMessages)
                {
                    switch (responseMessage.StatusId)
                    {
                        case (ushort)DmsMessageStatus.Ok:
                            _logger.Debug(
                                "Sensor bypass command executed successfully on the module and channel '{0}'.",
                                channelId);
                            break;
                        case (ushort)DmsMessageStatus.OkMorePacketsAvailable:
                            _logger.Debug(
                                "Sensor bypass command executed successfully on the module and channel '{0}' with more packets waiting.",
                                channelId);
                            break;
                        case (ushort)DmsMessageStatus.ReceivedInvalidChannel:
                            throw new XnpException(XnpErrorCode.InvalidArgument,
                                $"Failed to execute sensor bypass command on the module '{channelId}' as invalid argument was received.");
                        default:
                            throw new System.NotSupportedException(
                                $"Failed to execute sensor bypass command on the module '{channelId}' because the status '{responseMessage.StatusId}' is not supported.");
                    }
                }

                return responseMessages;
            }

            throw new System.InvalidOperationException("Socket is not connected.");
        }
    }
}
