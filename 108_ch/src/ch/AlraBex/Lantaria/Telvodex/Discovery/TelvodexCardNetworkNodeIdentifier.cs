using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    public class TelvodexCardNetworkNodeIdentifier : BonjourNodeIdentifier
    {
        public static Guid TelvodexCardNetworkNodeType { get; } = new Guid("{6B0E2D4A-3F71-4C5E-9A82-1D7C5B3E9F40}");

        internal string SerialNumber => ServiceName;

        public override string NodeName => SerialNumber;

        public override Guid NetworkNodeType => TelvodexCardNetworkNodeType;

        public TelvodexCardNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
        {
        }

        public override bool Equals(object obj)
        {
            return obj is TelvodexCardNetworkNodeIdentifier identifier && identifier.SerialNumber == SerialNumber;
        }

        public override int GetHashCode()
        {
            return SerialNumber.GetHashCode() ^ TelvodexCardNetworkNodeType.GetHashCode();
        }
    }
}
