/*
 * Returns NTP settings as response 0x8005. CreateMessage routes received data to the private
 * constructor, which keeps the status and sections. Only for status 0x01 does it parse the Word32
 * section into an NtpConfiguration, and it records a failure instead of throwing. The public
 * constructor serializes a given configuration into a Word32 section. Configuration returns the
 * stored value only for status 0x01 after a successful parse; every other state throws
 * InvalidOperationException.
 */
using System;

using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class GetNtpConfigurationResponseXmc16Message : Xmc16Message
    {
        /// <summary>
        /// Stays false when the status is not 0x01. The getter checks the status first, so the
        /// status decides which error is reported.
        /// </summary>
        private readonly bool m_configurationParsedSuccessfully;
        private NtpConfiguration m_configuration;

        public NtpConfiguration Configuration
        {
            get
            {
                if (StatusId == 0x01)
                {
                    if (m_configurationParsedSuccessfully)
                    {
                        return m_configuration;
                    }
                    else
                    {
                        throw new System.InvalidOperationException("Unable to parse the configuration.");
                    }
                }
                else
                {
                    throw new System.InvalidOperationException("Cannot return a value because this request failed.");
                }
            }
            private set
            {
                m_configuration = value;
            }
        }

        private GetNtpConfigurationResponseXmc16Message(byte statusId, XnpSectionCollection sections)
        {
            CommandResponseId = 0x8005;

            Sections = sections;

            StatusId = statusId;

            if (StatusId == 0x01)
            {
                // Example: a reply with status 0x02 skips this parse entirely, and reading
                // Configuration later throws the request-failed error.
                if (NtpConfiguration.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word32].Data), out NtpConfiguration configuration))
                {
                    Configuration = configuration;
                    m_configurationParsedSuccessfully = true;
                }
                else
                {
                    m_configurationParsedSuccessfully = false;
                }
            }
        }

        public GetNtpConfigurationResponseXmc16Message(NtpConfiguration configuration)
        {
            Configuration = configuration;
            m_configurationParsedSuccessfully = true;

            CommandResponseId = 0x8005;

            Sections.Add(new XnpSection(XnpWordSize.Word32, GetBytesFromString(configuration.ToXmlString())));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetNtpConfigurationResponseXmc16Message(statusId, sectionCollection);
        }
    }
}
