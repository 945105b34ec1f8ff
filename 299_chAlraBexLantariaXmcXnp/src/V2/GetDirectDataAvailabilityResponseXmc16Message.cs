/*
 * Parses a data availability reply into a from/to time range. The constructor stores the fragment
 * flag, status and sections and sets the response command code. Only for an Ok status does it
 * decode both timestamps from the 32-bit section. From and To throw InvalidOperationException for
 * any other status, so a caller must test StatusId before reading them.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class GetDirectDataAvailabilityResponseXmc16Message : Xmc16Message
{
    private readonly DateTime m_from;
    private readonly DateTime m_to;

    /// <summary>
    /// Gets the timestamp of the first measurement sample.
    /// </summary>
    public DateTime From
    {
        get
        {
            if (StatusId == (ushort)XnpStatusId.Ok)
            {
                return m_from;
            }

            throw new InvalidOperationException("GenericDataAvailability response field for 'from' is invalid for given status");
        }
    }

    /// <summary>
    /// Gets the timestamp of the last measurement sample
    /// </summary>
    public DateTime To
    {
        get
        {
            if (StatusId == (ushort)XnpStatusId.Ok)
            {
                return m_to;
            }

            throw new InvalidOperationException("GenericDataAvailability response field for 'to' is invalid for given status");
        }
    }

    public GetDirectDataAvailabilityResponseXmc16Message(
        bool hasMoreFragment,
        ushort statusId,
        XnpSectionCollection sectionCollection) : base()
    {
        HasMoreFragment = hasMoreFragment;
        StatusId = statusId;
        Sections = sectionCollection;

        CommandResponseId = (ushort)XmcCoreCommandCode.GetDirectDataAvailabilityResponse;

        if (StatusId == (ushort)XnpStatusId.Ok)
        {
            // The first timestamp comes from bytes 0-7, read as two unsigned 32-bit words and
            // passed to DateTimeExtensions.Create. The section therefore needs at least 16 bytes,
            // or BitConverter throws while the message is being built.
            m_from = DateTimeExtensions.Create(
                BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 0),
                BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 4));

            // The second timestamp uses the same two-word layout at offsets 8 and 12.
            m_to = DateTimeExtensions.Create(
                BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 8),
                BitConverter.ToUInt32(Sections[XnpWordSize.Word32].Data, 12));
        }
    }

    public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetDirectDataAvailabilityResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
    }
}
