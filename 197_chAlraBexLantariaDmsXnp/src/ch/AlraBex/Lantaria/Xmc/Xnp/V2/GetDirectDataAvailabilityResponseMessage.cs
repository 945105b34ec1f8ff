/*
 * Decodes the response to a 0x4006 direct data availability request. Only when the status id is 1
 * does the constructor read the channel id from the first byte of the 8-bit section and two
 * XnpDateTime values from the 32-bit section. For any other status the fields keep their defaults
 * and each property throws InvalidOperationException. CreateMessage matches the builder signature
 * the Xtran factory registers under 0x4006.
 */
using System;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Dms.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    public class GetDirectDataAvailabilityResponseMessage : DmsMessage
    {
        public const ushort STATUS_OK = 0x0001;

        public const ushort STATUS_NOT_AVAILABLE = 0x2001;

        public const ushort STATUS_PARTIAL_AVAILABLE = 0x2002;

        private readonly XnpDateTime m_from;
        private readonly XnpDateTime m_to;
        private readonly Byte m_channelId;

        public XnpDateTime From
        {
            get
            {
                // Compares with the literal 1, the same value as STATUS_OK; the To and ChannelId
                // getters use the same guard.
                if (StatusId != 1)
                {
                    throw new InvalidOperationException("Section will only be decoded in case the Xn4P return value is ok");
                }

                return m_from;
            }
        }


        public XnpDateTime To
        {
            get
            {
                if (StatusId != 1)
                {
                    throw new InvalidOperationException("Section will only be decoded in case the Return section is ok");
                }

                return m_to;
            }
        }

        public Byte ChannelId
        {
            get
            {
                if (StatusId != 1)
                {
                    throw new InvalidOperationException("Section will only be decoded in case the Return section is ok");
                }

                return m_channelId;
            }
        }


        public GetDirectDataAvailabilityResponseMessage(Boolean hasMoreFragment, UInt16 statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            // The collection is kept as given; the word-size indexer below picks which section
            // each field is read from.
            Sections = sectionCollection;

            CommandResponseId = 0x4006;

            // With status 1 the 8-bit section needs at least one byte and the 32-bit section at
            // least 16 bytes.
            if (StatusId == 1)
            {
                m_channelId = Sections[XnpWordSize.Word8].Data[0];

                // Offsets 0 and 4 build From and offsets 8 and 12 build To, each UInt32 read by
                // BitConverter in the machine's byte order.
                m_from = new XnpDateTime(BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 0), BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 4));
                m_to = new XnpDateTime(BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 8), BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 12));
            }
        }

        // provided for the xnp message factory
        public static ch.AlraBex.Lantaria.Xnp.V2.XnpMessage CreateMessage(Boolean hasMoreFragment, UInt16 statusId, XnpSectionCollection sectionCollection)
        {
            // Receives the fragment flag, status id and sections through the factory and passes
            // them unchanged to the constructor.
            return new GetDirectDataAvailabilityResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
