#region Using Directives

using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Database.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// Singleton that reports one repository identifier per configured database connector.
    /// </summary>
    internal class DatabaseDataRepositoryIdentifierProvider : IDataRepositoryIdentifierProvider
    {
        /// <summary>
        /// Static instance of <see cref="DatabaseDataRepositoryIdentifierProvider"/> that is exposed publicly.
        /// </summary>
        public static DatabaseDataRepositoryIdentifierProvider Instance
        {
            get { return m_instance; }
        }

        #region Private Fields

        /// <summary>
        /// Created once when the type is first used; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static readonly DatabaseDataRepositoryIdentifierProvider m_instance = new DatabaseDataRepositoryIdentifierProvider();

        #endregion

        #region ctor
        /// <summary>
        /// Explicit static constructor to tell C# compiler
        /// not to mark type as beforefieldinit.
        /// </summary>
        static DatabaseDataRepositoryIdentifierProvider()
        {
        }

        private DatabaseDataRepositoryIdentifierProvider()
        {
        }


        #endregion


        /// <summary>
        /// Gets the type of the available data repositories.
        /// </summary>
        /// <returns>
        /// Returns an <see cref="IEnumerable{DataRepositoryIdentifier}"/> over all the data repositories.
        /// </returns>
        public IEnumerable<IDataRepositoryIdentifier> GetDataRepositoryIdentifiers()
        {
            // Lazy iterator: the connector list is read each time the result is enumerated, not
            // when the method is called.
            foreach (var databaseConnector in DatabaseConnector.GetDatabaseConnectorList())
            {
                // The DSN flag, name and file come straight from the connector, so identifiers
                // match the current configuration.
                yield return new DatabaseDataRepositoryIdentifier(databaseConnector.IsDsn,
                                                                  databaseConnector.Name,
                                                                  databaseConnector.DatabaseFile);
            }
        }
    }
}
