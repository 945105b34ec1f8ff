using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Common.Windows.Prism
{
	public static class PrismContainer
	{
		public static IContainerExtension CreateContainer()
		{
			return new DefaultContainerExtension();
		}
	}
}
