using ch.AlraBex.Lantaria.Client.DataInterfaces.CacheManagement;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Resource
{
	public interface IStringResourceCache : ICache<ILantariaVersionedResourceIdentifier, string>
	{
		string CultureName { get; }

		bool HouseKeepingEnabled { get; set; }
	}
}
