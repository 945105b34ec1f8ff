using System.Configuration;

namespace ch.AlraBex.Lantaria.ApplicationSettings
{
	public sealed class ApplicationSettingsManager
	{
		public static ApplicationSettingsManager Instance { get; } = new ApplicationSettingsManager();

		private ApplicationSettingsManager()
		{
		}

		public bool TryGetSettings(string name, out string value)
		{
			value = ConfigurationManager.AppSettings[name];
			return value != null;
		}
	}
}
