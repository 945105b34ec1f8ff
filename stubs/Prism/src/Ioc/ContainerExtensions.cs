// Stands in for Prism's generic helpers over the container contracts (Prism.Ioc).
namespace Prism.Ioc
{
	public static class ContainerProviderExtensions
	{
		public static T Resolve<T>(this IContainerProvider provider)
		{
			return (T)provider.Resolve(typeof(T));
		}

		public static T Resolve<T>(this IContainerProvider provider, string name)
		{
			return (T)provider.Resolve(typeof(T), name);
		}
	}

	public static class ContainerRegistryExtensions
	{
		public static IContainerRegistry RegisterInstance<TInterface>(this IContainerRegistry registry, TInterface instance)
		{
			return registry.RegisterInstance(typeof(TInterface), instance);
		}

		public static IContainerRegistry RegisterInstance<TInterface>(this IContainerRegistry registry, TInterface instance, string name)
		{
			return registry.RegisterInstance(typeof(TInterface), instance, name);
		}

		public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry)
		{
			return registry.RegisterSingleton(typeof(T), typeof(T));
		}

		public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
		{
			return registry.RegisterSingleton(typeof(TFrom), typeof(TTo));
		}

		public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry, string name) where TTo : TFrom
		{
			return registry.RegisterSingleton(typeof(TFrom), typeof(TTo), name);
		}

		public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
		{
			return registry.Register(typeof(TFrom), typeof(TTo));
		}

		public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry, string name) where TTo : TFrom
		{
			return registry.Register(typeof(TFrom), typeof(TTo), name);
		}

		public static bool IsRegistered<T>(this IContainerRegistry registry)
		{
			return registry.IsRegistered(typeof(T));
		}
	}
}
