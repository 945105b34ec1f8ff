using System;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
	public sealed class NetworkNodeServiceType : IEquatable<NetworkNodeServiceType>
	{
		public Guid Identifier { get; }

		public NetworkNodeServiceType(Guid identifier)
		{
			Identifier = identifier;
		}

		public bool Equals(NetworkNodeServiceType other)
		{
			return (object)other != null && Identifier.Equals(other.Identifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as NetworkNodeServiceType);
		}

		public override int GetHashCode()
		{
			return Identifier.GetHashCode();
		}

		public override string ToString()
		{
			return Identifier.ToString();
		}

		public static bool operator ==(NetworkNodeServiceType left, NetworkNodeServiceType right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(NetworkNodeServiceType left, NetworkNodeServiceType right)
		{
			return !Equals(left, right);
		}
	}
}
