namespace ch.AlraBex.Lantaria.Service;

/// <summary>
/// Interfaces for object oriented service pool provider.
/// </summary>
/// <remarks>
/// This interface provides easy service location. Services should
/// be implemented using the singleton pattern.
/// </remarks>
public interface IServiceProvider
{
    /// <summary>
    /// Returns true when the service provider is initialized.
    /// </summary>
    bool IsInitialized
    {
        // Read-only here; only the implementation can change the initialized state. This interface
        // shares its name with System.IServiceProvider but is a separate type with a generic
        // GetService, so a file importing both namespaces must qualify the name to avoid an
        // ambiguous reference.
        get;
    }

    /// <summary>
    /// Gets a service from the pool based on the type given..
    /// </summary>
    T GetService<T>();

    /// <summary>
    /// Registers a service provider for the interface of type T.
    /// </summary>
    void RegisterInstance<T>(T instance);

    /// <summary>
    /// Registers a service provider for the interface of type T.
    /// Use this function if you have multiple services for the same interface.
    /// </summary>
    /// <remarks>
    /// The service is stored under the fully qualfied name of the interface. To be able to store more than one
    /// service provider per interface a name has to be provided to distinguish the services.
    /// </remarks>
    /// <param name="instance">Service provider object.</param>
    /// <param name="name">Name for this service.</param>
    void RegisterInstance<T>(T instance, string name);

    /// <summary>
    /// Registers a service provider for the interface TFrom given a concrete service type
    /// TTo.
    /// </summary>
    void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;

    /// <summary>
    /// Registers a service provider for the interface T given. A type will be created
    /// in order to host the instance.
    /// </summary>
    void RegisterSingleton<T>();

    /// <summary>
    /// Registers a service
    /// </summary>
    void Register<TFrom, TTo>() where TTo : TFrom;

    /// <summary>
    /// Registers a service with a given name.
    /// </summary>
    /// <remarks>
    /// Services are stored by type in a mono-dimentional dictionary.
    /// </remarks>
    void Register<TFrom, TTo>(string name) where TTo : TFrom;
}
