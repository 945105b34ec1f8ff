namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class XbusDeviceConfiguration
	{
		public const string LocalName = "Configuration";
	}
}
