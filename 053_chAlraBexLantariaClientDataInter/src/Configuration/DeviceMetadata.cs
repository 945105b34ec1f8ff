/*
 * Records for one device whether it was configured and whether its stored serialization version
 * matches the expected one.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration
{
    public class DeviceMetadata
    {
        private readonly int _deviceSerializationVersion;
        private readonly int _expectedDeviceSerializationVersion;
        public IDevice Device { get; }

        /// <summary>
        /// False whenever the device-only constructor was used. Otherwise it compares the two
        /// stored versions: stored 3 and expected 3 give true, stored 2 and expected 3 give false.
        /// </summary>
        public bool IsDeviceSerializationUpToDate => IsConfigured && _deviceSerializationVersion == _expectedDeviceSerializationVersion;

        public bool IsConfigured { get; }

        public DeviceMetadata(IDevice device, int deviceSerializationVersion, int expectedDeviceSerializationVersion)
        {
            Device = device;
            _deviceSerializationVersion = deviceSerializationVersion;
            _expectedDeviceSerializationVersion = expectedDeviceSerializationVersion;
            IsConfigured = true;
        }

        /// <summary>
        /// Unconfigured case: both version fields stay at their default of 0 and are never
        /// compared.
        /// </summary>
        public DeviceMetadata(IDevice device)
        {
            Device = device;
            IsConfigured = false;
        }
    }
}
