using System;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class ComponentChildModelAttribute : Attribute
	{
	}
}
