/*
 * Background worker for one copy job, exposing its source repository, a settable destination, the
 * time range being copied and a settable flag for alarms found in a file.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public interface IDataManagementCopyJobWorker : IDataManagementJobWorker, IBackgroundWorker, IDisposable
   {
      IDataRepository SourceRepository { get; }

      IDataRepository DestinationRepository { get; set; }

      bool AlarmDetectedInFile { get; set; }

      TimeRange CopyTimeRange { get; }

      IDataRepository CreateDestinationDataRepository( );
   }
}
