/*
 * Holds a SetConfiguration response and captures the module's error text when it reports invalid
 * configuration data, so SetConfiguration can put that text in its ArgumentException.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using System;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetConfiguration
{
    internal class SetConfigurationResponseMessage : DmsMessage
    {
        /// <summary>
        /// Readable only for ReceivedInvalidConfigurationData; any other status throws
        /// InvalidOperationException.
        /// </summary>
        public string InvalidConfigurationMessage
        {
            get
            {
                if (StatusId == (ushort)DmsMessageStatus.ReceivedInvalidConfigurationData)
                {
                    return m_invalidConfigurationMessage;
                }

                throw new InvalidOperationException("The message does not belong to the correct 'StatusId'.");
            }
            private set { m_invalidConfigurationMessage = value; }
        }

        private string m_invalidConfigurationMessage = string.Empty;

        public SetConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            // Resets the field to the same empty value it was initialised with, so a matching
            // status without a Word8 section yields an empty message rather than null.
            m_invalidConfigurationMessage = string.Empty;

            CommandResponseId = (ushort)CommandId.SetConfiguration;
            // Text is decoded only for the invalid-data status, and only after Contains confirms
            // the Word8 section exists.
            if(StatusId == (ushort)DmsMessageStatus.ReceivedInvalidConfigurationData
                    && Sections.Contains(XnpWordSize.Word8))
            {
                InvalidConfigurationMessage = XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
            }
        }

        /// <summary>
        /// Factory with the constructor's signature that returns the response typed as XnpMessage.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new SetConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
