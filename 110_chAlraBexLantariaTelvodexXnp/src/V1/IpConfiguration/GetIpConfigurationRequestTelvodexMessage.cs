/*
 * Asks a card for its IP configuration under the GetDeviceIpConf command. The request carries no
 * configuration values. Its Word64 section holds only an XnpDeviceIpConfiguration XML envelope,
 * built from an empty configuration, this machine's name and the destination. On receipt,
 * CreateMessage runs the private constructor, which parses that envelope and keeps only its To
 * value as Destination.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;
using System;
using System.Diagnostics.CodeAnalysis;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration
{
    public class GetIpConfigurationRequestTelvodexMessage : TelvodexMessage
    {
        #region Property

        public string Destination
        {
            get;
            private set;
        }


        #endregion

        #region Constructor

        /// <summary>
        /// Rejects any status other than Request with StatusIdNotAllowedForCommand. It then throws
        /// UnableToParseSectionData when the section text does not parse, so a request built here
        /// always has Destination taken from the parsed To value.
        /// </summary>
        private GetIpConfigurationRequestTelvodexMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;
            CommandResponseId = XnpCommands.GetDeviceIpConf;
            StatusId = XnpStatus.Request;

            if (StatusId == statusId)
            {
                if (XnpDeviceIpConfiguration.TryParse(XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word64].Data), out XnpDeviceIpConfiguration config))
                {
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

        public GetIpConfigurationRequestTelvodexMessage(string destination)
        {
            Destination = destination;
            CommandResponseId = XnpCommands.GetDeviceIpConf;
            StatusId = XnpStatus.Request;
            
            // Environment.MachineName is read at construction, so the XML names the machine that
            // created the request.
            Sections.Add(new XnpSection(XnpWordSize.Word64, XnpMessage.GetBytesFromString(new XnpDeviceIpConfiguration().ToXmlString(
                Environment.MachineName, destination))));
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetIpConfigurationRequestTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
