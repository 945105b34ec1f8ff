namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
	internal static class PackageManager
	{
		internal const string HD_LOGGER_NAME = "HdDataManagement";
	}
}
