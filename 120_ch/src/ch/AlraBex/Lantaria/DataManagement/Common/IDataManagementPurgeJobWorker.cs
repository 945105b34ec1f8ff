/*
 * Background worker for one purge job, exposing the time range it purges.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
   public interface IDataManagementPurgeJobWorker : IDataManagementJobWorker, IBackgroundWorker, IDisposable
   {
      TimeRange PurgeTimeRange { get; }
   }
}
