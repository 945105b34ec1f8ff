// Stands in for Prism's module contract (Prism.Modularity).
using Prism.Ioc;

namespace Prism.Modularity
{
	public interface IModule
	{
		void RegisterTypes(IContainerRegistry containerRegistry);

		void OnInitialized(IContainerProvider containerProvider);
	}
}
