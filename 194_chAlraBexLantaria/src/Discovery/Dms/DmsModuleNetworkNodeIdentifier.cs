/*
 * Identifies a discovered module by its serial number together with a fixed device GUID that each
 * subclass supplies, so two identifiers match only when both agree; the serial number is also
 * passed to the Bonjour base and returned as the node name.
 */
using System;
using Lantaria.Discovery.Bonjour.Discover;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;


namespace ch.AlraBex.Lantaria.Discovery.Dms
{
    /// <summary>
    ///     <see cref="INetworkNodeIdentifier" /> for a LANTARIA.
    /// </summary>
    public abstract class DmsModuleNetworkNodeIdentifier : BonjourNodeIdentifier
    {
        protected abstract Guid DeviceIdentifier { get; }
        protected internal string SerialNumber { get; }

        public sealed override string NodeName => SerialNumber;

        internal DmsModuleNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
        {
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// Modules of different kinds that report the same serial number stay distinct, because the
        /// subclass's DeviceIdentifier is compared as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            var objAsDmsModuleNetworkNodeIdentifier = obj as DmsModuleNetworkNodeIdentifier;
            return objAsDmsModuleNetworkNodeIdentifier != null
                && objAsDmsModuleNetworkNodeIdentifier.SerialNumber ==SerialNumber
                && objAsDmsModuleNetworkNodeIdentifier.DeviceIdentifier == DeviceIdentifier;
        }

        public override int GetHashCode()
        {
            return SerialNumber.GetHashCode() ^ DeviceIdentifier.GetHashCode();
        }
    }
}
