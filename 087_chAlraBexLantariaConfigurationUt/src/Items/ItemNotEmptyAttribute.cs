using System;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Items
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class ItemNotEmptyAttribute : Attribute
	{
	}
}
