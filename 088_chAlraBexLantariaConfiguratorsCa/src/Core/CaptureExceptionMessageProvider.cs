using ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core
{
	public static class CaptureExceptionMessageProvider
	{
		public static (string message, string title) CreateConfigurationCorruptedExceptionMessage(string fileName)
		{
			return (string.Format(Configurator.ConfigurationFileCorrupted, fileName), Configurator.ConfigurationFileCorruptedTitle);
		}

		public static (string message, string title) CreateConfigurationFileTooRecentExceptionMessage(string fileName)
		{
			return (string.Format(Configurator.ConfigurationFileTooRecentCannotBeOpenWithFileName, fileName), Configurator.ConfigurationFileTooRecentTitle);
		}

		public static (string message, string title) CreateServerConfigurationCorruptedExceptionMessage()
		{
			return (Configurator.ServerConfigurationCorrupted, Configurator.ServerConfigurationCorruptedTitle);
		}

		public static (string message, string title) CreateServerConfigurationTooRecentExceptionMessage()
		{
			return (Configurator.ServerConfigurationTooRecentCannotBeOpen, Configurator.ServerConfigurationTooRecentTitle);
		}

		public static (string message, string title) CreateUnexpectedExceptionErrorMessage(Exception exception)
		{
			return (string.Format(Configurator.UnexpectedError, exception.Message), Configurator.UnexpectedErrorTitle);
		}
	}
}
