/*
 * Sends a GetDirectData request for one data class and channel over a connected XNP socket and
 * returns every response fragment. The request message packs a 4-byte Word8 header (mode, fragment
 * flag, class, channel) followed by a 16-byte Word32 time window. Execute then judges the whole
 * exchange only by the status of the first fragment. It returns the list on success or on the
 * no-data status and throws otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class GetDirectData
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(GetDirectData).FullName);

        public static List<GetDirectDataResponseMessage> Execute(IXnpSocket tcpSocket,
            DataClassId dataClassId,
            XnpDateTime timestamp,
            TimeSpan duration,
            byte channelId,
            string moduleIdentifier)
        {
            if (tcpSocket == null) throw new ArgumentNullException(nameof(tcpSocket));
            if (!tcpSocket.Connected) throw new InvalidOperationException("GetDirectData.Execute without valid XnpSocket");

            _logger.Debug($"{moduleIdentifier} sent GetDirectDataRequestMessage, channelId {channelId} for module {moduleIdentifier}");
            // The fragment flag is always passed as true here, so the device may answer with
            // several fragments, which are collected into one list.
            var responses = tcpSocket.ExecuteRequestWithMultipleResponses<GetDirectDataResponseMessage>(
                    new GetDirectDataRequestMessage(dataClassId, timestamp, duration, true, channelId));

            // Only the first fragment's status is checked; an empty response list would make First
            // throw InvalidOperationException before any status is seen.
            switch (responses.First().StatusId)
            {
                case (ushort)XnpStatusCode.CommandSuccesfullyExecuted:
                    _logger.Debug($"{moduleIdentifier} received positive confirmation for GetDirectDataRequestMessage, channelId {channelId}");
                    break;
                case (ushort)XnpStatusCode.CommandFailedGeneric:
                    _logger.Debug($"{moduleIdentifier} received negative confirmation for GetDirectDataRequestMessage, channelId {channelId}");
                    throw new XnpException(XnpErrorCode.Failure,
                        $"GetDirectDataRequestMessage was not successfully executed, channelId {channelId}");
                // The no-subscribed-data status counts as a successful empty answer: the fragments
                // are handed back to the caller instead of raising an error.
                case (ushort)XnpStatusId.NoPacketSubscribedForData:
                    _logger.Debug($"{moduleIdentifier} received positive confirmation for GetDirectDataRequestMessage (but no data present), channelId {channelId}");
                    return responses;
                default:
                    // Any other status, including the other success variants, ends in
                    // NotSupportedException.
                    throw new NotSupportedException($"StatusId not supported, channelId {channelId}");
            }
            return responses;
        }
    }

    /// <summary>
    /// Request message view: GetDirectDataRequestMessage
    /// Defines a GetDirectData Request XNP-Message (using XNP message data format V2.0)
    /// </summary>
    internal class GetDirectDataRequestMessage : XnpMessage
    {
        private enum XnpGetDirectDataRequestMode : byte
        {
            Duration = 0x01
        }

        /// <summary>
        /// Writes the 4-byte header section in wire order: mode, fragment flag as 1 or 0, data
        /// class id, channel. For example, Duration mode with fragments enabled and channel 3 gives
        /// 0x01, 1, class, 3.
        /// </summary>
        private GetDirectDataRequestMessage(DataClassId dataClassId,
                                            bool flagFragmentEnabled,
                                            XnpGetDirectDataRequestMode queryMode,
                                            byte channelId)
        {
            CommandResponseId = 0x4005;
            StatusId = 0x0000;

            var array1 = new byte[4];
            var num1 = flagFragmentEnabled ? (byte)1 : (byte)0;
            array1[0] = (byte)queryMode;
            array1[1] = num1;
            array1[2] = (byte)dataClassId;
            array1[3] = channelId;
            Sections.Add(new XnpSection(XnpWordSize.Word8, array1));
        }

        /// <summary>
        /// Chaining to the private constructor first puts the Word8 header section ahead of the
        /// Word32 time section in Sections.
        /// </summary>
        public GetDirectDataRequestMessage(DataClassId dataClassId,
                                           XnpDateTime timestamp,
                                           TimeSpan duration,
                                           bool flagFragmentEnabled,
                                           byte channelId)
            : this(dataClassId, flagFragmentEnabled, XnpGetDirectDataRequestMode.Duration, channelId)
        {
            // Layout of the 16-byte section: bytes 0-3 start seconds since 1970, 4-7 start
            // nanoseconds, 8-11 duration seconds, 12-15 duration nanoseconds. Each slot takes the
            // first four bytes BitConverter produces for its value.
            var array1 = new byte[16];
            Buffer.BlockCopy(BitConverter.GetBytes(timestamp.SecondsSince1970), 0, array1, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(timestamp.NanoSeconds), 0, array1, 4, 4);
            duration.ConvertToSecondsAndNanoseconds(out var num1, out var num2);
            Buffer.BlockCopy(BitConverter.GetBytes(num1), 0, array1, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(num2), 0, array1, 12, 4);
            Sections.Add(new XnpSection(XnpWordSize.Word32, array1));
        }
    }
}
