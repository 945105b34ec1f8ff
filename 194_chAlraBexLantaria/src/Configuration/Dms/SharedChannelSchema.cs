namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class SharedChannelSchema
	{
		public const string CommonDeviceSynchronousSchemaNamespace = "urn:ch.AlraBex.Lantaria:SharedChannelSchema:CommonDeviceSynchronous";
	}
}
