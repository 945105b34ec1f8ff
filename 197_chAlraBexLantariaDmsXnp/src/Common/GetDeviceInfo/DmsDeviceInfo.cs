/*
 * Holds a device identifier and command set version as read-only values that only the internal
 * constructor can set.
 */
namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo
{
    public class DmsDeviceInfo
    {
        public uint DeviceId { get; private set; }        
        public uint CommandSetVersion { get; private set; }

        internal DmsDeviceInfo(uint deviceId, uint commandSetVersion)
        {
            this.DeviceId = deviceId;
            CommandSetVersion = commandSetVersion;
        }
    }
}
