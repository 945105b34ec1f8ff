/*
 * Identifies a unit-system family by one Guid. Equality and hash code depend only on that Guid,
 * and custom serialization writes and reads it under the key "id".
 */
namespace ch.AlraBex.Lantaria.Units;

using System;
using System.Runtime.Serialization;

/// <summary>
/// Defines a family of unit system
/// </summary>
[Serializable]
public class UnitsFamily : IEquatable<UnitsFamily>, ISerializable
{
	private const string SERIALIZATION_NAME = "id";
	private readonly Guid _identifier;

	private UnitsFamily()
	{
	}

	// Constructor for deserialization
	private UnitsFamily(SerializationInfo info, StreamingContext context)
	{
		_identifier = (Guid)info.GetValue(SERIALIZATION_NAME, typeof(Guid));
	}

	public UnitsFamily(Guid identifier)
	{
		_identifier = identifier;
	}

	public bool Equals(UnitsFamily other)
	{
		// Two instances with the same Guid are equal, so they act as one dictionary key. A null
		// argument yields false.
		return other != null && other._identifier.Equals(_identifier);
	}

	public override bool Equals(object obj)
	{
		// An object of another type becomes null through as, so the result is false.
		return Equals(obj as UnitsFamily);
	}

	public override int GetHashCode()
	{
		return _identifier.GetHashCode();
	}

	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue(SERIALIZATION_NAME, _identifier, typeof(Guid));
	}
}
