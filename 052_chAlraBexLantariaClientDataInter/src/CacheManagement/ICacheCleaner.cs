namespace ch.AlraBex.Lantaria.Client.DataInterfaces.CacheManagement
{
	public interface ICacheCleaner
	{
		int RemoveOldest(int count);
	}
}
