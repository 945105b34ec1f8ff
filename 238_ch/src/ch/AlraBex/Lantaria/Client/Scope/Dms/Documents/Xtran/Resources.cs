using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Documents.Xtran
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string XtranModuleDocument_LayoutIdentifier => ResourceManager.GetString(nameof(XtranModuleDocument_LayoutIdentifier), Culture);
	}
}
