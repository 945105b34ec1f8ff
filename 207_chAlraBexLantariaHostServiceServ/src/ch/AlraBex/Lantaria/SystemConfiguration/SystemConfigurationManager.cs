namespace ch.AlraBex.Lantaria.SystemConfiguration
{
	public static class SystemConfigurationManager
	{
		public const string EXTENSION_SYSTEMS_FILE = ".vssyscfg";
	}
}
