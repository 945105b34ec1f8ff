using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Scope.Properties
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string AboutBox_ApplicationName => ResourceManager.GetString(nameof(AboutBox_ApplicationName), Culture);

		public static string Application_Title => ResourceManager.GetString(nameof(Application_Title), Culture);

		public static string DataInterfaceConnectionError => ResourceManager.GetString(nameof(DataInterfaceConnectionError), Culture);

		public static string DataUpdateTimeNotUpdateYet => ResourceManager.GetString(nameof(DataUpdateTimeNotUpdateYet), Culture);

		public static string DataUpdateTimeStatusText => ResourceManager.GetString(nameof(DataUpdateTimeStatusText), Culture);

		public static string Error => ResourceManager.GetString(nameof(Error), Culture);

		public static string ErrorMessage_Save => ResourceManager.GetString(nameof(ErrorMessage_Save), Culture);

		public static Bitmap FileNew => (Bitmap)ResourceManager.GetObject(nameof(FileNew), Culture);

		public static Bitmap FileSaveAs => (Bitmap)ResourceManager.GetObject(nameof(FileSaveAs), Culture);

		public static string InvalidProjectFile => ResourceManager.GetString(nameof(InvalidProjectFile), Culture);

		public static string LoadingConfigurationNoActiveConfiguration => ResourceManager.GetString(nameof(LoadingConfigurationNoActiveConfiguration), Culture);

		public static string LoadingConfigurationTitle => ResourceManager.GetString(nameof(LoadingConfigurationTitle), Culture);

		public static string LoadingConfigurationUnknownError => ResourceManager.GetString(nameof(LoadingConfigurationUnknownError), Culture);

		public static string LoadingConfigurationWarningMessage => ResourceManager.GetString(nameof(LoadingConfigurationWarningMessage), Culture);

		public static Bitmap Lock => (Bitmap)ResourceManager.GetObject(nameof(Lock), Culture);

		public static string SaveProjectConfirmationMessage => ResourceManager.GetString(nameof(SaveProjectConfirmationMessage), Culture);

		public static string SaveProjectConfirmationTitle => ResourceManager.GetString(nameof(SaveProjectConfirmationTitle), Culture);

		public static string ScopeProjectFileFilter => ResourceManager.GetString(nameof(ScopeProjectFileFilter), Culture);

		public static string StatusBar_LabelDataInterfaceUserLevel => ResourceManager.GetString(nameof(StatusBar_LabelDataInterfaceUserLevel), Culture);

		public static string StatusBar_LabelLocalHostUserLevel => ResourceManager.GetString(nameof(StatusBar_LabelLocalHostUserLevel), Culture);
	}
}
