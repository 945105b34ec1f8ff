using System;

namespace ch.AlraBex.Lantaria
{
	[AttributeUsage(AttributeTargets.Property)]
	public class ValidateOnPropertyChangedAttribute : Attribute
	{
	}
}
