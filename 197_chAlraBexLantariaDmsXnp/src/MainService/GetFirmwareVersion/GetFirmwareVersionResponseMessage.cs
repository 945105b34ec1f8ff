/*
 * Holds a firmware-version response and parses the device versions once, in the constructor, from
 * the Word8 section read as a string. The parse outcome is kept in a readonly flag. The
 * DeviceVersions getter uses that flag together with the status to decide whether to return the
 * value or throw.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;


namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetFirmwareVersion
{
    internal class GetFirmwareVersionResponseMessage : DmsMessage
    {
        private readonly bool m_configurationParsedSuccessfully;
        private XnpDeviceVersions m_deviceVersions;

        public XnpDeviceVersions DeviceVersions
        {
            get
            {
                // A non-success status throws one message, and success with a failed or skipped
                // parse throws another, so callers never receive an unparsed default value.
                if (StatusId == XnpGlobalStatus.SUCCESS)
                {
                    if (m_configurationParsedSuccessfully)
                    {
                        return m_deviceVersions;
                    }
                    throw new InvalidOperationException(global::StringTable.Get(23775));
                }
                throw new InvalidOperationException(global::StringTable.Get(23707));
            }
            private set
            {
                m_deviceVersions = value;
            }
        }

        public GetFirmwareVersionResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandId.GetFirmwareVersion;
            // When the status is success but there is no Word8 section, nothing is parsed and the
            // flag keeps its default of false, so DeviceVersions throws later.
            if (StatusId == XnpGlobalStatus.SUCCESS && Sections.Contains(XnpWordSize.Word8))
            {
                if (XnpDeviceVersions.TryParse(ch.AlraBex.Lantaria.Xnp.V2.XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true), out XnpDeviceVersions result))
                {
                    DeviceVersions = result;
                    m_configurationParsedSuccessfully = true;
                }
                else
                {
                    m_configurationParsedSuccessfully = false;
                }
            }
        }

        /// <summary>
        /// Factory taking the constructor's parameters and returning the base XnpMessage type.
        /// </summary>
        public static ch.AlraBex.Lantaria.Xnp.V2.XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetFirmwareVersionResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
