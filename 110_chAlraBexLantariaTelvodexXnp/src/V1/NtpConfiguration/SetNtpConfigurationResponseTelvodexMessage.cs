/*
 * Acknowledges a SetExtNtpConf request, with ResponseFlag OR-ed into the command id; only the
 * status id carries the outcome.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration
{
    public class SetNtpConfigurationResponseTelvodexMessage : TelvodexMessage
    {
        #region Constructor

        /// <summary>
        /// Stores whatever status and sections arrive; nothing is validated or parsed.
        /// </summary>
        private SetNtpConfigurationResponseTelvodexMessage(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;
            Sections = sections;
            CommandResponseId = XnpCommands.SetExtNtpConf | XnpCommands.ResponseFlag;
        }

        /// <summary>
        /// The outgoing form sets only the command id and adds no sections.
        /// </summary>
        public SetNtpConfigurationResponseTelvodexMessage()
        {
            CommandResponseId = XnpCommands.SetExtNtpConf | XnpCommands.ResponseFlag;
        }

        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new SetNtpConfigurationResponseTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
