using ch.AlraBex.Lantaria.Client.SystemManager.Providers;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers
{
	public interface IHostChildNodeProviderFactory : ISystemManagerNodeProvider
	{
		IHostChildNodeProvider CreateProvider(HostNode hostNode);
	}
}
