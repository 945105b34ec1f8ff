/*
 * Sends a new IP configuration to a device as command 0x0004, valid only with status 0x00. The
 * incoming path through CreateMessage parses the Word32 section into an XnpDeviceIpConfiguration
 * and takes Destination from its To field. It throws XnpException for a wrong status or an
 * unparseable payload. The outgoing constructor stores both values and serializes the
 * configuration into a Word32 section, together with this machine's name and the destination.
 */
using System;

using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;
using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class SetIpConfigurationRequestXmc16Message : Xmc16Message
    {
        public XnpDeviceIpConfiguration Configuration
        {
            get;
            private set;
        }

        public String Destination
        {
            get;
            private set;
        }

        private SetIpConfigurationRequestXmc16Message(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;

            CommandResponseId = 0x0004;

            StatusId = statusId;

            if (StatusId == 0x00)
            {
                if (XnpDeviceIpConfiguration.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word32].Data), out XnpDeviceIpConfiguration configuration))
                {
                    Configuration = configuration;
                    // On receipt, Destination is not passed in separately; it comes from the
                    // parsed payload, so it matches whatever the sender wrote as the target.
                    Destination = configuration.To;
                }
                else
                {
                    throw new XnpException(XnpErrorCode.UnableToParseSectionData, "The IP configuration received is corrupt", this);
                }
            }
            else
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, "The specified StatusId (" + statusId + ") is not valid", this);
            }
        }

        public SetIpConfigurationRequestXmc16Message(String destination, XnpDeviceIpConfiguration configuration)
        {
            Configuration = configuration;

            Destination = destination;

            CommandResponseId = 0x0004;

            StatusId = 0x00;

            // This line reads the properties set just above, so those assignments must stay before
            // it.
            Sections.Add(new XnpSection(XnpWordSize.Word32, GetBytesFromString(Configuration.ToXmlString(Environment.MachineName, Destination))));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new SetIpConfigurationRequestXmc16Message(statusId, sectionCollection);
        }
    }
}
