/*
 * Returns a card's NTP configuration for GetExtNtpConf, with ResponseFlag OR-ed into the command
 * id. The public constructor writes the configuration as XML into the Word64 section. The private
 * constructor used by CreateMessage parses it back, but only when the status is Successful. Unlike
 * the IP configuration messages, the XML carries no machine name or destination. A parse failure
 * is recorded in a flag and raised only when Configuration is read.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;
using System;
using System.Diagnostics.CodeAnalysis;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration
{
    public class GetNtpConfigurationResponseTelvodexMessage : TelvodexMessage
    {
        #region Fields

        /// <summary>
        /// True when the configuration was supplied or parsed. It is false after construction from
        /// a non-successful status or an unparseable section.
        /// </summary>
        private readonly bool m_configurationParsedSuccessfully;
        private ch.AlraBex.Lantaria.Xnp.NtpConfiguration m_configuration;

        #endregion

        #region Property

        [SuppressMessage("Maintainability", "CA1065:Do not raise exceptions in unexpected locations", Justification = "this exception does not mean a XNP exception and needs to be handled. " +
            "It tells that Configuration function was called although the status is not succesful. The caller needs to correct his code, there is no recovery.")]
        public ch.AlraBex.Lantaria.Xnp.NtpConfiguration Configuration { 
            // The status test comes first, so an unsuccessful response reports that no
            // configuration was returned even though no parse was attempted. A successful response
            // with bad data reports corrupted section data.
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
                    throw new InvalidOperationException(Resources.GetExtNtpConfigMessage_NoExtNtpConfigReturnedOnNoneSuccessfulStatus);
                }
            }
            private set
            {
                m_configuration = value;
            }
        }


        #endregion

        #region Constructor

        private GetNtpConfigurationResponseTelvodexMessage(byte statusId, XnpSectionCollection sections)
        {
            CommandResponseId = XnpCommands.GetExtNtpConf | XnpCommands.ResponseFlag;
            Sections = sections;
            StatusId = statusId;

            if (StatusId == XnpStatus.Successful)
            {
                if (ch.AlraBex.Lantaria.Xnp.NtpConfiguration.TryParse(XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word64].Data), out ch.AlraBex.Lantaria.Xnp.NtpConfiguration config))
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
        /// Marks the configuration as available immediately. StatusId is not set here, and the
        /// getter still requires it to equal Successful.
        /// </summary>
        public GetNtpConfigurationResponseTelvodexMessage(ch.AlraBex.Lantaria.Xnp.NtpConfiguration configuration)
        {
            Configuration = configuration;
            m_configurationParsedSuccessfully = true;

            CommandResponseId = XnpCommands.GetExtNtpConf | XnpCommands.ResponseFlag;

            Sections.Add(new XnpSection(XnpWordSize.Word64, XnpMessage.GetBytesFromString(configuration.ToXmlString())));
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetNtpConfigurationResponseTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
