using System;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Backup
{
   public interface IDataManagementBackupJobWorker : IDataManagementJobWorker, IBackgroundWorker, IDisposable
   {
   }
}
