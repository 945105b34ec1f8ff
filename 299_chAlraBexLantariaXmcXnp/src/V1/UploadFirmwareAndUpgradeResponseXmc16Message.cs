/*
 * Acknowledges a firmware upload-and-upgrade as response 0x8008. The private constructor chains to
 * the public one, so the code is set in one place, and then applies the received sections and
 * status without checking either.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class UploadFirmwareAndUpgradeResponseXmc16Message : Xmc16Message
    {
        private UploadFirmwareAndUpgradeResponseXmc16Message(byte statusId, XnpSectionCollection sections) : this()
        {
            Sections = sections;
            StatusId = statusId;
        }

        public UploadFirmwareAndUpgradeResponseXmc16Message() : base()
        {
            CommandResponseId = 0x8008;
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new UploadFirmwareAndUpgradeResponseXmc16Message(statusId, sectionCollection);
        }
    }
}
