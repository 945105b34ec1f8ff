/*
 * Wraps one GetPacketDescription response fragment, decoding its Word8 section into text in the
 * constructor when the status is Ok, and exposing that text only for that status.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using System;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription
{
    internal class GetPacketDescriptionResponseMessage : DmsMessage
    {
        private string m_packetDescription;

        /// <summary>
        /// Throws InvalidOperationException for any status other than Ok, so callers must check
        /// StatusId before reading.
        /// </summary>
        public string PacketDescription 
        {
            get
            {
                if (this.StatusId == (ushort)DmsMessageStatus.Ok)
                {
                    return this.m_packetDescription;
                }

                throw new InvalidOperationException("The message does not belong to the correct 'StatusId'.");
            }
            private set { m_packetDescription = value; }
        }

        public GetPacketDescriptionResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            this.HasMoreFragment = hasMoreFragment;
            this.StatusId = statusId;
            this.Sections = sectionCollection;

            this.CommandResponseId = (ushort)CommandId.GetPacketDescription;

            // Only an Ok fragment is decoded; other statuses leave the field null, which the
            // getter never returns because it throws for them.
            if(this.StatusId == (ushort)DmsMessageStatus.Ok)
            {
                this.PacketDescription = XnpMessage.GetStringFromBytes(
                    this.Sections[XnpWordSize.Word8].Data, true);
            }
        }

        /// <summary>
        /// Factory with the constructor's signature that returns the new fragment typed as
        /// XnpMessage.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, 
            XnpSectionCollection sectionCollection)
        {
            return new GetPacketDescriptionResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
