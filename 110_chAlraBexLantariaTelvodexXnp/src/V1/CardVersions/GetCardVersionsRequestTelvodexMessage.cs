/*
 * Builds the request that asks a card for its component versions under the GetDeviceHwInfo
 * command. The public constructor creates an outgoing request with no sections. CreateMessage runs
 * the private constructor, which checks only the received status id and keeps the sections unread.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.CardVersions
{
    public class GetCardVersionsRequestTelvodexMessage : TelvodexMessage
    {
        #region Constructor

        /// <summary>
        /// StatusId is set to Request first and then compared with the received id. Any other
        /// status throws an XnpException, so no message object reaches the caller.
        /// </summary>
        private GetCardVersionsRequestTelvodexMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            CommandResponseId = XnpCommands.GetDeviceHwInfo;
            StatusId = XnpStatus.Request;
            Sections = sectionCollection;

            if (StatusId != statusId)
            {
                throw new XnpException(XnpErrorCode.UnableToParseSectionData,
                        Resources.XnpMessage_StatusIdNotAllowedForCommand, this);
            }
        }

        public GetCardVersionsRequestTelvodexMessage()
        {
            CommandResponseId = XnpCommands.GetDeviceHwInfo;
            StatusId = XnpStatus.Request;
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetCardVersionsRequestTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
