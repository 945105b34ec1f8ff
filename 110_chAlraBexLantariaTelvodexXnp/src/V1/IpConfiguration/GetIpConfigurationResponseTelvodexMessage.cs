/*
 * Returns a card's IP configuration for GetDeviceIpConf, with ResponseFlag OR-ed into the command
 * id. The configuration travels as XML in the Word64 section. The public constructor writes it
 * together with this machine's name and a destination, and the private constructor used by
 * CreateMessage parses it back only when the status is Successful. A parse failure is not thrown
 * at construction; it is kept in a flag and raised when Configuration is read.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;
using System;
using System.Diagnostics.CodeAnalysis;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration
{
    public class GetIpConfigurationResponseTelvodexMessage : TelvodexMessage
    {
        #region Fields

        /// <summary>
        /// True when the configuration was supplied or parsed. It stays false for unsuccessful
        /// statuses and for unparseable data.
        /// </summary>
        private readonly bool m_configurationParsedSuccessfully;
        private XnpDeviceIpConfiguration m_configuration;

        #endregion

        #region Property

        [SuppressMessage("Maintainability", "CA1065:Do not raise exceptions in unexpected locations", Justification = "this exception does not mean a XNP exception and needs to be handled. " + 
            "It tells that Configuration function was called although the status is not succesful. The caller needs to correct his code, there is no recovery.")]
        public XnpDeviceIpConfiguration Configuration { 
            // Status is checked first, so a non-successful response throws its own message whether
            // or not parsing ran. A successful response with bad section data throws the
            // corrupted-data message.
            get
            {
                if (StatusId == XnpStatus.Successful)
                {
                    if (m_configurationParsedSuccessfully)
                    {
                        return m_configuration;
                    }
                    else
                    {
                        throw new InvalidOperationException(Resources.XnpMessage_SectionDataCorrupted);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Resources.GetDeviceIpConfigMessage_NoDeviceIpConfigReturnedOnNoneSuccessfulStatus);
                }
            }
            private set
            {
                m_configuration = value;
            }
        }

        #endregion

        #region Constructor

        private GetIpConfigurationResponseTelvodexMessage(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;
            Sections = sections;
            CommandResponseId = XnpCommands.GetDeviceIpConf | XnpCommands.ResponseFlag;

            if (StatusId == XnpStatus.Successful)
            {
                if (XnpDeviceIpConfiguration.TryParse(XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word64].Data), out XnpDeviceIpConfiguration config))
                {
                    Configuration = config;
                    m_configurationParsedSuccessfully = true;
                }
                else
                {
                    m_configurationParsedSuccessfully = false;
                }
            }
        }

        /// <summary>
        /// The destination goes only into the XML and is not kept as a property. StatusId is not
        /// set here, so Configuration can be read back only once StatusId is Successful.
        /// </summary>
        public GetIpConfigurationResponseTelvodexMessage(XnpDeviceIpConfiguration configuration, string destination)
        {
            Configuration = configuration;
            m_configurationParsedSuccessfully = true;

            CommandResponseId = XnpCommands.GetDeviceIpConf | XnpCommands.ResponseFlag;

            Sections.Add(new XnpSection(XnpWordSize.Word64, XnpMessage.GetBytesFromString(configuration.ToXmlString(
                Environment.MachineName, destination))));
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetIpConfigurationResponseTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
