using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{

    /// <summary>
    ///     The <see cref="GetData"/> class Xnp client for the GetData request.
    /// </summary>
    public static class GetData
    {
        #region fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GetData));

        #endregion

        /// <summary>
        /// Gets the data according to the wanted classId and channels in the specified timestamps.
        /// </summary>
        /// <param name="tcpSocket">XNP socket</param>
        /// <param name="classId">Data classId of which data shall be read</param>
        /// <param name="channelId">Channel id of which data shall be read</param>
        /// <param name="timestamps">Timestamps of wanted data</param>
        /// <returns>Response messages received from the module. Consider that the last response message is complete one.</returns>
        /// <exception cref="System.NotSupportedException">Is thrown if XNP response message has a status not supported by the driver.</exception>
        /// <exception cref="InvalidOperationException"> Is thrown if <paramref name="tcpSocket"/> is not connected.</exception>
        /// <exception cref="XnpException">Is thrown if response contain a X-ErrorCode.</exception>
        /// <exception cref="ArgumentNullException"> Is thrown if <paramref name="tcpSocket"/> is null.</exception>

        public static IEnumerable<GetDataResponseMessage> Execute(IXnpSocket tcpSocket, DataClassId classId, byte channelId, IEnumerable<XnpDateTime> timestamps, string moduleIdentifier)
        {
            if (tcpSocket == null)
            {
                throw new ArgumentNullException(nameof(tcpSocket));
            }
            if (!tcpSocket.Connected)
            {
                throw new InvalidOperationException("GetData can only be executed if the tcp socket is connected");
            }

            // The last placeholder repeats the module identifier, so no timestamp is logged.
            _logger.Debug("Module: {0}, getting data, class: {1}, timestamp: {2}", moduleIdentifier, Enum.GetName(typeof(DataClassId), classId), moduleIdentifier);
            List<GetDataResponseMessage> responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetDataResponseMessage>(new GetDataRequestMessage(timestamps, classId, channelId));

            // Only the last fragment's status decides the outcome; earlier fragments are not
            // checked. An empty list makes Last throw.
            switch (responses.Last().StatusId)
            {
                case (ushort)GetDataResponseMessageStatus.Ok:
                    _logger.Debug("Module: {0}, Data class: {1} available", moduleIdentifier, Enum.GetName(typeof(DataClassId), classId));
                    // Both Ok and NoDataPresent return every fragment, so callers must tell them
                    // apart by status.
                    return responses;
                case (ushort)GetDataResponseMessageStatus.NoDataPresent:
                    _logger.Debug("Module: {0}, Data class: {1}, channel: {2} not available", moduleIdentifier, Enum.GetName(typeof(DataClassId), classId), channelId);
                    return responses;
                // An unknown parameter is taken to mean the data class is unsupported and becomes
                // XnpException with NotSupported.
                case (ushort)GetDataResponseMessageStatus.UnknownParameter:
                    _logger.Debug("Module: {0}, Data class: {1} not supported", moduleIdentifier, Enum.GetName(typeof(DataClassId), classId));
                    throw new XnpException(XnpErrorCode.UnsupportedCommand, "Data Class: " + Enum.GetName(typeof(DataClassId), classId) + " not supported");
                // Any other status throws, even though data fragments may already have arrived.
                default:
                    throw new NotSupportedException("Data Class: " + Enum.GetName(typeof(DataClassId), classId) + " status not supported");
            }
        }
    }
}
