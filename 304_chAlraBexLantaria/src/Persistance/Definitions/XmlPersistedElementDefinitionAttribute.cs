using System;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class XmlPersistedElementDefinitionAttribute : Attribute
	{
	}
}
