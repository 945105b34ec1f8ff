/*
 * The base identity of a network device: device type information, which can be replaced after
 * construction, and the local device it connects through. Equality compares only the type
 * information, and the hash is constant.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
    public abstract class NetworkDeviceIdentifier : IEquatable<NetworkDeviceIdentifier>
    {
        #region Properties

        public DeviceTypeInformation DeviceTypeInformation { get; set; }

        /// <summary>
        /// Null when no type information is set.
        /// </summary>
        public string DeviceType => DeviceTypeInformation?.DeviceName;

        public IConnectableDevice LocalDevice { get; }
        #endregion

        #region Constructor
        protected NetworkDeviceIdentifier(DeviceTypeInformation deviceTypeInformation, IConnectableDevice localDevice)
        {
            DeviceTypeInformation = deviceTypeInformation;
            LocalDevice = localDevice;
        }

        protected NetworkDeviceIdentifier() {}

        #endregion

        #region Methods

        /// <summary>
        /// LocalDevice takes no part in equality; two identifiers with equal type information are
        /// equal here.
        /// </summary>
        public bool Equals(NetworkDeviceIdentifier other)
        {
            if(other == null)
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }

            return Equals(DeviceTypeInformation, other.DeviceTypeInformation);
        }

        /// <summary>
        /// Same effect as the property setter. Equality depends on this value, so replacing it can
        /// change which identifiers are equal.
        /// </summary>
        public void UpdateDeviceType(DeviceTypeInformation deviceTypeInformation)
        {
            DeviceTypeInformation = deviceTypeInformation;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Accepts any subclass through the is check, unlike the exact type checks in the
            // subclasses.
            return obj is NetworkDeviceIdentifier identifier && Equals(identifier);
        }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with equal objects even after the type information
            // changes. Every instance falls into the same hash bucket.
            return 0;
        }
        #endregion
    }
}
