/*
 * Works out which configured database repositories need an update and prepares one combined
 * background worker to run those updates. GetUpdateDescriptors opens a repository for each
 * database source option, keeps the ones whose update check says an update is needed and whose
 * database does not exist, and collects their updater descriptors and background updaters. The
 * updaters are passed to the shared worker exposed through BackgroundWorker. Every repository
 * opened this way is owned here and disposed on the next GetUpdateDescriptors call or on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Threading;

namespace RalvaNex.Gui
{
    internal class DataRepositoriesUpdateManager : IDisposable
    {
        /// <summary>
        /// Repositories opened by the last GetUpdateDescriptors call; they are kept until cleared,
        /// and the field is null when nothing is held.
        /// </summary>
        private List<IDataRepository> m_createdDataRepositories;

        private readonly DataRepositoriesUpdateBackgroundWorker m_backgroundWorker = new DataRepositoriesUpdateBackgroundWorker();

        public List<DataRepositorySourceOptions> DataRepositorySourceOptions { get; private set; }

        public IBackgroundWorker BackgroundWorker => m_backgroundWorker;

        public DataRepositoriesUpdateManager()
        {
            DataRepositorySourceOptions = new List<DataRepositorySourceOptions>();
        }

        /// <summary>
        /// The connector list is read lazily when enumeration starts, and it is read again on every
        /// new enumeration.
        /// </summary>
        public IEnumerable<DatabaseDataRepositoryIdentifier> GetUpdatableDatabaseDataRepositoryIdentifiers()
        {
            foreach (var databaseConnector in DatabaseConnector.GetDatabaseConnectorList())
            {
                yield return new DatabaseDataRepositoryIdentifier(
                    databaseConnector.IsDsn,
                    databaseConnector.Name,
                    databaseConnector.DatabaseFile
                    );
            }
        }

        public IEnumerable<DatabaseDataRepositoryUpdaterDescriptor> GetUpdateDescriptors()
        {
            var dataRepositoryUpdaterDescriptors = new List<DatabaseDataRepositoryUpdaterDescriptor>();
            // Repositories from an earlier call are disposed before new ones are opened.
            ClearDataRepositories();
            m_createdDataRepositories = new List<IDataRepository>();
            var dataRepositoryUpdateBackgroundWorkers = new List<IDataRepositoryUpdateBackgroundWorker>();
            // Source options whose identifier is not a database identifier are skipped.
            foreach (var dataRepositoryIdentifier in DataRepositorySourceOptions.Select(o => o.SourceDataRepositoryIdentifier).OfType<DatabaseDataRepositoryIdentifier>())
            {
                DataRepositoryProvider.GetDataRepository(
                    dataRepositoryIdentifier,
                    out IDataRepository dataRepository
                    );
                // Added before the update check, so repositories that need no update are disposed
                // later as well.
                m_createdDataRepositories.Add(dataRepository);
                // The right-hand test reads the out value that IsUpdateRequired has just set, and
                // it is only evaluated when an update is required.
                if (dataRepository.IsUpdateRequired(
                    out IEnumerable<IDataRepositoryUpdaterDescriptor> updaterDescriptors,
                    out bool doesDatabaseExist
                    )
                    && !doesDatabaseExist)
                {
                    // Only database updater descriptors are returned; descriptors of other kinds
                    // are dropped.
                    dataRepositoryUpdaterDescriptors.AddRange(updaterDescriptors.OfType<DatabaseDataRepositoryUpdaterDescriptor>());
                    dataRepositoryUpdateBackgroundWorkers.Add(dataRepository.GetBackgroundWorkerUpdater());
                }
            }

            // The worker is reset even when nothing needs an update, in which case it receives an
            // empty array.
            m_backgroundWorker.SetDataRepositoriesBackgroundWorkers(dataRepositoryUpdateBackgroundWorkers.ToArray());

            return dataRepositoryUpdaterDescriptors;
        }

        public void Dispose()
        {
            ClearDataRepositories();
        }

        private void ClearDataRepositories()
        {
            if (m_createdDataRepositories != null)
            {
                foreach (var createdDataRepository in m_createdDataRepositories)
                {
                    createdDataRepository.Dispose();
                }
                m_createdDataRepositories.Clear();
                m_createdDataRepositories = null;
            }
        }
    }
}
