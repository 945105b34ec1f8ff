using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Provides the central instance which provides <see cref="IDataRepository" /> instances for <see cref="IDataRepositoryIdentifier" />.
  /// </summary>
  public static class DataRepositoryProvider
  {
    /// <summary>
    /// Holds at most one factory per repository type, because registration skips duplicates. Access
    /// is not synchronized.
    /// </summary>
    private static readonly List<IDataRepositoryFactory> m_dataRepositoryFactories = new List<IDataRepositoryFactory>();

    /// <summary>
    /// Gets the data repository fetched for the specified identifier.
    /// </summary>
    /// <param name="identifier">
    /// The identifier containing the specific startfile and the data repository type. All data repositories are supposed to
    /// be convertible into a <see cref="IDataRepository"/> instance.
    /// </param>
    /// <param name="options">The options for accessing the data repository.</param>
    /// <param name="dataRepository">The data repository for specified the <paramref name="identifier"/>.</param>
    /// <exception cref="ArgumentNullException"><paramref name="identifier"/> is <see langword="null" />.</exception>
    /// <exception cref="NotSupportedException">No <see cref="IDataRepositoryFactory"/> was registered for the data repository type.</exception>
    public static void GetDataRepository(IDataRepositoryIdentifier identifier, out IDataRepository dataRepository, DataRepositoryOptions options = null)
    {
      // Checked first, because the lookup below reads identifier.Type.
      if (identifier == null)
      {
        throw new ArgumentNullException("identifier");
      }

      // Matching uses DataRepositoryType equality, which compares only the Guid.
      var dataRepositoryFactory = m_dataRepositoryFactories.SingleOrDefault(f => f.DataRepositoryType.Equals(identifier.Type));
      if (dataRepositoryFactory == null)
      {
        // This is thrown when the type was never registered, for example when assembly
        // initialization has not yet run.
        throw new NotSupportedException($"No data repository factory implementation was registered for the type {identifier.Type}.");
      }

      // The factory owns creation of the repository; callers here dispose the result themselves.
      dataRepositoryFactory.GetDataRepository(identifier, options, out dataRepository);
    }

    /// <summary>
    /// Creates a new <see cref="IDataRepository"/> based on the specified identifier.
    /// </summary>
    /// <param name="identifier">
    /// The identifier containing the specific startfile and the data repository type. All data repositories are supposed to
    /// be convertible into a <see cref="IDataRepository"/> instance.
    /// </param>
    /// <param name="options">The options for accessing the data repository.</param>
    /// <returns>
    /// The data repository for specified the <paramref name="identifier"/>.
    /// </returns>
    /// <exception cref="ArgumentNullException"><paramref name="identifier"/> is <see langword="null" />.</exception>
    /// <exception cref="NotSupportedException">No <see cref="IDataRepositoryFactory"/> was registered for the data repository type.</exception>
    public static IDataRepository CreateDataRepository(IDataRepositoryIdentifier identifier, DataRepositoryOptions options = null)
    {
      if (identifier == null)
      {
        throw new ArgumentNullException("identifier");
      }

      var dataRepositoryFactory = m_dataRepositoryFactories.SingleOrDefault(f => f.DataRepositoryType.Equals(identifier.Type));
      if (dataRepositoryFactory == null)
      {
        throw new NotSupportedException($"No data repository factory implementation was registered for the type {identifier.Type}.");
      }

      // Unlike GetDataRepository, this asks the factory to create a new repository.
      return dataRepositoryFactory.CreateDataRepository(identifier, options);
    }

    /// <summary>
    /// Registers the data repository factory.
    /// </summary>
    /// <param name="dataRepositoryFactory">The data repository factory.</param>
    /// <exception cref="ArgumentNullException"><paramref name="dataRepositoryFactory"/> is <see langword="null" />.</exception>
    public static void RegisterDataRepositoryFactory(IDataRepositoryFactory dataRepositoryFactory)
    {
      if (dataRepositoryFactory == null)
      {
        throw new ArgumentNullException("dataRepositoryFactory");
      }

      // When a factory for the same type is already registered, the first one wins and later ones
      // are silently ignored.
      if (!m_dataRepositoryFactories.Any(d => d.DataRepositoryType.Equals(dataRepositoryFactory.DataRepositoryType)))
      {
        m_dataRepositoryFactories.Add(dataRepositoryFactory);
      }
    }

  }
}
