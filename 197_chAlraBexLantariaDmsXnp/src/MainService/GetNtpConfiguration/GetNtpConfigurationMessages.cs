/*
 * Builds the request for reading the NTP configuration and decodes the matching response. On a
 * success status, the response constructor turns the data section's bytes into a string and parses
 * it into an NtpConfiguration. The NtpConfiguration property hands that object out only when the
 * status was success and parsing worked, and throws otherwise.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetNtpConfiguration
{
    internal class GetNtpConfigurationRequestMessage : DmsMessage
    {
        public GetNtpConfigurationRequestMessage()
        {
            CommandResponseId = COMMAND_ID_GET_NTP_CONFIGURATION;
            StatusId = global::ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.REQUEST;
        }
    }

    internal class GetNtpConfigurationResponseMessage : DmsMessage
    {
        /// <summary>
        /// Stays false when the data section is absent or cannot be parsed, so the getter throws
        /// the invalid-configuration error in both cases.
        /// </summary>
        private readonly bool m_configurationParsedSuccessfully;
        private NtpConfiguration m_ntpConfiguration;

        public NtpConfiguration NtpConfiguration
        {
            get
            {
                // A non-success status means the message reports a failure, so no configuration is
                // exposed and the reserved-for-failure error is thrown instead.
                if (StatusId == STATUSID_SUCCESS)
                {
                    if (m_configurationParsedSuccessfully)
                    {
                        return m_ntpConfiguration;
                    }
                    else
                    {
                        throw new InvalidOperationException(Resources.MODULE_INVALID_NTP_CONFIGURATION);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Resources.CMD_MESSAGE_RESERVED_FOR_FAILURE);
                }
            }
            private set { m_ntpConfiguration = value; }
        }

        public GetNtpConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = COMMAND_ID_GET_NTP_CONFIGURATION;
            // Parsing is attempted only on success; for any other status the sections are kept as
            // received and nothing is decoded.
            if (StatusId == STATUSID_SUCCESS)
            {
                if (Sections.Contains(SECTION_ID_DATA_DMS))
                {
                    NtpConfiguration ntpConfiguration;
                    if (NtpConfiguration.TryParse(GetStringFromBytes(Sections[SECTION_ID_DATA_DMS].Data), out ntpConfiguration))
                    {
                        NtpConfiguration = ntpConfiguration;
                        m_configurationParsedSuccessfully = true;
                    }
                    else
                    {
                        m_configurationParsedSuccessfully = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// Has the same signature as the builders passed to RegisterMessageBuilder in the
        /// MessageFactory classes and just forwards its arguments to the constructor.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetNtpConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
