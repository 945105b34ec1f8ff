namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    /// <summary>This class represent a device information.</summary>
    public class XmcDeviceInfo
    {
        /// <summary>Initializes a new instance of the XMC DeviceInfo class</summary>
        public XmcDeviceInfo(uint deviceId, uint commandSetVersion)
        {
            // Both values are fixed at construction; the properties are read-only.
            DeviceId = deviceId;
            CommandSetVersion = commandSetVersion;
        }

        /// <summary>Gets the identifier of the device.</summary>
        /// <value>The identifier of the device.</value>
        public uint DeviceId { get; }

        /// <summary>Gets the command set version of the device.</summary>
        /// <value>The command set version of the device.</value>
        public uint CommandSetVersion { get; }
    }
}
