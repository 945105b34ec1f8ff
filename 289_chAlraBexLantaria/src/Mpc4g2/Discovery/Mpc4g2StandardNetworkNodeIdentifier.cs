/*
 * Identifies a device by its serial number alone. The node name is the serial, and equality and
 * hashing use only the serial. Every instance reports the same fixed node-type GUID, which the
 * provider matches in CompatibleNetworkNodeType.
 */
using Lantaria.Common;
using Lantaria.Discovery.Bonjour.Discover;
using System;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery {
    public class Mpc4g2StandardNetworkNodeIdentifier : BonjourNodeIdentifier {

        public static Guid Mpc4g2NetworkNodeType { get; } = new Guid("2f1d6014-746d-4b23-82c8-b24397bf0f44");

        public string SerialNumber { get; }

        public override string NodeName {
            get { return SerialNumber; }
        }

        public override Guid NetworkNodeType {
            get { return Mpc4g2NetworkNodeType; }
        }

        public Mpc4g2StandardNetworkNodeIdentifier(string serialNumber) : base(serialNumber) {
            SerialNumber = serialNumber;
        }

        public override string ToString() {
            return $"{nameof(Mpc4g2StandardNetworkNodeIdentifier)} {{ {nameof(SerialNumber)} = {SerialNumber} }}";
        }

        /// <summary>
        /// Only another instance of this class can be equal, so a base BonjourNodeIdentifier with
        /// the same serial compares unequal.
        /// </summary>
        public override bool Equals(object obj) {
            return obj is Mpc4g2StandardNetworkNodeIdentifier identifier &&
                   identifier.SerialNumber == SerialNumber;
        }

        public override int GetHashCode() {
            // Kept consistent with Equals by hashing the same serial, so equal identifiers work as
            // dictionary keys; a null serial makes this call throw.
            return SerialNumber.GetHashCode();
        }
    }
}
