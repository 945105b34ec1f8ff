using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria
{
	[ProtoContract]
	public sealed class ComponentIdentifier : IEquatable<ComponentIdentifier>
	{
		private ComponentIdentifier()
		{
		}

		public ComponentIdentifier(Guid identifier, ComponentCategoryIdentifier category, string name, bool isUserActivable = false)
		{
			Identifier = identifier;
			Category = category ?? throw new ArgumentNullException(nameof(category));
			Name = name;
			IsUserActivable = isUserActivable;
		}

		public ComponentIdentifier(Guid identifier, ComponentIdentifier parent, string name, bool isMainComponent = false, bool performanceMonitored = false)
			: this(identifier, (parent ?? throw new ArgumentNullException(nameof(parent))).Category, name, isMainComponent)
		{
			PerformanceMonitored = performanceMonitored;
		}

		[ProtoMember(1)]
		public Guid Identifier { get; private set; }

		[ProtoMember(2)]
		public ComponentCategoryIdentifier Category { get; private set; }

		[ProtoMember(3)]
		public string Name { get; private set; }

		[ProtoMember(4)]
		public bool IsUserActivable { get; private set; }

		[ProtoMember(5)]
		public bool PerformanceMonitored { get; private set; }

		public bool Equals(ComponentIdentifier other)
		{
			return other is not null && Identifier.Equals(other.Identifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ComponentIdentifier);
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
