/*
 * Wraps the device's reply to the debug-info command. The constructor stores the fragment flag,
 * status and sections and sets the GetDebugInfo command code. On an Ok status it also keeps the
 * 8-bit section's bytes as the archive. The TagGzFile getter returns those bytes only while the
 * status is Ok and throws otherwise, so callers should check StatusId first. CreateMessage is a
 * factory with the constructor's signature.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class GetDebugInfoResponseXmc16Message : Xmc16Message
{
    private readonly byte[] m_tarGzFile;

    /// <summary>
    /// Gets the binary encoded archive containing debug info resources.
    /// </summary>
    public byte[] TagGzFile
    {
        get
        {
            if (this.StatusId == (ushort)XnpStatusId.Ok)
            {
                return this.m_tarGzFile;
            }

            throw new InvalidOperationException("Parameter is not set");
        }
    }

    public GetDebugInfoResponseXmc16Message(
        bool hasMoreFragment,
        ushort statusId,
        XnpSectionCollection sectionCollection) : base()
    {
        this.HasMoreFragment = hasMoreFragment;
        this.StatusId = statusId;
        this.Sections = sectionCollection;

        this.CommandResponseId = (ushort)XmcCoreCommandCode.GetDebugInfo;

        if (this.StatusId == (ushort)XnpStatusId.Ok)
        {
            this.m_tarGzFile = sectionCollection[XnpWordSize.Word8].Data;
        }
    }

    public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new GetDebugInfoResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
    }
}
