/*
 * Asks a card for its NTP configuration under the GetExtNtpConf command. The request has no
 * payload, and on receipt only its status id is checked.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration
{
    public class GetNtpConfigurationRequestTelvodexMessage : TelvodexMessage
    {
        #region Constructor

        /// <summary>
        /// Sets StatusId to Request before comparing, so a received status other than Request
        /// throws StatusIdNotAllowedForCommand. The received sections are kept but never read.
        /// </summary>
        private GetNtpConfigurationRequestTelvodexMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;
            CommandResponseId = XnpCommands.GetExtNtpConf;
            StatusId = XnpStatus.Request;

            if (!(StatusId == statusId))
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand,
                        Resources.XnpMessage_StatusIdNotAllowedForCommand, this);
            }
        }

        /// <summary>
        /// Outgoing form: it sets only the command and Request status and adds no sections.
        /// </summary>
        public GetNtpConfigurationRequestTelvodexMessage()
        {
            CommandResponseId = XnpCommands.GetExtNtpConf;
            StatusId = XnpStatus.Request;
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetNtpConfigurationRequestTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
