/*
 * Acknowledges a RebootDevice request, with ResponseFlag OR-ed into the command id; only the
 * status id carries the outcome.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.RebootCard
{
    public class RebootCardResponseTelvodexMessage : TelvodexMessage
    {
        #region Constructor

        /// <summary>
        /// Keeps the received status and sections without checking or parsing them, so any status
        /// id yields a message.
        /// </summary>
        private RebootCardResponseTelvodexMessage(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;
            Sections = sections;
            CommandResponseId = XnpCommands.RebootDevice | XnpCommands.ResponseFlag;
        }

        /// <summary>
        /// Outgoing form with no sections; StatusId is not assigned here.
        /// </summary>
        public RebootCardResponseTelvodexMessage()
        {
            CommandResponseId = XnpCommands.RebootDevice | XnpCommands.ResponseFlag;
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new RebootCardResponseTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
