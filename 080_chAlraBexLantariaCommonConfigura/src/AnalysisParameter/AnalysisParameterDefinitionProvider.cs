/*
 * Holds three fixed analysis parameter definitions, each built from a constant Guid. The static
 * constructor also registers a ResourceManager for this type with LantariaResourceHelper under a
 * fixed key, so the fields and the resource provider become ready together on first use.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	public static class AnalysisParameterDefinitionProvider
	{
		public static readonly AnalysisParameterDefinition SlowRollCompensation;

		public static readonly AnalysisParameterDefinition BaseLine;

		public static readonly AnalysisParameterDefinition DcGapReference;

		static AnalysisParameterDefinitionProvider()
		{
			SlowRollCompensation = new AnalysisParameterDefinition(new Guid("86295ddd-76ec-4ed4-85c2-5e9424e4a28a"));
			BaseLine = new AnalysisParameterDefinition(new Guid("e303d5ee-74ac-4caf-a0fd-09e01507f8df"));
			DcGapReference = new AnalysisParameterDefinition(new Guid("c58da8b7-e6be-4cc3-8cca-a5dcb7315a3d"));
			LantariaResourceHelper.RegisterResourceProvider("ch.alrabex.lantaria.common.resources.AnalysisParameterDefinitions", new ResourceManager(typeof(AnalysisParameterDefinitionProvider)));
		}

		/// <summary>
		/// The body is empty, but calling it makes C# run the explicit static constructor first,
		/// which creates the definitions and registers the resources.
		/// </summary>
		internal static void Register()
		{
		}
	}
}
