using System;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Constraint
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class IsNotNullAttribute : Attribute
	{
	}
}
