/*
 * Acknowledges a reboot as response 0x8009 and carries no payload of its own. Received messages
 * keep whatever status and sections arrived, without checks. The public constructor sets only the
 * code and leaves the status and sections as the base constructor left them.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class RebootCardResponseXmc16Message : Xmc16Message
    {
        private RebootCardResponseXmc16Message(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;

            Sections = sections;

            CommandResponseId = 0x8009;
        }

        public RebootCardResponseXmc16Message()
        {
            CommandResponseId = 0x8009;
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new RebootCardResponseXmc16Message(statusId, sectionCollection);
        }
    }
}
