/*
 * Asks a card to reboot under the RebootDevice command. The public constructor writes a
 * RebootCardXml document with this machine's name and the destination into the Word64 section. The
 * private constructor used by CreateMessage accepts only Request status and reads the destination
 * back from that XML.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;
using System;
using System.Diagnostics.CodeAnalysis;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.RebootCard
{
    public class RebootCardRequestTelvodexMessage : TelvodexMessage
    {
        #region Property

        public string Destination
        {
            get;
            private set;
        }

        #endregion

        #region Constructor

        private RebootCardRequestTelvodexMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;
            CommandResponseId = XnpCommands.RebootDevice;
            // The status is stored first and then checked. Anything other than Request throws
            // StatusIdNotAllowedForCommand before the section is touched.
            StatusId = statusId;

            if (StatusId == XnpStatus.Request)
            {
                // The first parsed value is discarded and only the destination is kept. XML that
                // does not parse throws UnableToParseSectionData.
                if (RebootCardXml.TryParse(XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word64].Data), out _, out string destination))
                {
                    Destination = destination;
                }
                else
                {
                    throw new XnpException(XnpErrorCode.UnableToParseSectionData, 
                        Resources.XnpMessage_CorruptedSectionData, this);
                }
            }
            else
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, 
                    Resources.XnpMessage_StatusIdNotAllowedForCommand, this);
            }
        }

        public RebootCardRequestTelvodexMessage(string destination)
        {
            Destination = destination;
            CommandResponseId = XnpCommands.RebootDevice;
            StatusId = XnpStatus.Request;

            // Environment.MachineName is read when the request is built.
            Sections.Add(new XnpSection(XnpWordSize.Word64, XnpMessage.GetBytesFromString(RebootCardXml.ToXmlString(
                Environment.MachineName, Destination))));
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new RebootCardRequestTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
