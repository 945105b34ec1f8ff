/*
 * Base class for the Xmc16 messages. Both constructors stamp device id 0x01, service id 0x04 and
 * command version 0x01 onto the underlying XnpMessage after the base constructor runs. As a
 * result, each subclass only needs to set its command code, status and sections.
 */
using ch.AlraBex.Lantaria.Xnp.V1;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    public class Xmc16Message : ch.AlraBex.Lantaria.Xnp.V1.XnpMessage
    {
        public const byte COMMAND_VERSION = 0x01;
        public const byte XMC16_DEVICE_ID = 0x01;
        public const byte SYSCONFIG_SERVICE_ID = 0x04;

        public Xmc16Message(XnpSectionCollection sectionCollection) : base(sectionCollection)
        {
            DeviceId = XMC16_DEVICE_ID;
            ServiceId = SYSCONFIG_SERVICE_ID;
            CommandVersion = COMMAND_VERSION;
        }
        public Xmc16Message() : base()
        {
            DeviceId = XMC16_DEVICE_ID;
            ServiceId = SYSCONFIG_SERVICE_ID;
            CommandVersion = COMMAND_VERSION;
        }
    }
}
