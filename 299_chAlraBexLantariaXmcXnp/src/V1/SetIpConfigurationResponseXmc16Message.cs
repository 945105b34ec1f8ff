/*
 * Acknowledges an IP configuration change as response 0x8004. Received messages keep their status
 * and sections without validation. The outgoing constructor attaches a default
 * XnpDeviceIpConfiguration serialized with this machine's name and the destination, so the reply
 * carries its addressing even though it holds no settings.
 */
using System;

using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class SetIpConfigurationResponseXmc16Message : Xmc16Message
    {
        private SetIpConfigurationResponseXmc16Message(byte statusId, XnpSectionCollection sections)
        {
            StatusId = statusId;

            Sections = sections;

            CommandResponseId = 0x8004;
        }

        public SetIpConfigurationResponseXmc16Message(String destination)
        {
            CommandResponseId = 0x8004;

            Sections.Add(new XnpSection(XnpWordSize.Word32, GetBytesFromString(new XnpDeviceIpConfiguration().ToXmlString(Environment.MachineName, destination))));
        }

        public static new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new SetIpConfigurationResponseXmc16Message(statusId, sectionCollection);
        }
    }
}
