/*
 * Models the reboot command, with command code 0x0009, sent to a named destination. An incoming
 * message must have status 0x00 and a Word32 section that RebootCardAlert can parse into a source
 * device and a destination. A bad status or unparseable data throws XnpException. Only the
 * destination is kept; the parsed source name is discarded. The outgoing constructor writes an
 * alert that names this machine as the source, along with the given destination.
 */
using System;

using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;
using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class RebootCardRequestXmc16Message : Xmc16Message
    {
        public String Destination
        {
            get;
            private set;
        }

        private RebootCardRequestXmc16Message(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;

            CommandResponseId = 0x0009;

            StatusId = statusId;

            // The status check wraps the parse, so a wrong status throws its own error without the
            // payload being read.
            if (StatusId == 0x00)
            {
                if (RebootCardAlert.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word32].Data), out string sourceDevice, out string destination))
                {
                    Destination = destination;
                }
                else
                {
                    throw new XnpException(XnpErrorCode.UnableToParseSectionData, "The data is corrupt", this);
                }
            }
            else
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, "The specified StatusId (" + statusId + ") is not valid", this);
            }
        }

        public RebootCardRequestXmc16Message(String destination)
        {
            Destination = destination;

            CommandResponseId = 0x0009;

            StatusId = 0x00;

            Sections.Add(new XnpSection(XnpWordSize.Word32, GetBytesFromString(RebootCardAlert.ToXmlString(Environment.MachineName, Destination))));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new RebootCardRequestXmc16Message(statusId, sectionCollection);
        }
    }
}
