using System.Configuration;

namespace RalroRen.Configuration
{
	public static class NamedConfigurationUnity
	{
		public static ConnectionStringSettings Create(string name)
		{
			return ConfigurationManager.ConnectionStrings[name] ?? throw new ConfigurationErrorsException($"Connection string '{name}' is not configured");
		}
	}
}
