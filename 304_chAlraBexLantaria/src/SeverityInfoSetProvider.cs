using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
	public static class SeverityInfoSetProvider
	{
		public static readonly SeverityInfoSet StandardSet = new SeverityInfoSet("Standard", "Standard");

		public static SeverityInfoSet DefaultSet => StandardSet;

		public static IEnumerable<SeverityInfoSet> AllSets { get; } = new[] { StandardSet };
	}
}
