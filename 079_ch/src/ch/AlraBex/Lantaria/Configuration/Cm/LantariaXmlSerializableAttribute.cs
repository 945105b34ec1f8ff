using System;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class LantariaXmlSerializableAttribute : Attribute
	{
		public bool ContributesToSharedSchema { get; set; }
	}
}
