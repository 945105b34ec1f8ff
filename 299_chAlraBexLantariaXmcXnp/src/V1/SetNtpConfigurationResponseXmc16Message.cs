/*
 * Acknowledges an NTP settings change as response 0x8006 and carries no payload of its own.
 * Received messages keep their status and sections as given, without checks; the public
 * constructor sets only the code.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class SetNtpConfigurationResponseXmc16Message : Xmc16Message
    {
        private SetNtpConfigurationResponseXmc16Message(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;

            Sections = sections;

            CommandResponseId = 0x8006;
        }

        public SetNtpConfigurationResponseXmc16Message()
        {
            CommandResponseId = 0x8006;
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new SetNtpConfigurationResponseXmc16Message(statusId, sectionCollection);
        }
    }
}
