using System;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Provides the identifier for a network node of type <see cref="XmcNetworkNodeType"/>.
    /// </summary>
    /// <remarks>
    /// Initializes a new instance of the <see cref="XmcDeviceNetworkNodeIdentifier"/> class.
    /// </remarks>
    /// <param name="serialNumber">The SN of the XMC device node.</param>
    public class XmcDeviceNetworkNodeIdentifier(string serialNumber) : XmxDeviceNetworkNodeIdentifier(serialNumber)
    {
        /// <summary>
        /// Gets the XMC device identifier.
        /// </summary>
        protected override Guid DeviceIdentifier => new("2f2acfc5-6548-4442-89ac-bbc1a7a28160");

        /// <summary>
        /// Gets the network definition for the XMC.
        /// </summary>
        public override Guid NetworkNodeType => XmcNetworkNodeType;

        /// <summary>
        /// The network definition for the XMC.
        /// </summary>
        public static Guid XmcNetworkNodeType { get; } = new("4be48339-3dfe-4601-9719-1b351b872c2c");

        /// <summary>
        /// Gets a string representation of this <see cref="XmcDeviceNetworkNodeIdentifier"/> instance.
        /// </summary>
        /// <returns>A string representation of this <see cref="XmcDeviceNetworkNodeIdentifier"/> instance.</returns>
        public override string ToString()
        {
            // Only the serial number is shown; two identifiers of different device families with
            // the same serial differ here only by the class name prefix.
            return $"{nameof(XmcDeviceNetworkNodeIdentifier)} (SN: {SerialNumber})";
        }
    }
}
