// Stand-in for Prism: the container contracts (Prism.Ioc) and their generic helpers.
using System;

namespace Prism.Ioc
{
	public interface IContainerProvider
	{
		object Resolve(Type type);
	}

	public interface IContainerRegistry
	{
		IContainerRegistry RegisterInstance(Type type, object instance);

		IContainerRegistry RegisterSingleton(Type from, Type to);
	}

	public interface IContainerExtension : IContainerProvider, IContainerRegistry
	{
		void FinalizeExtension();
	}

	public static class IContainerProviderExtensions
	{
		public static T Resolve<T>(this IContainerProvider provider)
		{
			return (T)provider.Resolve(typeof(T));
		}
	}

	public static class IContainerRegistryExtensions
	{
		public static IContainerRegistry RegisterInstance<TInterface>(this IContainerRegistry containerRegistry, TInterface instance)
		{
			return containerRegistry.RegisterInstance(typeof(TInterface), instance);
		}

		public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry containerRegistry) where TTo : TFrom
		{
			return containerRegistry.RegisterSingleton(typeof(TFrom), typeof(TTo));
		}
	}
}
