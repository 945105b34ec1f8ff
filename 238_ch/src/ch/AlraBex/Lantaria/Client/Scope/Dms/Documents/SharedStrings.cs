using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Documents
{
	internal static class SharedStrings
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(SharedStrings).FullName, typeof(SharedStrings).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string EXPECTEDNODEWITHSPECIFIEDNAME => ResourceManager.GetString(nameof(EXPECTEDNODEWITHSPECIFIEDNAME), Culture);

		public static string XML => ResourceManager.GetString(nameof(XML), Culture);
	}
}
