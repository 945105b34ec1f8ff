using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Series
{
	internal static class LocalizationResources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(LocalizationResources).FullName, typeof(LocalizationResources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string Series_GetFsdValue_Not_supported__0__name_dimension => ResourceManager.GetString(nameof(Series_GetFsdValue_Not_supported__0__name_dimension), Culture);

		public static string Series_GetFsdValues_Not_supported__0__name_dimension => ResourceManager.GetString(nameof(Series_GetFsdValues_Not_supported__0__name_dimension), Culture);

		public static string Series_GetFullDisplayRange_Not_supported__0__name_dimension => ResourceManager.GetString(nameof(Series_GetFullDisplayRange_Not_supported__0__name_dimension), Culture);

		public static string Series_GetIndex_Not_supported__0__name_dimension => ResourceManager.GetString(nameof(Series_GetIndex_Not_supported__0__name_dimension), Culture);

		public static string Series_GetValueRangeFsd_Not_supported__0__name_dimension => ResourceManager.GetString(nameof(Series_GetValueRangeFsd_Not_supported__0__name_dimension), Culture);

		public static string Series_GetValueRange_Not_supported__0__name_dimension => ResourceManager.GetString(nameof(Series_GetValueRange_Not_supported__0__name_dimension), Culture);

		public static string Series_GetValue__Not_supported__0__name_dimension => ResourceManager.GetString(nameof(Series_GetValue__Not_supported__0__name_dimension), Culture);

		public static string Series_GetValues_Not_supported__0__name_dimension => ResourceManager.GetString(nameof(Series_GetValues_Not_supported__0__name_dimension), Culture);
	}
}
