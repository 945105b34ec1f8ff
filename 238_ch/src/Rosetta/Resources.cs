using System.Globalization;
using System.Resources;

namespace Rosetta
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string Huge_InternalError => ResourceManager.GetString(nameof(Huge_InternalError), Culture);
	}
}
