using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
	internal static class Strings
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string Global_WrongNodeType => ResourceManager.GetString(nameof(Global_WrongNodeType), Culture);
	}
}
