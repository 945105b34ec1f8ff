namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;

/// <summary>
/// Provides support for the creation of default names for <see cref="IDataEntity"/>.
/// </summary>
public interface INamingFactory
{
    /// <summary>
    /// Gets the priority of the <see cref="INamingFactory"/>.
    /// </summary>
    int FactoryPriority { get; }

    /// <summary>
    /// Indicates if a default name can be created for a specific <see cref="IDataEntity"/>.
    /// </summary>
    /// <param name="dataEntity">The <see cref="IDataEntity"/>.</param>
    /// <returns>true, if the <see cref="IDataEntity"/> is applicable; false, otherwise.</returns>
    bool IsApplicable(IDataEntity dataEntity);

    /// <summary>
    /// Gets a default name for the <see cref="IDataEntity"/>.
    /// </summary>
    /// <param name="dataEntity">The <see cref="IDataEntity"/> for which to get a default name.</param>
    /// <returns>A default name for the specified <see cref="IDataEntity"/>.</returns>
    string CreateDefaultName(IDataEntity dataEntity);
}
