// Stands in for Prism's container extension contract (Prism.Ioc): a container that both registers and resolves.
namespace Prism.Ioc
{
	public interface IContainerExtension : IContainerProvider, IContainerRegistry
	{
		void FinalizeExtension();
	}
}
