/*
 * A single repository backup run, started by Backup and reporting progress through an event.
 */
using System;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Backup
{
   public interface IDataRepositoryBackup
   {
      event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

      void Backup( );
   }
}
