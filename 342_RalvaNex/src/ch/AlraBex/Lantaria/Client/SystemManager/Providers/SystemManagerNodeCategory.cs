namespace ch.AlraBex.Lantaria.Client.SystemManager.Providers
{
	public enum SystemManagerNodeCategory
	{
		Hosts,
		Devices
	}
}
