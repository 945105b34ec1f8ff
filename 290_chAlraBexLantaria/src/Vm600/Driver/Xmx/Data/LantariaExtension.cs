namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data
{
	public static class LantariaExtension
	{
		public static XmxStorageGroup GetStorageGroup(this XmxStorageManager storageManager)
		{
			return new XmxStorageGroup(storageManager.DataEntity);
		}
	}
}
