namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectData
{
    using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;
    using System;

    /// <summary>
    /// The GetDirectData message is used to read back the direct data from the given timestamp.
    /// 
    /// </summary>
    /// <remarks>
    /// Command Response Id: 0x4005<br />
    /// <br />
    /// <u>Section 1: DataSize = 8 bit</u> (cart_none)<br />
    /// data[0]       = (Byte) Query data mode<br />
    /// data[1].B0    = (Bit)  Flag fragment enabled (0/1)<br />
    /// data[1].7..B1 = (Bit)  Reserved (set to zero)<br />
    /// data[2]       = (Byte) Channel Id<br />
    /// 
    /// <u>Section 2 (optional): DataSize = 32 bit</u> (cart_32) query mode = 0x01 (query by duration)<br />
    /// data[0]       = (UInt32) UTC timestamp at which the data shall be read back<br />
    /// data[1]       = (UInt32) Nanoseconds of timestamp at which the data shall be read back<br />
    /// data[2]       = (UInt32) Duration in seconds of the data block to be read back<br />
    /// data[3]       = (UInt32) Nanoseconds part of the duration of the data block to be read back
    /// 
    /// <u>Section 2 (Optional): DataSize = 32 bit</u> (cart_32) query mode = 0x02 (query by sample number
    /// asynchronous<br />
    /// data[0]       = (UInt32) UTC timestamp at which the data shall be read back<br />
    /// data[1]       = (UInt32) Nanoseconds of timestamp at which the data shall be read back<br />
    /// data[2]       = (UInt32) Number of samples to be read back<br />
    /// data[3]       = (UInt32) Reserved (set to zero)
    /// </remarks>
    public class GetDirectDataRequestMessage : DmsMessage
    {
        /// <summary>
        /// Defines how an lantaria:MessageSet should process additional sections appended at the end of the xnp:Message.
        /// </summary>
        private enum QueryMode : byte
        {
            /// <summary>
            /// lantaria:Timestamp and lantaria:Timespan sections follow in the xnp:Message.
            /// </summary>
            Duration = 0x01,

            /// <summary>
            /// lantaria:Timestamp section followed by lantaria:SampleCount section that further define the result of the
            /// associated lantaria:MessageSet.
            /// </summary>
            SampleNumberAsynchronous = 0x02
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDirectDataRequestMessage" /> class.
        /// </summary>
        /// <param name="flagFragmentEnabled">if set to <c>true</c> [flag fragment enabled].</param>
        /// <param name="queryMode">The query mode.</param>
        /// <param name="channelId">The channel id.</param>
        private GetDirectDataRequestMessage(
            bool flagFragmentEnabled,
            QueryMode queryMode,
            byte channelId
        )
        {
            // Command response Id of command response message
            CommandResponseId = 0x4005;

            // Status Id of command response message
            StatusId = 0x0000;

            // Only bit 0 of the second byte is used; the reserved bits 1 to 7 stay zero as the
            // layout requires.
            byte fragmentEnabled = flagFragmentEnabled ? (byte)0x01 : (byte)0x00;

            // Byte order follows section 1 of the layout: query mode, fragment flag, channel id.
            // Reordering breaks parsing on the device.
            var data = new byte[3]
            {
                (byte)queryMode, fragmentEnabled, channelId
            };

            // This 8-bit header section must be added before the 32-bit parameter section, which
            // the public constructors append after chaining here.
            Sections.Add(
                new XnpSection(XnpWordSize.Word8, data)
            );
        }

        /// <summary>
        /// Constructor (for Query Mode 0x0001)
        /// 
        /// </summary>
        public GetDirectDataRequestMessage(
            XnpDateTime timestamp,
            TimeSpan duration,
            bool flagFragmentEnabled,
            byte channelId
        ) : this(flagFragmentEnabled, QueryMode.Duration, channelId )
        {
            // Four 32-bit words: seconds, nanoseconds, duration seconds, duration nanoseconds, at
            // byte offsets 0, 4, 8 and 12.
            var secondDataWord = new byte[16];

            // BitConverter writes in the machine's byte order; the four-byte slots assume each
            // value converts to exactly 4 bytes, otherwise CopyTo overruns the 16-byte buffer.
            BitConverter.GetBytes(timestamp.SecondsSince1970).CopyTo(secondDataWord, 0);
            BitConverter.GetBytes(timestamp.NanoSeconds).CopyTo(secondDataWord, 4);

            // The span is split into whole seconds and a nanosecond remainder; for example 1.5 s
            // becomes 1 and 500000000.
            duration.ConvertToSecondsAndNanoseconds(out var secondsPart, out var nanosecondsPart);
            BitConverter.GetBytes(secondsPart).CopyTo(secondDataWord, 8);
            BitConverter.GetBytes(nanosecondsPart).CopyTo(secondDataWord, 12);

            Sections.Add(new XnpSection(XnpWordSize.Word32, secondDataWord));
        }

        /// <summary>
        /// Constructor (for Query Mode 0x0002)
        /// 
        /// </summary>
        public GetDirectDataRequestMessage(
            XnpDateTime timestamp,
            UInt32 numberOfSamples,
            bool flagFragmentEnabled,
            byte channelId
        ) : this(flagFragmentEnabled, QueryMode.SampleNumberAsynchronous, channelId)
        {
            // Same 16-byte layout as mode 0x01, but word 2 holds the sample count and word 3 stays
            // zero as reserved.
            var secondDataWord = new byte[16];

            BitConverter.GetBytes(timestamp.SecondsSince1970).CopyTo(secondDataWord, 0);
            BitConverter.GetBytes(timestamp.NanoSeconds).CopyTo(secondDataWord, 4);
            BitConverter.GetBytes(numberOfSamples).CopyTo(secondDataWord, 8);

            Sections.Add(new XnpSection(XnpWordSize.Word32, secondDataWord));
        }
    }
}
