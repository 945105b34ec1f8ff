/*
 * Acknowledges a SetDeviceIpConf request, with ResponseFlag OR-ed into the command id; the outcome
 * is the status id.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration
{
    public class SetIpConfigurationResponseTelvodexMessage : TelvodexMessage
    {
        #region Constructor

        /// <summary>
        /// Stores the received status and sections as they are, without checking either.
        /// </summary>
        private SetIpConfigurationResponseTelvodexMessage(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;
            Sections = sections;
            CommandResponseId = XnpCommands.SetDeviceIpConf | XnpCommands.ResponseFlag;
        }

        /// <summary>
        /// Attaches an XML section built from an empty configuration, this machine's name and the
        /// destination, although the receiving constructor never reads sections.
        /// </summary>
        public SetIpConfigurationResponseTelvodexMessage(string destination)
        {
            CommandResponseId = XnpCommands.SetDeviceIpConf | XnpCommands.ResponseFlag;

            Sections.Add(new XnpSection(XnpWordSize.Word64, XnpMessage.GetBytesFromString(new XnpDeviceIpConfiguration().ToXmlString(
                System.Environment.MachineName, destination))));
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new SetIpConfigurationResponseTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
