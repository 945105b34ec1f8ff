using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Discovery
{
    /// <summary>
    /// A VM600 CPU network node identifier.
    /// </summary>
    public class CpuNetworkNodeIdentifier : BonjourNodeIdentifier
    {
        /// <summary>
        /// Gets the network node type.
        /// </summary>
        /// <value>
        /// The network node type.
        /// </value>
        public static Guid CpuNetworkNodeType { get; } = new Guid("{18A70630-49F6-44CA-96B8-5D49DE1C2015}");

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        internal string SerialNumber => ServiceName;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string NodeName => SerialNumber;

        /// <summary>
        /// Gets the type of the network node.
        /// </summary>
        /// <value>
        /// The network node type.
        /// </value>
        public override Guid NetworkNodeType => CpuNetworkNodeType;

        /// <summary>
        /// Same value in every instance, so in practice equality depends only on the serial number.
        /// </summary>
        private readonly Guid _deviceIdentifier = new Guid("{04C15579-9D0A-488B-98AD-9108E2681B73}");

        /// <summary>
        /// Initializes a new instance of the <see cref="CpuNetworkNodeIdentifier" /> class.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        public CpuNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
        {
        }

        /// <summary>
        /// Two identifiers are equal when both are CPU identifiers with the same serial number;
        /// identifiers of other card types with the same serial never match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is CpuNetworkNodeIdentifier s
                   && s.SerialNumber == SerialNumber
                   && s._deviceIdentifier == _deviceIdentifier;
        }

        /// <summary>
        /// A null serial number throws here, because GetHashCode is called on it.
        /// </summary>
        public override int GetHashCode()
        {
            return SerialNumber.GetHashCode() ^ _deviceIdentifier.GetHashCode();
        }

        public override string ToString()
        {
            // Gives, for example, "Cpu Node (12345)" for serial number 12345.
            return $"Cpu Node ({SerialNumber})";
        }
    }
}
