namespace ch.AlraBex.Lantaria.Common.Drivers.DataProviders
{
	public static class DataProviderFactory
	{
		public const string TimeFormatWithoutMs = "HH:mm:ss";
	}
}
