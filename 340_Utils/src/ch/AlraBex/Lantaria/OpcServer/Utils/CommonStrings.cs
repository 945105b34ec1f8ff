using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
	internal static class CommonStrings
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(CommonStrings).FullName, typeof(CommonStrings).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string VMCompanyLegalName => ResourceManager.GetString(nameof(VMCompanyLegalName), Culture);
	}
}
