/*
 * Sends one data request for a class, a channel and a set of timestamps over a connected socket,
 * and returns all response fragments. GetDataRequestMessage builds the request and the socket
 * collects the responses. Only the status of the last fragment decides whether the list is
 * returned or an exception is thrown. A null socket and a disconnected socket are both rejected
 * before anything is sent.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData
{
    public static class GetData
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(20336));

        public static IEnumerable<GetDataResponseMessage> Execute(IXnpSocket tcpSocket, ch.AlraBex.Lantaria.Xnp.V2.DataClassId classId, byte channelId, IEnumerable<XnpDateTime> timestamps, string moduleIdentifier)
        {
            if (tcpSocket == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(23558));
            }
            if (tcpSocket.Connected)
            {
                _logger.Debug(global::StringTable.Get(23598), moduleIdentifier, Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId), moduleIdentifier);
                // All fragments are gathered before any status is inspected, and the statuses of
                // the earlier fragments are never examined.
                List<GetDataResponseMessage> list = tcpSocket.ExecuteRequestWithMultipleResponses<GetDataResponseMessage>(new GetDataRequestMessage(timestamps, classId, channelId));
                // Statuses 1 and 8193 both return the full list and differ only in what is logged.
                // Status 4100 becomes an XnpException with InhibitedForStateReason, and any other
                // status becomes a NotSupportedException.
                switch (list.Last().StatusId)
                {
                    case 1:
                        _logger.Debug(global::StringTable.Get(17397), moduleIdentifier, Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId));
                        return list;
                    case 8193:
                        _logger.Debug(global::StringTable.Get(18747), moduleIdentifier, Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId), channelId);
                        return list;
                    case 4100:
                        _logger.Debug(global::StringTable.Get(18499), moduleIdentifier, Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId));
                        throw new XnpException(XnpErrorCode.InhibitedForStateReason, global::StringTable.Get(18487) + Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId) + global::StringTable.Get(18471));
                    default:
                        throw new NotSupportedException(global::StringTable.Get(20474) + Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId) + global::StringTable.Get(20376));
                }
            }
            // Reached only when the socket reports that it is not connected.
            throw new InvalidOperationException(global::StringTable.Get(20379));
        }
    }
}
