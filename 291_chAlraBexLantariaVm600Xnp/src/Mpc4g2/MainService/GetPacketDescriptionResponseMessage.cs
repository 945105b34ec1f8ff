/*
 * Holds one fragment of a packet description answer: on plain success the Word8 section bytes are
 * decoded into text at construction, and the PacketDescription getter refuses access for any other
 * status.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Response message: GetPacketDescriptionResponseMessage
    /// Defines a GetPacketDescriptionResponseMessage XNP-Message (using XNP message data format V2.0)
    /// </summary>
    internal class GetPacketDescriptionResponseMessage : XnpMessage
    {
        private string _packetDescription;

        public string PacketDescription
        {
            get
            {
                // The guard uses the stored status, so fragments with a non-success status cannot
                // be read even though they were built without error.
                if (StatusId != (int)XnpStatusCode.CommandSuccesfullyExecuted)
                {
                    throw new InvalidOperationException("Not available if command wasn't executed successfully");
                }

                return _packetDescription;
            }
            private set
            {
                _packetDescription = value;
            }
        }

        public GetPacketDescriptionResponseMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = 0x4001;
            if (StatusId == (int)XnpStatusCode.CommandSuccesfullyExecuted)
            {
                // Decoding happens only in this branch; for other statuses the Word8 section is
                // never touched, so such fragments need not carry one.
                PacketDescription = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
            }
        }

        /// <summary>
        /// Creates a XnpMessage from the message fragment.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new GetPacketDescriptionResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
