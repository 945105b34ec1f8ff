/*
 * Represents the response that carries device versions, with command code 0x8001. A received
 * message comes in through CreateMessage, which runs the private constructor: it keeps the status
 * and sections and, only when the status is 0x01, parses the Word32 section's text into
 * XnpDeviceVersions. A response built locally takes the versions directly and writes them as text
 * into a new Word32 section. DeviceVersions returns the parsed value only for status 0x01 after a
 * successful parse, and throws otherwise.
 */
using System;

using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class GetCardVersionsResponseXmc16Message : Xmc16Message
    {
        /// <summary>
        /// Set only in the constructors. It stays false for any status other than 0x01, because the
        /// parse is skipped.
        /// </summary>
        private readonly bool m_configurationParsedSuccessfully;
        private XnpDeviceVersions m_deviceVersions;

        public XnpDeviceVersions DeviceVersions
        {
            get
            {
                // The status is checked before the parse flag, so a failed request is reported as
                // failed rather than as a parse error.
                if (StatusId == 0x01)
                {
                    if (m_configurationParsedSuccessfully)
                    {
                        return m_deviceVersions;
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
                m_deviceVersions = value;
            }
        }

        private GetCardVersionsResponseXmc16Message(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;

            Sections = sections;

            CommandResponseId = 0x8001;

            if (StatusId == 0x01)
            {
                if (XnpDeviceVersions.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word32].Data), out XnpDeviceVersions configuration))
                {
                    DeviceVersions = configuration;
                    m_configurationParsedSuccessfully = true;
                }
                else
                {
                    m_configurationParsedSuccessfully = false;
                }
            }
        }

        public GetCardVersionsResponseXmc16Message(XnpDeviceVersions versions)
        {
            DeviceVersions = versions;
            m_configurationParsedSuccessfully = true;

            CommandResponseId = 0x8001;

            Sections.Add(new XnpSection(XnpWordSize.Word32, GetBytesFromString(versions.ToXmlString())));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetCardVersionsResponseXmc16Message(statusId, sectionCollection);
        }
    }
}
