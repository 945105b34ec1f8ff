using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.HostService.Properties
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string ErrorStartUnknown => ResourceManager.GetString(nameof(ErrorStartUnknown), Culture);

		public static string ErrorStartUnknownWithVersion => ResourceManager.GetString(nameof(ErrorStartUnknownWithVersion), Culture);

		public static string ErrorStopUnknown => ResourceManager.GetString(nameof(ErrorStopUnknown), Culture);

		public static string MsgHostStarting => ResourceManager.GetString(nameof(MsgHostStarting), Culture);

		public static string MsgHostStopping => ResourceManager.GetString(nameof(MsgHostStopping), Culture);

		public static string MsgSuccessfullyStarted => ResourceManager.GetString(nameof(MsgSuccessfullyStarted), Culture);

		public static string MsgSuccessfullyStopped => ResourceManager.GetString(nameof(MsgSuccessfullyStopped), Culture);
	}
}
