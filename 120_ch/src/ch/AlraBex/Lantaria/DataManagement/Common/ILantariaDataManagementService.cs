/*
 * Entry point to data management, grouping the copy, purge, backup and statistics operations
 * behind one service object.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
   public interface ILantariaDataManagementService
   {
      ICopyOperations CopyOperations { get; }

      IPurgeOperations PurgeOperations { get; }

      IBackupOperations BackupOperations { get; }

      IStatisticsOperations StatisticsOperations { get; }
   }
}
