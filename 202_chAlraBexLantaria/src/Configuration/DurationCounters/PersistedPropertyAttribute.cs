using System;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class PersistedPropertyAttribute : Attribute
	{
		public PersistedPropertyAttribute(bool isCollection)
		{
			IsCollection = isCollection;
		}

		public bool IsCollection { get; }
	}
}
