/*
 * Holds a pairing response and decodes any Word8 section into the currently paired name, whatever
 * the status.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing
{
    internal class RequestPairingResponseMessage : DmsMessage
    {
        /// <summary>
        /// Readable only when the status is ReceivedInvalidArgument; any other status throws
        /// InvalidOperationException even if text was decoded.
        /// </summary>
        public string CurrentPairedElement
        {
            get
            {
                if (StatusId == (ushort)DmsMessageStatus.ReceivedInvalidArgument)
                {
                    return m_currentPairedElement;
                }

                throw new InvalidOperationException("The message does not belong to the correct 'StatusId'.");
            }
            private set { m_currentPairedElement = value; }
        }

        /// <summary>
        /// Starts empty, so a ReceivedInvalidArgument response lacking a Word8 section yields an
        /// empty name rather than null.
        /// </summary>
        private string m_currentPairedElement = string.Empty;

        public RequestPairingResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            CommandResponseId = (ushort)CommandId.RequestPairing;
            if (Sections.Contains(XnpWordSize.Word8))
            {
                CurrentPairedElement = XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
            }
        }

        /// <summary>
        /// Factory with the constructor's signature that returns the response typed as XnpMessage.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new RequestPairingResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
