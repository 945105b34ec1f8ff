/*
 * Base for V1 Telvodex messages. Both constructors stamp the same device id, service id and
 * command version onto the Xnp header, so subclasses only set the command id, status and sections.
 */
namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1
{
    public class TelvodexMessage : ch.AlraBex.Lantaria.Xnp.V1.XnpMessage
    {
        public const byte TELVODEX_DEVICE_ID = 3;
        public const byte SYSCONFIG_SERVICE_ID = 4;    //Service Id for device management commands
        public const byte COMMAND_VERSION = 1;


        /// <summary>
        /// Received sections go to the base before these header fields are set.
        /// </summary>
        public TelvodexMessage(ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sectionCollection)
            : base(sectionCollection)
        {
            DeviceId = TELVODEX_DEVICE_ID;
            ServiceId = SYSCONFIG_SERVICE_ID;
            CommandVersion = COMMAND_VERSION;
        }

        public TelvodexMessage()
        {
            DeviceId = TELVODEX_DEVICE_ID;
            ServiceId = SYSCONFIG_SERVICE_ID;
            CommandVersion = COMMAND_VERSION;
        }        
    }
}
