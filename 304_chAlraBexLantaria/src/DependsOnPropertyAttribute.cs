using System;

namespace ch.AlraBex.Lantaria
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class DependsOnPropertyAttribute : Attribute
	{
		public string PropertyName { get; }

		public DependsOnPropertyAttribute(string propertyName)
		{
			PropertyName = propertyName;
		}
	}
}
