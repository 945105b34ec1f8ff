using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria
{
	[ProtoContract]
	public sealed class ComponentCategoryIdentifier : IEquatable<ComponentCategoryIdentifier>
	{
		private ComponentCategoryIdentifier()
		{
		}

		public ComponentCategoryIdentifier(Guid identifier, string name)
		{
			Identifier = identifier;
			Name = name;
		}

		[ProtoMember(1)]
		public Guid Identifier { get; private set; }

		[ProtoMember(2)]
		public string Name { get; private set; }

		public bool Equals(ComponentCategoryIdentifier other)
		{
			return other is not null && Identifier.Equals(other.Identifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ComponentCategoryIdentifier);
		}

		public override int GetHashCode()
		{
			return Identifier.GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
