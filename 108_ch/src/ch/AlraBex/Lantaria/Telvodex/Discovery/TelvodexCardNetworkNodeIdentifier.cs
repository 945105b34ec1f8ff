using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    public class TelvodexCardNetworkNodeIdentifier : BonjourNodeIdentifier
    {
        public static Guid TelvodexCardNetworkNodeType { get; } = new Guid("{adad43c8-36a9-419d-a9bf-5b5e28a7570c}");

        internal string SerialNumber => ServiceName;

        public override string NodeName => SerialNumber;

        public override Guid NetworkNodeType => TelvodexCardNetworkNodeType;

        private readonly Guid _deviceIdentifier = new Guid("{be7536a8-ecbb-4015-bf38-76465f82eeb6}");

        public TelvodexCardNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
        {
        }

        public override bool Equals(object obj)
        {
            return obj is TelvodexCardNetworkNodeIdentifier s
                   && s.SerialNumber == SerialNumber
                   && s._deviceIdentifier == _deviceIdentifier;
        }

        public override int GetHashCode()
        {
            return SerialNumber.GetHashCode() ^ _deviceIdentifier.GetHashCode();
        }

        public override string ToString()
        {
            return $"Telvodex Node ({SerialNumber})";
        }
    }
}
