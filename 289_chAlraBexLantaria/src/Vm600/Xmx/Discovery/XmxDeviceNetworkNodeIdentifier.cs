/*
 * Base identifier for XMX nodes, keyed by the serial number, which is stored as the Bonjour
 * service name. Two identifiers are equal only when both the serial and the device GUID match. The
 * hash combines the same two values, so it agrees with Equals.
 */
using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    public abstract class XmxDeviceNetworkNodeIdentifier : BonjourNodeIdentifier
    {
		#region Public methods

        protected internal string SerialNumber => ServiceName;

        protected abstract Guid DeviceIdentifier { get; }

        public override string NodeName
		{
            get { return SerialNumber; }
		}

        internal XmxDeviceNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
        {
        }

        public override bool Equals(object obj)
        {
            var identifier = obj as XmxDeviceNetworkNodeIdentifier;

            return (identifier != null) &&
                   (identifier.SerialNumber == SerialNumber) &&
                   (identifier.DeviceIdentifier == DeviceIdentifier);
        }

        public override int GetHashCode()
        {
            return SerialNumber.GetHashCode() ^ DeviceIdentifier.GetHashCode();
        }

        #endregion Public methods
    }
}
