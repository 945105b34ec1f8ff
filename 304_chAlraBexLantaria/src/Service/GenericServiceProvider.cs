using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Service;

public sealed class GenericServiceProvider : IServiceProvider
{
	private readonly object _sync = new object();

	private readonly Dictionary<string, Func<object>> _factories = new Dictionary<string, Func<object>>();

	private Prism.Ioc.IContainerExtension _container;

	public static GenericServiceProvider Instance { get; } = new GenericServiceProvider();

	public bool IsInitialized
	{
		get
		{
			lock (_sync)
			{
				return _factories.Count > 0;
			}
		}
	}

	private GenericServiceProvider()
	{
	}

	public T GetService<T>()
	{
		Func<object> factory;
		lock (_sync)
		{
			if (!_factories.TryGetValue(GetKey(typeof(T), null), out factory))
			{
				return _container != null && _container.IsRegistered(typeof(T)) ? (T)_container.Resolve(typeof(T)) : default(T);
			}
		}
		return (T)factory();
	}

	public void RegisterServiceContainer(Prism.Ioc.IContainerExtension container)
	{
		lock (_sync)
		{
			_container = container;
		}
	}

	public void RegisterInstance<T>(T instance)
	{
		RegisterInstance(instance, null);
	}

	public void RegisterInstance<T>(T instance, string name)
	{
		Add(typeof(T), name, () => instance);
		_container?.RegisterInstance(typeof(T), instance, name);
	}

	public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom
	{
		var instance = new Lazy<object>(() => Activator.CreateInstance(typeof(TTo)));
		Add(typeof(TFrom), null, () => instance.Value);
	}

	public void RegisterSingleton<T>()
	{
		RegisterSingleton<T, T>();
	}

	public void Register<TFrom, TTo>() where TTo : TFrom
	{
		Register<TFrom, TTo>(null);
	}

	public void Register<TFrom, TTo>(string name) where TTo : TFrom
	{
		Add(typeof(TFrom), name, () => Activator.CreateInstance(typeof(TTo)));
	}

	private void Add(Type type, string name, Func<object> factory)
	{
		lock (_sync)
		{
			_factories[GetKey(type, name)] = factory;
		}
	}

	private static string GetKey(Type type, string name)
	{
		return string.IsNullOrEmpty(name) ? type.FullName : type.FullName + "/" + name;
	}
}
