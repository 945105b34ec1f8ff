/*
 * Sends a new NTP configuration to a card under the SetExtNtpConf command, as XML in the Word64
 * section. The public constructor serializes the given configuration into that section. The
 * private constructor used by CreateMessage accepts only Request status and parses the section
 * back into Configuration.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;
using System.Diagnostics.CodeAnalysis;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration
{
    public class SetNtpConfigurationRequestTelvodexMessage : TelvodexMessage
    {
        #region Property

        public ch.AlraBex.Lantaria.Xnp.NtpConfiguration Configuration { 
            get; 
            private set; 
        }

        #endregion

        #region Constructor

        private SetNtpConfigurationRequestTelvodexMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;
            CommandResponseId = XnpCommands.SetExtNtpConf;
            // The received status is stored as is and then compared with Request. Any other value
            // throws StatusIdNotAllowedForCommand before the section is read.
            StatusId = statusId;

            if (StatusId == XnpStatus.Request)
            {
                // Text that does not parse as an NtpConfiguration throws UnableToParseSectionData,
                // so a request built here never exists without a Configuration.
                if(ch.AlraBex.Lantaria.Xnp.NtpConfiguration.TryParse(XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word64].Data), out ch.AlraBex.Lantaria.Xnp.NtpConfiguration config))
                {
                    Configuration = config;
                }
                else
                {
                    throw new XnpException(XnpErrorCode.UnableToParseSectionData, 
                        Resources.XnpMessage_CorruptedSectionData,  this);
                }
            }
            else
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, 
                    Resources.XnpMessage_StatusIdNotAllowedForCommand, this);
            }

        }

        public SetNtpConfigurationRequestTelvodexMessage(ch.AlraBex.Lantaria.Xnp.NtpConfiguration configuration)
        {
            Configuration = configuration;
            CommandResponseId = XnpCommands.SetExtNtpConf;
            StatusId = XnpStatus.Request;

            // Uses the parameterless ToXmlString, so no machine name or destination goes into the
            // XML.
            Sections.Add(new XnpSection(XnpWordSize.Word64, XnpMessage.GetBytesFromString(configuration.ToXmlString())));
        }


        #endregion        

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new SetNtpConfigurationRequestTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
