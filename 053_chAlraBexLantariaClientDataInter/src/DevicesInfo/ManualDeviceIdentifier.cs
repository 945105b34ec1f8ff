/*
 * Identifies a device by a manually entered IP address. Equality and hashing add the address to
 * the base class's device-type comparison, and equality also requires the exact same runtime type.
 */
using System;
using System.Net;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
    public class ManualDeviceIdentifier : NetworkDeviceIdentifier, IEquatable<ManualDeviceIdentifier>
    {
        public IPAddress Address { get; }

        public ManualDeviceIdentifier(DeviceTypeInformation deviceTypeInformation,
                                      IPAddress address,
                                      IConnectableDevice localDevice = null) : base(deviceTypeInformation, localDevice)
        {
            Address = address;
        }

       /// <summary>
       /// Leaves the device type information and the local device null.
       /// </summary>
       public ManualDeviceIdentifier(IPAddress address)
        {
            Address = address;
        }

        public bool Equals(ManualDeviceIdentifier other)
        {
            if(other == null)
            {
                return false;
            }

            if(ReferenceEquals(this, other))
            {
                return true;
            }

            return base.Equals(other) && Equals(Address, other.Address);
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type check: an instance of a subclass is never equal to a
            // ManualDeviceIdentifier.
            if(obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ManualDeviceIdentifier)obj);
        }
        public override int GetHashCode()
        {
            // The base hash is always 0, so the result is the address hash, or 0 without an
            // address. unchecked lets the multiplication wrap instead of throwing.
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ (Address != null ? Address.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
