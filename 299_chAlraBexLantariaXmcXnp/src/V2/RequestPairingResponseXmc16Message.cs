/*
 * Parses the reply to a pairing request. The constructor records the fragment flag, status and
 * sections and sets the response command code. It decodes the 8-bit section into text whenever
 * that section is present, whatever the status. PairingInformation returns the text only when the
 * status is PairingAvailable and throws otherwise.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public class RequestPairingResponseXmc16Message : Xmc16Message
{
    /// <summary>
    /// Gets the pairing information read from the device
    /// </summary>
    public string PairingInformation
    {
        get
        {
            if (this.StatusId == (ushort)XnpStatusId.PairingAvailable)
            {
                return this.m_pairingInformatin;
            }

            throw new InvalidOperationException("Device is not paired");
        }

        private set
        {
            this.m_pairingInformatin = value;
        }
    }

    /// <summary>
    /// Starts empty, so a PairingAvailable reply with no 8-bit section yields an empty string
    /// rather than null.
    /// </summary>
    private string m_pairingInformatin = string.Empty;

    public RequestPairingResponseXmc16Message(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection) : base()
    {
        this.HasMoreFragment = hasMoreFragment;
        this.StatusId = statusId;
        this.Sections = sectionCollection;

        this.CommandResponseId = (ushort)XmcCoreCommandCode.RequestPairingResponse;

        if ((this.Sections.Contains(XnpWordSize.Word8)))
        {
            this.PairingInformation = XnpMessage.GetStringFromBytes(this.Sections[XnpWordSize.Word8].Data, true);
        }
    }

    public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
    {
        return new RequestPairingResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
    }
}
