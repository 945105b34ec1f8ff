/*
 * Creates a repository backup from a repository, backup options and a cancellation token.
 */
using System.Threading;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Backup
{
   public interface IDataRepositoryBackupFactory
   {
      IDataRepositoryBackup CreateDataRepositoryBackup( IDataRepository dataRepository, BackupDataManagementJobOptions purgeOptions, CancellationToken cancellationToken );
   }
}
