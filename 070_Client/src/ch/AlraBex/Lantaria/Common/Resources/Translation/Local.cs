using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Common.Resources.Translation
{
	internal static class Local
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Local).FullName, typeof(Local).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string BaselineDeviationDimensionNotSupportedErrorMessage => ResourceManager.GetString(nameof(BaselineDeviationDimensionNotSupportedErrorMessage), Culture);

		public static string BaselineDeviationFsdDimensionDimensionNotSupportedErrorMessage => ResourceManager.GetString(nameof(BaselineDeviationFsdDimensionDimensionNotSupportedErrorMessage), Culture);

		public static string CannotRetrieveAlarmSettingEntityErrorMessage => ResourceManager.GetString(nameof(CannotRetrieveAlarmSettingEntityErrorMessage), Culture);

		public static string CannotRetrieveBaselineValuesFromDataItemErrorMessage => ResourceManager.GetString(nameof(CannotRetrieveBaselineValuesFromDataItemErrorMessage), Culture);

		public static string SeriesTypeNotSupportedErrorMessage => ResourceManager.GetString(nameof(SeriesTypeNotSupportedErrorMessage), Culture);
	}
}
