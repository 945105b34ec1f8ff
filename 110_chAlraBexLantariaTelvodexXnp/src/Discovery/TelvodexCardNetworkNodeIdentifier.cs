using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    /// <summary>
    /// A VM600 CPU network node identifier.
    /// </summary>
    public class TelvodexCardNetworkNodeIdentifier : BonjourNodeIdentifier
    {
        /// <summary>
        /// Gets the network node type.
        /// </summary>
        /// <value>
        /// The network node type.
        /// </value>
        public static Guid TelvodexCardNetworkNodeType { get; } = new Guid("{adad43c8-36a9-419d-a9bf-5b5e28a7570c}");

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
        public override Guid NetworkNodeType => TelvodexCardNetworkNodeType;

        /// <summary>
        /// Same value in every instance, so in practice equality depends only on the serial number.
        /// </summary>
        private readonly Guid _deviceIdentifier = new Guid("{be7536a8-ecbb-4015-bf38-76465f82eeb6}");

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvodexCardNetworkNodeIdentifier" /> class.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        public TelvodexCardNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
        {
        }

        /// <summary>
        /// Two identifiers are equal when both are CPU identifiers with the same serial number;
        /// identifiers of other card types with the same serial never match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is TelvodexCardNetworkNodeIdentifier s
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
            // Gives, for example, "Telvodex Node (12345)" for serial number 12345.
            return $"Telvodex Node ({SerialNumber})";
        }
    }
}
