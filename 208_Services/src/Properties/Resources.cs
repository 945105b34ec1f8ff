using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.HostService.Properties
{
	internal static class Resources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string ErrorAddServicePathNotFound => ResourceManager.GetString(nameof(ErrorAddServicePathNotFound), Culture);

		public static string ErrorConfigFileNotFound => ResourceManager.GetString(nameof(ErrorConfigFileNotFound), Culture);

		public static string ErrorInvalidOpcServerConfigurationFile => ResourceManager.GetString(nameof(ErrorInvalidOpcServerConfigurationFile), Culture);

		public static string ErrorLoadModbusConfigurationNotFound => ResourceManager.GetString(nameof(ErrorLoadModbusConfigurationNotFound), Culture);

		public static string ErrorLoadModbusConfigurationUndefinedModel => ResourceManager.GetString(nameof(ErrorLoadModbusConfigurationUndefinedModel), Culture);

		public static string ErrorLoadModbusConfigurationUpdateFailed => ResourceManager.GetString(nameof(ErrorLoadModbusConfigurationUpdateFailed), Culture);

		public static string ErrorServiceAlreadyExists => ResourceManager.GetString(nameof(ErrorServiceAlreadyExists), Culture);

		public static string ErrorServiceServerConfigurationMalformed => ResourceManager.GetString(nameof(ErrorServiceServerConfigurationMalformed), Culture);

		public static string ErrorValidationErrorsInOpcServerConfigurationFile => ResourceManager.GetString(nameof(ErrorValidationErrorsInOpcServerConfigurationFile), Culture);
	}
}
