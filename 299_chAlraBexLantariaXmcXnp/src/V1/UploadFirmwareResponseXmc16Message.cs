/*
 * Acknowledges a firmware upload as response 0x8007. The private constructor first runs the public
 * one through this(), then stores the received sections and status without validating either
 * value.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class UploadFirmwareResponseXmc16Message : Xmc16Message
    {
        private UploadFirmwareResponseXmc16Message(byte statusId, XnpSectionCollection sections) : this()
        {
            Sections = sections;
            StatusId = statusId;
        }

        public UploadFirmwareResponseXmc16Message()
        {
            CommandResponseId = 0x8007;
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new UploadFirmwareResponseXmc16Message(statusId, sectionCollection);
        }
    }
}
