/*
 * Holds one fragment of the device's packet description reply. The constructor records the
 * fragment flag, status and sections and sets the response command code. On an Ok status it also
 * turns the 8-bit section's bytes into text. The PacketDescription getter returns that text only
 * for Ok and throws otherwise. GetPacketDescription joins these strings across fragments.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class GetPacketDescriptionResponseXmc16Message : Xmc16Message
{
    private string m_packetDescription;

    /// <summary>
    /// Gets the packet description
    /// </summary>
    public string PacketDescription
    {
        get
        {
            if (this.StatusId == (ushort)XnpStatusId.Ok)
            {
                return this.m_packetDescription;
            }

            throw new InvalidOperationException("Cannot get packet description parameter for current response status");
        }

        private set
        {
            this.m_packetDescription = value;
        }
    }

    public GetPacketDescriptionResponseXmc16Message(
        bool hasMoreFragment,
        ushort statusId,
        XnpSectionCollection sectionCollection) : base()
    {
        this.HasMoreFragment = hasMoreFragment;
        this.StatusId = statusId;
        this.Sections = sectionCollection;

        this.CommandResponseId = (ushort)XmcCoreCommandCode.GetPacketDescriptionResponse;

        if (this.StatusId == (ushort)XnpStatusId.Ok)
        {
            // Decoding happens once here, so later reads of PacketDescription return the stored
            // string without touching Sections again.
            this.PacketDescription = XnpMessage.GetStringFromBytes(this.Sections[XnpWordSize.Word8].Data, true);
        }
    }

    public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetPacketDescriptionResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
    }
}
