/*
 * Contract for the backup operation: it lists the repositories that can be backed up, builds a
 * background job worker from backup options, and creates the per-repository backup object that
 * reports its progress.
 */
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Backup
{
   public interface IBackupOperations
   {
      string DataManagementOperationName { get; }

      IDataManagementBackupJobWorker CreateDataRepositoryBackupBackgroundWorker( BackupDataManagementJobOptions backupOptions, IDataRepository repository = null );

      IDataRepositoryBackup GetDataRepositoryBackup( IDataRepository repository, BackupDataManagementJobOptions backupOptions, CancellationToken cancellationToken );

      IEnumerable<IDataRepositoryIdentifier> GetBackupableDataRepositoryIdentifiers( );
   }
}
