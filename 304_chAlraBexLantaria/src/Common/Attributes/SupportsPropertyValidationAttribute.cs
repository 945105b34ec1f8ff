using System;

namespace ch.AlraBex.Lantaria.Common.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class SupportsPropertyValidationAttribute : Attribute
	{
	}
}
