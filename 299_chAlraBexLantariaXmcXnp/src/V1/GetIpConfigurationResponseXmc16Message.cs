/*
 * Carries a device's IP configuration back as response 0x8003. Incoming messages built by
 * CreateMessage keep the received status and sections, and try to parse the Word32 section only
 * when the status is 0x01; a parse failure is recorded rather than thrown. The outgoing
 * constructor stores the configuration and writes it as text into a Word32 section, tagged with
 * this machine's name and the given destination. Configuration returns the parsed value only for
 * status 0x01 after a good parse, and throws InvalidOperationException in either other case.
 */
using System;

using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class GetIpConfigurationResponseXmc16Message : Xmc16Message
    {
        /// <summary>
        /// A readonly flag fixed by the constructors. The getter uses it to tell an unparseable
        /// reply apart from a failed one.
        /// </summary>
        private readonly bool m_configurationParsedSuccessfully;
        private XnpDeviceIpConfiguration m_configuration;

        public XnpDeviceIpConfiguration Configuration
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

        private GetIpConfigurationResponseXmc16Message(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;

            Sections = sections;

            CommandResponseId = 0x8003;

            if (StatusId == 0x01)
            {
                // Parsing here means a corrupt payload does not throw while the message is
                // created; the error surfaces only when Configuration is read.
                if (XnpDeviceIpConfiguration.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word32].Data), out XnpDeviceIpConfiguration configuration))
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

        public GetIpConfigurationResponseXmc16Message(XnpDeviceIpConfiguration configuration, String destination)
        {
            Configuration = configuration;
            m_configurationParsedSuccessfully = true;

            CommandResponseId = 0x8003;

            Sections.Add(new XnpSection(XnpWordSize.Word32, GetBytesFromString(configuration.ToXmlString(Environment.MachineName, destination))));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetIpConfigurationResponseXmc16Message(statusId, sectionCollection);
        }
    }
}
