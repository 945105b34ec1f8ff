using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Properties
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string XmsiModuleDocumentController_XmsiModuleConnectionStatus => ResourceManager.GetString(nameof(XmsiModuleDocumentController_XmsiModuleConnectionStatus), Culture);

		public static string XtranModuleDocumentController_XstatModuleConnectionStatus => ResourceManager.GetString(nameof(XtranModuleDocumentController_XstatModuleConnectionStatus), Culture);

		public static string XtranModuleDocumentController_XtranModuleConnectionStatus => ResourceManager.GetString(nameof(XtranModuleDocumentController_XtranModuleConnectionStatus), Culture);
	}
}
