using System;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Provides the identifier for a network node of type <see cref="XmvsNetworkNodeType"/>.
    /// </summary>
    /// <remarks>
    /// Initializes a new instance of the <see cref="XmvsDeviceNetworkNodeIdentifier"/> class.
    /// </remarks>
    /// <param name="serialNumber">The SN of the XmvsDeviceNetworkNodeIdentifier node.</param>
    public class XmvsDeviceNetworkNodeIdentifier(string serialNumber) : XmxDeviceNetworkNodeIdentifier(serialNumber)
    {
        /// <summary>
        /// Gets the XMVS device identifier.
        /// </summary>
        protected override Guid DeviceIdentifier => new("7d4066f6-1401-49ce-8f08-a9d61a2567d4");

        /// <summary>
        /// Gets the network definition for the XMVS.
        /// </summary>
        public override Guid NetworkNodeType => XmvsNetworkNodeType;

        /// <summary>
        /// The network definition for the XMVS.
        /// </summary>
        public static Guid XmvsNetworkNodeType { get; } = new("8e37eb59-e0f0-41be-8f50-d45da5182026");

        /// <summary>
        /// Gets a string representation of this <see cref="XmvsDeviceNetworkNodeIdentifier"/> instance.
        /// </summary>
        /// <returns>A string representation of this <see cref="XmvsDeviceNetworkNodeIdentifier"/> instance.</returns>
        public override string ToString()
        {
            // Only the serial number is shown; identifiers of the two families with the same
            // serial differ here only by the class name.
            return $"{nameof(XmvsDeviceNetworkNodeIdentifier)} (SN: {SerialNumber})";
        }
    }
}
