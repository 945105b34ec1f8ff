/*
 * Sends new NTP settings to a device as command 0x0006, accepted only with status 0x00. Incoming
 * data from CreateMessage must parse from the Word32 section into an NtpConfiguration, which is
 * then exposed as Configuration. A wrong status and a corrupt payload each throw XnpException with
 * a separate error code. The outgoing constructor stores the configuration and serializes it into
 * a Word32 section. Unlike the IP commands, no destination is written into the payload.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;
using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class SetNtpConfigurationRequestXmc16Message : Xmc16Message
    {
        public NtpConfiguration Configuration
        {
            get;
            private set;
        }

        private SetNtpConfigurationRequestXmc16Message(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;

            CommandResponseId = 0x0006;

            StatusId = statusId;

            // Example: status 0x01 goes to the else branch and throws StatusIdNotAllowedForCommand
            // without the payload being parsed.
            if (StatusId == 0x00)
            {
                if (NtpConfiguration.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word32].Data), out NtpConfiguration configuration))
                {
                    Configuration = configuration;
                }
                else
                {
                    throw new XnpException(XnpErrorCode.UnableToParseSectionData, "The NTP configuration data is corrupt", this);
                }
            }
            else
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, "The specified StatusId (" + statusId + ") is not valid", this);
            }
        }

        public SetNtpConfigurationRequestXmc16Message(NtpConfiguration configuration)
        {
            Configuration = configuration;

            CommandResponseId = 0x0006;

            StatusId = 0x00;

            Sections.Add(new XnpSection(XnpWordSize.Word32, GetBytesFromString(configuration.ToXmlString())));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new SetNtpConfigurationRequestXmc16Message(statusId, sectionCollection);
        }
    }
}
