using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Series
{
	internal static class Strings
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string ArgumentException => ResourceManager.GetString(nameof(ArgumentException), Culture);

		public static string Proble_BaselineProblem => ResourceManager.GetString(nameof(Proble_BaselineProblem), Culture);

		public static string Problem_AmplitudeOrPhaseValue => ResourceManager.GetString(nameof(Problem_AmplitudeOrPhaseValue), Culture);

		public static string Problem_AnalysisParameterEntity => ResourceManager.GetString(nameof(Problem_AnalysisParameterEntity), Culture);

		public static string Problem_BaselineValue => ResourceManager.GetString(nameof(Problem_BaselineValue), Culture);

		public static string Unsupported_GetBaselineDeviationFsdValue_DimensionType => ResourceManager.GetString(nameof(Unsupported_GetBaselineDeviationFsdValue_DimensionType), Culture);

		public static string Unsupported_GetBaselineDeviationFsdValues_DimensionType => ResourceManager.GetString(nameof(Unsupported_GetBaselineDeviationFsdValues_DimensionType), Culture);

		public static string Unsupported_GetBaselineDeviationValueRange_DimensionType => ResourceManager.GetString(nameof(Unsupported_GetBaselineDeviationValueRange_DimensionType), Culture);

		public static string Unsupported_GetBaselineDeviationValue_DimensionType => ResourceManager.GetString(nameof(Unsupported_GetBaselineDeviationValue_DimensionType), Culture);

		public static string Unsupported_GetBaselineDeviationValues_DimensionType => ResourceManager.GetString(nameof(Unsupported_GetBaselineDeviationValues_DimensionType), Culture);
	}
}
