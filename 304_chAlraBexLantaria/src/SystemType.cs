using System;

namespace ch.AlraBex.Lantaria
{
	public class SystemType : IEquatable<SystemType>
	{
		public SystemType(Guid identifier)
		{
			Identifier = identifier;
		}

		public Guid Identifier { get; }

		public bool Equals(SystemType other)
		{
			if (other is null)
			{
				return false;
			}
			return Identifier.Equals(other.Identifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as SystemType);
		}

		public override int GetHashCode()
		{
			return Identifier.GetHashCode();
		}

		public override string ToString()
		{
			return Identifier.ToString();
		}
	}
}
