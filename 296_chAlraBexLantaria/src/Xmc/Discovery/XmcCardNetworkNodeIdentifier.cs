/*
 * Identifies an XMC card found through Bonjour discovery: the service name passed to the base
 * serves as both serial number and node name, and each subclass supplies the device GUID.
 */
using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Xmc.Discovery;
public abstract class XmcCardNetworkNodeIdentifier : BonjourNodeIdentifier
{
    protected abstract Guid DeviceIdentifier { get; }
    protected internal string SerialNumber => this.ServiceName;

    public override string NodeName => this.SerialNumber;

    internal XmcCardNetworkNodeIdentifier(string serialNumber)
       : base(serialNumber)
    {
    }

    /// <summary>
    /// Two identifiers match only when both serial number and device GUID match, and the hash
    /// combines the same two values.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is XmcCardNetworkNodeIdentifier networkNode &&
               networkNode.SerialNumber == this.SerialNumber &&
               networkNode.DeviceIdentifier == this.DeviceIdentifier;
    }

    public override int GetHashCode() => this.SerialNumber.GetHashCode() ^ this.DeviceIdentifier.GetHashCode();
}
