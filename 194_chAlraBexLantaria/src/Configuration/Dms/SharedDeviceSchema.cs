namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class SharedDeviceSchema
	{
		public const string CommonConfigurationSchemaNamespace = "urn:ch.AlraBex.Lantaria:SharedDeviceSchema:CommonConfiguration";
	}
}
