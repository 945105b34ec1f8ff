/*
 * Asks a connected device which timestamps of data exist for a class, on a set of channels,
 * between two times. Each returned response is checked in turn: its status is either logged or
 * turned into an exception. Once every response has passed, the same sequence is returned. Unlike
 * GetData, this checks every response's status, not only the last one.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetDataAvailability
{
    public static class GetDataAvailability
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(19490));

        public static IEnumerable<GetDataAvailabilityResponseMessage> Execute(IXnpSocket xnpSocket, ch.AlraBex.Lantaria.Xnp.V2.DataClassId classId, IEnumerable<byte> channelIds, XnpDateTime from, XnpDateTime to, string moduleIdentifier)
        {
            if (xnpSocket == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(17220));
            }
            if (xnpSocket.Connected)
            {
                IEnumerable<GetDataAvailabilityResponseMessage> enumerable = xnpSocket.ExecuteRequestWithMultipleResponses<GetDataAvailabilityResponseMessage>(new GetDataAvailabilityRequestMessage(classId, channelIds, from, to));
                _logger.Debug(global::StringTable.Get(17180), moduleIdentifier, Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId), from.Time, to.Time);
                foreach (GetDataAvailabilityResponseMessage item in enumerable)
                {
                    // Status 1 logs the available timestamps joined into one string, and 8193 logs
                    // only the channel; both move on to the next response. Status 4100 throws
                    // XnpException with InhibitedForStateReason and any other value throws
                    // NotSupportedException, stopping at the first such response.
                    switch (item.StatusId)
                    {
                        case 1:
                            _logger.Debug(global::StringTable.Get(17039), moduleIdentifier, Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId), item.ChannelId, string.Join(global::StringTable.Get(20479), item.DataAvailability.Select((XnpDateTime t) => t.Time.ToString(global::StringTable.Get(29448))).ToArray()));
                            break;
                        case 8193:
                            _logger.Debug(global::StringTable.Get(20402), moduleIdentifier, Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId), item.ChannelId);
                            break;
                        case 4100:
                            throw new XnpException(XnpErrorCode.InhibitedForStateReason, global::StringTable.Get(20248) + Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId) + global::StringTable.Get(19749) + moduleIdentifier + global::StringTable.Get(19658));
                        default:
                            throw new NotSupportedException(global::StringTable.Get(20248) + Enum.GetName(typeof(ch.AlraBex.Lantaria.Xnp.V2.DataClassId), classId) + global::StringTable.Get(19703) + item.StatusId + global::StringTable.Get(19639));
                    }
                }
                // The enumerable is returned unchanged; the loop above only validates and logs.
                return enumerable;
            }
            // A null socket was already rejected above, so only the disconnected case reaches this
            // line.
            throw new InvalidOperationException(global::StringTable.Get(19540));
        }
    }
}
