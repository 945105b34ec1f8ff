/*
 * Carries a card's component versions back in answer to GetDeviceHwInfo, marked as a response by
 * OR-ing ResponseFlag into the command id. The versions travel as an XML string in the Word64
 * section. The public constructor serializes them into that section, and the private constructor
 * used by CreateMessage parses it back when the status is Successful. A parse failure does not
 * throw at construction; it is recorded in a flag and surfaces only when DeviceVersions is read.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;
using System;
using System.Diagnostics.CodeAnalysis;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.CardVersions
{
    public class GetCardVersionsResponseTelvodexMessage : TelvodexMessage
    {
        public const byte OK = XnpStatus.Successful;

        /// <summary>
        /// Status id 8, exposed under this name next to OK for callers comparing StatusId.
        /// </summary>
        public const byte READING_NOT_ALLOWED = 8;

        #region Fields

        /// <summary>
        /// Set only in the constructors. It is true once versions have been parsed or supplied
        /// directly, and false when the section failed to parse or the status was not Successful.
        /// </summary>
        private readonly bool m_configurationParsedSuccessfully;
        private ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions m_deviceVersions;

        #endregion

        #region Property

        /// <summary>
        /// The getter checks status before the parse flag. A non-successful status throws with its
        /// own message even though parsing never ran, and a successful status with unparseable
        /// section data throws the corrupted-data message.
        /// </summary>
        [SuppressMessage("Maintainability", "CA1065:Do not raise exceptions in unexpected locations", Justification = "this exception does not mean a XNP exception and needs to be handled. " + 
            "It tells that DeviceVersions function was called although the status is not succesful. The caller needs to correct his code, there is no recovery.")]
        public ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions DeviceVersions { 
            get
            {
                if (StatusId == XnpStatus.Successful)
                {
                    if (m_configurationParsedSuccessfully)
                    {
                        return m_deviceVersions;
                    }
                    else
                    {
                        throw new InvalidOperationException(Resources.XnpMessage_SectionDataCorrupted);
                    }
                }
                else
                {
                    throw new InvalidOperationException(Resources.GetCardVersionsMesage_NoDeviceVersionsReturnedOnNoneSuccessfulStatus);
                }

            }
            private set
            {
                m_deviceVersions = value;
            }
        }

        #endregion

        #region Constructor

        private GetCardVersionsResponseTelvodexMessage(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;
            Sections = sections;
            CommandResponseId = XnpCommands.GetDeviceHwInfo | XnpCommands.ResponseFlag;

            // The versions section is read only for a successful response; for any other status it
            // is not touched.
            if (StatusId == XnpStatus.Successful)
            {
                if (ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions.TryParse(XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word64].Data), out ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions versions))
                {
                    DeviceVersions = versions;
                    m_configurationParsedSuccessfully = true;
                }
                else
                {
                    m_configurationParsedSuccessfully = false;
                }
            }
        }

        /// <summary>
        /// Serializes the supplied versions into the Word64 section. StatusId is not assigned here,
        /// and the getter returns the versions only when StatusId equals Successful.
        /// </summary>
        public GetCardVersionsResponseTelvodexMessage(ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions versions)
        {
            DeviceVersions = versions;
            m_configurationParsedSuccessfully = true;

            CommandResponseId = XnpCommands.GetDeviceHwInfo | XnpCommands.ResponseFlag;

            Sections.Add(new XnpSection(XnpWordSize.Word64, XnpMessage.GetBytesFromString(versions.ToXmlString())));
        }


        #endregion

        #region Static Methods

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new GetCardVersionsResponseTelvodexMessage(statusId, sectionCollection);
        }

        #endregion
    }
}
