/*
 * Holds an ATEX certification's id, name and short name; equality and hashing use only the id, so
 * instances differing just in names compare equal.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
	public class AtexCertification : IEquatable<AtexCertification>
	{
		public Guid Id { get; }

		public string Name { get; }

		public string ShortName { get; }

		public AtexCertification(Guid id, string name, string shortName)
		{
			Id = id;
			Name = name;
			ShortName = shortName;
		}

		#region IEquatable<AtexCertification>

		public bool Equals(AtexCertification other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other) == false)
				return Id.Equals(other.Id);
			return true;
		}

		#endregion IEquatable<AtexCertification>

		#region 'System.Object' Overrides

		public override bool Equals(Object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Exact runtime types must match, so a subclass instance never equals a base instance
			// through this override.
			return obj.GetType() == GetType() && Equals((AtexCertification)obj);
		}

		public override int GetHashCode()
		{
			// Hashes the id alone, consistent with both Equals methods.
			return Id.GetHashCode();
		}

		#endregion 'System.Object' Overrides
	}
}
