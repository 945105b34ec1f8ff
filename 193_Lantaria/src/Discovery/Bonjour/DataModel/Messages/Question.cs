/*
 * Models one question of a DNS message: a name, a record type and a class. Writing emits the name
 * and then both codes as 16-bit values; reading consumes them in that same order, and the name
 * always comes back as a SimpleName whatever type was written. Equality and hashing cover all
 * three parts, so two questions asking for the same thing match.
 */
using System;
using NetMulticastDNS.Messages;
using Lantaria.Discovery.Bonjour;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Messages
{
	public class Question : ISerializableToStream, IEquatable<Question>
	{
		public IName Name { get; private set; }
		public InternetClassType InternetClassType { get; private set; }
		public QClass QClass { get; private set; }

		public Question(IName name, InternetClassType internetClassType, QClass qClass)
		{
			Name = name;
			InternetClassType = internetClassType;
			QClass = qClass;
		}

		public Question(IStreamDeserializer serializer)
		{
			ReadFromStream(serializer);
		}

		public void WriteToStream(IStreamSerializer serializer)
		{
			Name.WriteToStream(serializer);
			serializer.Write((ushort)InternetClassType);
			serializer.Write((ushort)QClass);
		}

		public void ReadFromStream(IStreamDeserializer serializer)
		{
			// Decoded names are always SimpleName; since SimpleName compares by full text, a
			// decoded question still equals one built with another SimpleName subtype of the same
			// text.
			Name = new SimpleName(serializer);
			InternetClassType = (InternetClassType)serializer.ReadUShort();
			QClass = (QClass)serializer.ReadUShort();
		}

		public ushort GetDataSize(ISerializationSize serializer)
		{
			return (ushort) (Name.GetDataSize(serializer) + serializer.GetDataSizeOf((ushort) InternetClassType) + serializer.GetDataSizeOf((ushort) QClass));
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (ReferenceEquals(this, obj))
				return true;

			// Requires the exact same runtime type, so a subclass of Question never equals a plain
			// one.
			if (obj.GetType() != GetType())
				return false;

			return Equals((Question) obj);
		}

		public bool Equals(Question other)
		{
			if (other == null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			return object.Equals(Name, other.Name) && InternetClassType == other.InternetClassType && QClass == other.QClass;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = (Name != null ? Name.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (int) InternetClassType;
				hashCode = (hashCode * 397) ^ (int) QClass;
				return hashCode;
			}
		}

		public override string ToString()
		{
			return InternetClassType + " " + QClass + " " + Name;
		}
	}
}
