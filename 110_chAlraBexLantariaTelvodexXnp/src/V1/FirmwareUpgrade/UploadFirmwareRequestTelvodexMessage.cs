/*
 * Carries a firmware image to a card under the UploadFirmware command, as raw bytes in the Word64
 * section. It matches the UploadFirmwareWithReset request in every step except the command id. The
 * public constructor stores the given bytes in that section, and the private constructor used by
 * CreateMessage reads them back into FirmwareData.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;
using System;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.FirmwareUpgrade
{
    public class UploadFirmwareRequestTelvodexMessage : TelvodexMessage
    {
        #region Property

        /// <summary>
        /// Raw image bytes, set only by the constructors.
        /// </summary>
        public byte[] FirmwareData { 
            get; 
            private set; 
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A status other than Request throws StatusIdNotAllowedForCommand before the sections are
        /// looked at. With the right status, a missing Word64 section throws
        /// UnableToParseSectionData instead of reaching the indexer.
        /// </summary>
        private UploadFirmwareRequestTelvodexMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;
            CommandResponseId = XnpCommands.UploadFirmware;
            StatusId = XnpStatus.Request;

            if (StatusId == statusId)
            {
                if (sectionCollection.Contains(XnpWordSize.Word64))
                {
                    FirmwareData = sectionCollection[XnpWordSize.Word64].Data;
                }
                else
                {
                    throw new XnpException(XnpErrorCode.UnableToParseSectionData, 
                        Resources.UploadFirmwareMessage_SectionNotFound, this);
                }
            }
            else
            {
                throw new XnpException(XnpErrorCode.StatusIdNotAllowedForCommand, 
                    Resources.XnpMessage_StatusIdNotAllowedForCommand, this);
            }
        }

        public UploadFirmwareRequestTelvodexMessage(byte[] firmwareData)
        {
            FirmwareData = firmwareData;
            CommandResponseId = XnpCommands.UploadFirmware;
            StatusId = XnpStatus.Request;

            Sections.Add(new XnpSection(XnpWordSize.Word64, firmwareData));
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new UploadFirmwareRequestTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
