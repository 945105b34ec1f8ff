using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro.Properties
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string ExMessage_SeriesDimensionIsNotSupported => ResourceManager.GetString(nameof(ExMessage_SeriesDimensionIsNotSupported), Culture);

		public static string ExMessage_SeriesIsNotDimensionSupported => ResourceManager.GetString(nameof(ExMessage_SeriesIsNotDimensionSupported), Culture);

		public static string ExMessage_SeriesIsNull => ResourceManager.GetString(nameof(ExMessage_SeriesIsNull), Culture);
	}
}
