/*
 * Models the request for a device's IP configuration, with command code 0x0003, which is valid
 * only with status 0x00. The incoming path, through CreateMessage, rejects any other status. It
 * then parses the Word32 section as an XnpDeviceIpConfiguration only to read its To field into
 * Destination. The outgoing constructor sends a default configuration serialized with this
 * machine's name and the destination, so the receiving side can read the destination back out of
 * it.
 */
using System;

using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;
using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class GetIpConfigurationRequestXmc16Message : Xmc16Message
    {
        public String Destination
        {
            get;
            private set;
        }

        private GetIpConfigurationRequestXmc16Message(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;

            CommandResponseId = 0x0003;

            // StatusId is fixed first and then compared with the received value, so any status
            // other than 0x00 throws before the sections are read.
            StatusId = 0x00;

            if (StatusId != statusId)
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, "The specified StatusId (" + statusId + ") is not valid", this);
            }

            if (XnpDeviceIpConfiguration.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word32].Data), out XnpDeviceIpConfiguration configuration))
            {
                Destination = configuration.To;
            }
            else
            {
                throw new XnpException(XnpErrorCode.UnableToParseSectionData, "The IP configuration received is corrupt", this);
            }
        }

        public GetIpConfigurationRequestXmc16Message(String destination)
        {
            Destination = destination;

            CommandResponseId = 0x0003;

            StatusId = 0x00;

            // Send an empty configuration
            Sections.Add(new XnpSection(XnpWordSize.Word32, GetBytesFromString(new XnpDeviceIpConfiguration().ToXmlString(Environment.MachineName, destination))));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetIpConfigurationRequestXmc16Message(statusId, sectionCollection);
        }
    }
}
