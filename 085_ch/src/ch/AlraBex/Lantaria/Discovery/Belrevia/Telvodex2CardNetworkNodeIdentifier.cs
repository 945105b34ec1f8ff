using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Belrevia
{
	public class Telvodex2CardNetworkNodeIdentifier : BonjourNodeIdentifier
	{
		public static Guid Telvodex2CardNetworkNodeType { get; } = new Guid("{28E61E93-4AAE-4C4E-9AB3-6E282939FC29}");

		public string SerialNumber => ServiceName;

		public override string NodeName => SerialNumber;

		public override Guid NetworkNodeType => Telvodex2CardNetworkNodeType;

		public Telvodex2CardNetworkNodeIdentifier(string serialNumber) : base(serialNumber)
		{
		}

		public override bool Equals(object obj)
		{
			return obj is Telvodex2CardNetworkNodeIdentifier identifier && identifier.SerialNumber == SerialNumber;
		}

		public override int GetHashCode()
		{
			return (SerialNumber ?? string.Empty).GetHashCode() ^ Telvodex2CardNetworkNodeType.GetHashCode();
		}
	}
}
