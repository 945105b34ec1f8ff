/*
 * Answers an UploadFirmwareWithReset request. The status id carries the outcome, and no payload is
 * read.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.FirmwareUpgrade
{
    public class UploadFirmwareAndUpgradeResponseTelvodexMessage : TelvodexMessage
    {
        public const byte OK = XnpStatus.Successful;

        /// <summary>
        /// Status id 8 under this name, next to OK.
        /// </summary>
        public const byte WRITING_NOT_ALLOWED = 8;

        #region Constructor

        /// <summary>
        /// Chains to the parameterless constructor so the response command id is set first. It then
        /// stores the received sections and status unchanged, and rejects no status value.
        /// </summary>
        private UploadFirmwareAndUpgradeResponseTelvodexMessage(byte statusId, XnpSectionCollection sections)
            : this()
        {
            Sections = sections;
            StatusId = statusId;
        }

        public UploadFirmwareAndUpgradeResponseTelvodexMessage()
        {
            CommandResponseId = XnpCommands.UploadFirmwareWithReset | XnpCommands.ResponseFlag;
        }

        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new UploadFirmwareAndUpgradeResponseTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
