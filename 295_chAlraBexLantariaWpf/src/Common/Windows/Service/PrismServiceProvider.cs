using ch.AlraBex.Lantaria.Service;

namespace ch.AlraBex.Lantaria.Common.Windows.Service;

public sealed class PrismServiceProvider : ch.AlraBex.Lantaria.Service.IServiceProvider
{
    public static PrismServiceProvider Instance { get; } = new PrismServiceProvider();

    private readonly GenericServiceProvider _serviceProvider = GenericServiceProvider.Instance;

    private PrismServiceProvider()
    {
    }

    public bool IsInitialized => _serviceProvider.IsInitialized;

    public T GetService<T>() => _serviceProvider.GetService<T>();

    public void RegisterInstance<T>(T instance) => _serviceProvider.RegisterInstance(instance);

    public void RegisterInstance<T>(T instance, string name) => _serviceProvider.RegisterInstance(instance, name);

    public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => _serviceProvider.RegisterSingleton<TFrom, TTo>();

    public void RegisterSingleton<T>() => _serviceProvider.RegisterSingleton<T>();

    public void Register<TFrom, TTo>() where TTo : TFrom => _serviceProvider.Register<TFrom, TTo>();

    public void Register<TFrom, TTo>(string name) where TTo : TFrom => _serviceProvider.Register<TFrom, TTo>(name);
}
