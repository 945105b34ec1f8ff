using ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Client
{
	public static class ProtectExceptionMessageProvider
	{
		public static (string message, string title) CreateConfigurationCorruptedExceptionMessage(string fileName)
		{
			return (string.Format(Configurator.ConfigurationFileCorrupted, fileName), Configurator.ConfigurationFileCorruptedTitle);
		}

		public static (string message, string title) CreateConfigurationFileTooRecentExceptionMessage(string fileName)
		{
			return (string.Format(Configurator.ConfigurationFileTooRecentCannotBeOpenWithFileName, fileName), Configurator.ConfigurationFileTooRecentTitle);
		}

		public static (string message, string title) CreateConfigurationZipFiledExceptionMessage(string fileName)
		{
			return (string.Format(Configurator.InvalidPasswordOrCorruptedFile, fileName), Configurator.ConfigurationFileCorruptedTitle);
		}

		public static (string message, string title) CreateUnexpectedExceptionErrorMessage(Exception exception)
		{
			return (string.Format(Configurator.UnexpectedError, exception.Message), Configurator.UnexpectedErrorTitle);
		}
	}
}
