using System.Drawing;
using ch.AlraBex.Lantaria.Client.DataInterfaces.CacheManagement;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Resource
{
	public interface IImageResourceCache : ICache<ILantariaVersionedResourceIdentifier, Image>
	{
		string CultureName { get; }

		bool HouseKeepingEnabled { get; set; }
	}
}
