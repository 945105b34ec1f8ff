using System;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class XmlPersistedValueAttribute : Attribute
	{
		public XmlPersistedValueAttribute()
			: this(true)
		{
		}

		public XmlPersistedValueAttribute(bool isOwned)
		{
			IsOwned = isOwned;
		}

		public bool IsOwned { get; }
	}
}
