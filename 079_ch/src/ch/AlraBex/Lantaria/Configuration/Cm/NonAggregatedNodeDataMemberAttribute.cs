using System;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class NonAggregatedNodeDataMemberAttribute : Attribute
	{
		public string Name { get; set; }
	}
}
