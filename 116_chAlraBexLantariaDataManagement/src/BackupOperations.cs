using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Helper;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataManagement
{
    /// <summary>
    /// Provides methods to instantiate and manage LANTARIA data management backup operations. 
    /// </summary>
    public sealed class BackupOperations : IBackupOperations
    {
        private readonly IEnumerable<IDataManagementPlugin> _plugins;
        private readonly ILantariaDataManagementService _datamanagementService;

        /// <summary>
        /// Gets the name of this data management operation.
        /// </summary>
        public string DataManagementOperationName => Properties.Resources.Backup_Name;

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupOperations"/> class.
        /// </summary>
        /// <param name="dataManagementService">The data management service.</param>
        /// <param name="plugins">Plugins managing various repository subtypes.</param>
        internal BackupOperations(ILantariaDataManagementService dataManagementService, IEnumerable<IDataManagementPlugin> plugins)
        {
            // The plugin sequence is stored as given. Each lookup enumerates it again.
            _plugins = plugins;
            _datamanagementService = dataManagementService;
        }

        /// <summary>
        /// Creates a new backup background worker for the specified <see cref="IDataRepository"/>.
        /// </summary>
        /// <param name="backupOptions">The backup options.</param>
        /// <param name="repository">The data repository.</param>
        /// <returns>
        /// A <see cref="IDataManagementBackupJobWorker" /> object used to run the backup operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="backupOptions"/> cannot be null.</exception>
        /// <exception cref="InvalidOperationException">Source data repository cannot be accessed locally.</exception>
        /// <exception cref="InvalidOperationException">Remote server connection is required but not available.</exception>
        public IDataManagementBackupJobWorker CreateDataRepositoryBackupBackgroundWorker(BackupDataManagementJobOptions backupOptions, IDataRepository repository = null)
        {
            if (backupOptions == null)
            {
                throw new ArgumentNullException(nameof(backupOptions));
            }
            // The checks below apply only when the worker will open the repository itself by
            // identifier. A repository passed in by the caller skips them.
            if (repository == null)
            {
                // The source must be readable locally with shared read access. Otherwise the copy
                // would have to run remotely, which this path does not support.
                if (ShouldCopyBeDoneRemotly(backupOptions))
                {
                    throw new InvalidOperationException(Properties.Resources.Error_RepositoryUnavailable);
                }
                if (backupOptions.IsServerRunningRequired)
                {
                    throw new InvalidOperationException(Properties.Resources.Error_RepositoryIdentifierAccessError);
                }
            }

            return new DataRepositoryDataManagementBackupWorker(_datamanagementService, backupOptions, repository);
        }

        /// <summary>
        /// Gets a <see cref="IDataRepositoryBackup" /> for the specified data repository.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="backupOptions">The backup options.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The backup data repository.</returns>
        public IDataRepositoryBackup GetDataRepositoryBackup(IDataRepository repository, BackupDataManagementJobOptions backupOptions, CancellationToken cancellationToken)
        {
            // Plugins are matched on the repository identifier's type. If none matches, or the
            // matching factory is null, the result is null. If two plugins match the same type,
            // SingleOrDefault throws InvalidOperationException.
            return _plugins.Where(p => p.DataRepositoryType.Equals(repository.Identifier.Type)).Select(p => p.Backup?.DataRepositoryBackupFactory).SingleOrDefault()?.CreateDataRepositoryBackup(repository, backupOptions, cancellationToken);
        }

        /// <summary>
        /// Gets an enumeration containing the identifier of all data repositories that might be backed up
        /// </summary>
        /// <returns>The list of identifiers of backupable data repositories.</returns>
        public IEnumerable<IDataRepositoryIdentifier> GetBackupableDataRepositoryIdentifiers() {
            // Only plugins that have a backup factory contribute. Their identifiers are
            // concatenated without removing duplicates, and the query runs again each time the
            // result is enumerated.
            return _plugins.Where(p => p.Backup?.DataRepositoryBackupFactory != null).SelectMany(p => p.DataRepositoryIdentifierProvider.GetDataRepositoryIdentifiers());
        }

        #region Helpers

        /// <summary>
        /// Returns true if the specified backup options require a remote copy operation.
        /// </summary>
        /// <param name="backupOptions">The backup options.</param>
        /// <returns><c>true</c> if remote copy is required.</returns>
        private bool ShouldCopyBeDoneRemotly(BackupDataManagementJobOptions backupOptions)
        {
            // Returns true when read access with FileShare.Read is denied for the source
            // identifier.
            return !RepositoryAccessPolicyRegistry
                .Instance.CanAccessRepository(
                    backupOptions.SourceOptions.SourceDataRepositoryIdentifier,
                    System.IO.FileAccess.Read, System.IO.FileShare.Read
                    );
        }
        #endregion
    }
}
