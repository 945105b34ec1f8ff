/*
 * Sends a new IP configuration to a card under the SetDeviceIpConf command. The public constructor
 * serializes the configuration, this machine's name and the destination as XML into the Word64
 * section. The private constructor used by CreateMessage parses that XML back into Configuration
 * and Destination.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;
using System;
using System.Diagnostics.CodeAnalysis;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration
{
    public class SetIpConfigurationRequestTelvodexMessage : TelvodexMessage
    {
        #region Property

        public XnpDeviceIpConfiguration Configuration { get; private set; }

        public string Destination
        {
            get; 
            private set;
        }


        #endregion

        #region Constructor

        private SetIpConfigurationRequestTelvodexMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;
            CommandResponseId = XnpCommands.SetDeviceIpConf;
            // The received status is stored first and then compared with Request. Anything else
            // throws StatusIdNotAllowedForCommand before the section is read.
            StatusId = statusId;

            if (StatusId == XnpStatus.Request)
            {
                // Destination comes from the parsed configuration's To value, so both properties
                // are filled from one parse. An unparseable section throws
                // UnableToParseSectionData.
                if (XnpDeviceIpConfiguration.TryParse(XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word64].Data), out XnpDeviceIpConfiguration config))
                {
                    Configuration = config;
                    Destination = config.To;
                }
                else
                {
                    throw new XnpException(XnpErrorCode.UnableToParseSectionData, 
                        Resources.XnpMessage_CorruptedSectionData, this);
                }
            }
            else
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand,
                    Resources.XnpMessage_StatusIdNotAllowedForCommand, this);
            }

        }

        public SetIpConfigurationRequestTelvodexMessage(string destination, XnpDeviceIpConfiguration configuration)
        {
            Configuration = configuration;
            Destination = destination;
            CommandResponseId = XnpCommands.SetDeviceIpConf;
            StatusId = XnpStatus.Request;

            // Serializes the properties just assigned, with Environment.MachineName read at
            // construction time.
            Sections.Add(new XnpSection(XnpWordSize.Word64, XnpMessage.GetBytesFromString(Configuration.ToXmlString(
                Environment.MachineName, Destination))));
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new SetIpConfigurationRequestTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
