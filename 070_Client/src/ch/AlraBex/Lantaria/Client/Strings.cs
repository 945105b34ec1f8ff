using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client
{
	internal static class Strings
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string HydroPoleDataSeries_GetFsdValue => ResourceManager.GetString(nameof(HydroPoleDataSeries_GetFsdValue), Culture);

		public static string HydroPoleDataSeries_GetFsdValues => ResourceManager.GetString(nameof(HydroPoleDataSeries_GetFsdValues), Culture);

		public static string PolesNumerotationDirectionNotSupported => ResourceManager.GetString(nameof(PolesNumerotationDirectionNotSupported), Culture);
	}
}
