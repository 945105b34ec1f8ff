/*
 * Turns the active offline storage, purge and backup configuration entries into job schedulers
 * and, when there is at least one, drives them all from a single background thread. That thread
 * first waits for the data management component to be running. It then loops: it starts every task
 * that is due, finds the earliest next execution time, and sleeps on a shared lock until then.
 * Dispose clears the run flag under the same lock and pulses it, which wakes the sleeping worker
 * so it can exit, then joins the thread.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

#endregion

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal class DataManagementSchedulerService : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataManagementSchedulerService");
        private readonly List<IDataManagementJobScheduler> _schedulerTasks;
        private bool _run;
        private MonitoredThread _scheduler;
        private readonly object _sync;
        private readonly ICoreComponentsWatcher _coreComponentsWatcher;

        public DataManagementSchedulerService(DataManagementManager dataManagementManager, IStorageManager storageManager, IEditableServerConfiguration editableServerConfiguration,
                           ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement configuration, ICoreComponentsWatcher coreComponentsWatcher, IServerConfigurationManager serverConfigurationManager)
        {
            _schedulerTasks = new List<IDataManagementJobScheduler>();

            _sync = new object();

            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            _coreComponentsWatcher = coreComponentsWatcher ?? throw new ArgumentNullException("coreComponentsWatcher");

            // Entries whose IsActive is false are skipped. All three kinds of scheduler share one
            // list, so a single loop serves them all.
            _schedulerTasks.AddRange(configuration.OfflineDataStorageCollection.Where(s => s.IsActive != false)
                                                  .Select(s => new OfflineDataStorageSchedulerTask(dataManagementManager, storageManager, s, serverConfigurationManager)));

            _schedulerTasks.AddRange(configuration.DataPurgeCollection
                                                  .Where(s => s.IsActive != false)
                                                  .Select(s => new DataPurgeSchedulerTask(dataManagementManager, storageManager, s, editableServerConfiguration.PurgeFrequency)));

            _schedulerTasks.AddRange(configuration.DatabaseBackupCollection
                                                  .Where(s => s.IsActive != false)
                                                  .Select(s => new DataBaseBackupSchedulerTask(dataManagementManager, storageManager, s)));


            // When no entry is active, no thread is created and _scheduler stays null. Dispose
            // then only sets the flag, and its Join is skipped.
            if (_schedulerTasks.Any())
            {
                _run = true;

                _scheduler = new MonitoredThread(Worker, "DataManagementSchedulerServiceThread", false);
                _scheduler.Thread.Start();
            }
        }

        public void Dispose()
        {
            lock (_sync)
            {
                _run = false;

                // The pulse ends a Monitor.Wait early, so the worker sees _run as false now
                // instead of sleeping until the next job time.
                Monitor.Pulse(_sync);
            }

            // The join is done outside the lock because the woken worker must reacquire _sync
            // before it can leave Wait and exit.
            _scheduler?.Thread.Join();

            _scheduler = null;
        }

        private void Worker()
        {
            // A failed or cancelled wait only logs a warning, and scheduling starts anyway.
            if (!_coreComponentsWatcher.WaitForComponentsRunning(new[] {ComponentIdentifierProvider.DataManagementManager}))
            {
                _logger.Warning("Unable to wait for startup completed, waiting for components has been cancelled...");
            }

            while (_run)
            {
                var nextSchedulerTaskRunTime = DateTime.MaxValue;
                var now = LantariaEnvironment.Instance.Now;

                foreach (var schedulerTask in _schedulerTasks)
                {
                    // Every task is compared against one captured now. RunNextJobAsync advances
                    // the task's time by one period, so the minimum below already sees the next
                    // slot. A task that is several periods behind runs one job per pass, gets a
                    // non-positive wait, and loops again at once until it catches up.
                    if (schedulerTask.NextJobExecutionTime <= now)
                    {
                        schedulerTask.RunNextJobAsync();
                    }

                    if (schedulerTask.NextJobExecutionTime < nextSchedulerTaskRunTime)
                    {
                        nextSchedulerTaskRunTime = schedulerTask.NextJobExecutionTime;
                    }
                }

                // For example, if the earliest next time is 10:05 and now is 10:00, the worker
                // waits five minutes.
                var waitTime = nextSchedulerTaskRunTime - now;

                lock (_sync)
                {
                    while (_run && waitTime > TimeSpan.Zero)
                    {
                        // Monitor.Wait accepts at most int.MaxValue milliseconds, about 24.8 days,
                        // so longer waits are split into chunks of that size.
                        var sleepTime = waitTime.TotalMilliseconds > int.MaxValue
                            ? TimeSpan.FromMilliseconds(int.MaxValue)
                            : waitTime;

                        Monitor.Wait(_sync, sleepTime);

                        waitTime -= sleepTime;
                    }
                }
            }
        }
    }
}
