/*
 * Once initialized, maps a waveform channel to its tacho channel and extracts tacho timestamps
 * from message sections, adjusted by a device-to-server offset.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDirectTachoDataParser : IXnpParser
    {
        void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter);

        bool TryGetTachoChannelId(byte waveformChannelId, out byte tachoChannelId);

        List<DateTime> GetTachoTimestamps(XnpSectionCollection messageSections, TimeSpan deviceToServerConversionOffset);
    }
}
