using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using System.Collections;
using System.Collections.Generic;

using static ch.AlraBex.Lantaria.Xmc.Xnp.V2.GetDirectDataRequestXmc16Message;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

/// <summary>
/// Builds a raw data request from three sections: an 8-bit section with the mode and fragment flag,
/// a 16-bit channel mask, and a 32-bit section with the time parameters.
/// </summary>
public class GetDirectDataRequestXmc16Message : Xmc16Message
{
    private enum RequestModeTypes : byte
    {
        // byte 0: if this value is set to 1, a duration must be provided
        Duration = 0x01,

        // byte 0: if this value is set to 2, a sample count must be provided
        SampleNumberAsynchronous = 0x02,

        // byte 0: if this value is set to 3, a sample count must be provided
        //         data acquisition must start after the requested time point
        SampleNumberSynchronous = 0x03
    }

    private const byte MAXIMAL_CHANNEL_ID = 15;

    private GetDirectDataRequestXmc16Message(
        bool flagFragmentEnabled,
        RequestModeTypes queryMode,
        IEnumerable<byte> channelIds)
        : base()
    {
        CommandResponseId = (ushort)XmcCoreCommandCode.GetDirectDataRequest;
        StatusId = 0;

        // Byte 0 is the request mode and byte 1 is 1 when fragmented responses are allowed,
        // otherwise 0.
        byte[] requestModesData = [(byte)queryMode, flagFragmentEnabled ? (byte)0x01 : (byte)0x00];

        Sections.Add(new XnpSection(XnpWordSize.Word8, requestModesData));

        // 16-bit:
        BitArray channelsBitArray = new BitArray(16);

        // Duplicate channel ids only set the same bit again; an empty sequence sends a mask with
        // no channels.
        foreach (byte channelId in channelIds)
        {
            // Maximum channel id: 15
            if (channelId <= MAXIMAL_CHANNEL_ID)
            {
                // 0 = CH1 ... 15 = CH16
                channelsBitArray.Set(channelId, true);
            }
            else
            {
                // Any id above 15 aborts construction, because the mask has only 16 bits.
                throw new ArgumentException(
                    $"Maximum number of available generic data channels is 16. " +
                    $"Channel contained value > 15, expected <= {MAXIMAL_CHANNEL_ID}",
                    nameof(channelIds));
            }
        }

        // 16 bits fill exactly 2 bytes; BitArray.CopyTo puts bit 0 in the least significant bit of
        // the first byte.
        var channelsBitField = new byte[channelsBitArray.Length / 8];

        channelsBitArray.CopyTo(channelsBitField, 0);

        Sections.Add(new XnpSection(XnpWordSize.Word16, channelsBitField));
    }

    /// <summary>
    /// Constructs a GenericData::Get.Request message with timepoint and duration on a device using Gen2 firmware.
    /// </summary>
    public GetDirectDataRequestXmc16Message(
        DateTime timestamp,
        TimeSpan duration,
        bool flagFragmentEnabled,
        IEnumerable<byte> channelIds)
        : this(flagFragmentEnabled, RequestModeTypes.Duration, channelIds)
    {
        // Layout: start seconds and nanoseconds at 0 and 4, duration seconds and nanoseconds at 8
        // and 12.
        var data = new byte[16];

        DateTimeExtensions.ConvertToSecondsAndNanoseconds(timestamp, out uint seconds, out uint nanoSeconds);
        BitConverter.GetBytes(seconds).CopyTo(data, 0);
        BitConverter.GetBytes(nanoSeconds).CopyTo(data, 4);

        TimeSpanExtensions.ConvertToSecondsAndNanoseconds(duration, out seconds, out nanoSeconds);
        BitConverter.GetBytes(seconds).CopyTo(data, 8);
        BitConverter.GetBytes(nanoSeconds).CopyTo(data, 12);

        Sections.Add(new XnpSection(XnpWordSize.Word32, data));
    }

    /// <summary>
    /// Constructs a GenericData::Get.Request message with timepoint and number of samples before the timepoint on a device using Gen2 firmware
    /// </summary>
    public GetDirectDataRequestXmc16Message(
        DateTime timestamp,
        int numberOfSamplesBeforeTimestamp,
        bool flagFragmentEnabled,
        bool synchronous,
        IEnumerable<byte> channelIds)
        : this(flagFragmentEnabled, synchronous ? RequestModeTypes.SampleNumberSynchronous : RequestModeTypes.SampleNumberAsynchronous, channelIds)
    {
        // Layout: timestamp seconds and nanoseconds at 0 and 4, then the sample count as a signed
        // 32-bit int at 8, 12 bytes in all.
        var data = new byte[12];

        DateTimeExtensions.ConvertToSecondsAndNanoseconds(timestamp, out uint seconds, out uint nanoSeconds);
        BitConverter.GetBytes(seconds).CopyTo(data, 0);
        BitConverter.GetBytes(nanoSeconds).CopyTo(data, 4);
        // The count is written as a signed int and is not range-checked, so a negative value goes
        // out unchanged.
        BitConverter.GetBytes(numberOfSamplesBeforeTimestamp).CopyTo(data, 8);

        Sections.Add(new XnpSection(XnpWordSize.Word32, data));
    }
}
