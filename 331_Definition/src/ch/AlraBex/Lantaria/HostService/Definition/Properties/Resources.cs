using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.HostService.Definition.Properties
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string ModbusServerState_NotFound => ResourceManager.GetString(nameof(ModbusServerState_NotFound), Culture);

		public static string ModbusServerState_Started => ResourceManager.GetString(nameof(ModbusServerState_Started), Culture);

		public static string ModbusServerState_Starting => ResourceManager.GetString(nameof(ModbusServerState_Starting), Culture);

		public static string ModbusServerState_Stopped => ResourceManager.GetString(nameof(ModbusServerState_Stopped), Culture);

		public static string ModbusServerState_Stopping => ResourceManager.GetString(nameof(ModbusServerState_Stopping), Culture);

		public static string ModbusServerState_Unknown => ResourceManager.GetString(nameof(ModbusServerState_Unknown), Culture);

		public static string OpcServerState_Published => ResourceManager.GetString(nameof(OpcServerState_Published), Culture);

		public static string OpcServerState_Unknown => ResourceManager.GetString(nameof(OpcServerState_Unknown), Culture);

		public static string OpcServerState_Unpublished => ResourceManager.GetString(nameof(OpcServerState_Unpublished), Culture);

		public static string ServiceStartMode_Automatic => ResourceManager.GetString(nameof(ServiceStartMode_Automatic), Culture);

		public static string ServiceStartMode_Disabled => ResourceManager.GetString(nameof(ServiceStartMode_Disabled), Culture);

		public static string ServiceStartMode_Manual => ResourceManager.GetString(nameof(ServiceStartMode_Manual), Culture);
	}
}
