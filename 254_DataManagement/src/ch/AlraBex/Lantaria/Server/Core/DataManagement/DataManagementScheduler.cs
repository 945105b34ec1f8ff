/*
 * Runs every active offline copy, purge and backup entry from the configuration on one background
 * thread. The constructor creates a task object for each active entry and starts the thread only
 * if there is at least one. The worker starts due jobs, then sleeps until the earliest next due
 * time. Dispose clears the shared _run flag under _sync, pulses the sleeping worker awake, and
 * joins the thread. All waiting and waking goes through _sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    class DataManagementScheduler : IDisposable
    {
        #region fields

        /// <summary>
        /// Filled only in the constructor, before the worker starts, so the worker reads it without
        /// locking.
        /// </summary>
        private readonly List<DataManagementSchedulerTask> _schedulerTasks = new List<DataManagementSchedulerTask>();
        private bool _run;
        private MonitoredThread _scheduler;
        private readonly object _sync = new object();
        private static readonly Logger _logger = LoggerProvider.GetLogger(StrConstants.DataManagement);
        private readonly ICoreComponentsWatcher _coreComponentsWatcher;

        #endregion fields

        #region constructor

        public DataManagementScheduler(DataManagementManager dataManagementManager, IStorageManager storageManager, IEditableServerConfiguration editableServerConfiguration, ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement configuration, ICoreComponentsWatcher coreComponentsWatcher)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            this._coreComponentsWatcher = coreComponentsWatcher ?? throw new ArgumentNullException(nameof(coreComponentsWatcher));
            _schedulerTasks.AddRange(configuration.OfflineDataStorageCollection.Where(s => s.IsActive).Select(s => new OfflineDataStorageSchedulerTask(dataManagementManager, storageManager, s)));
            // Every purge task uses the server-wide PurgeFrequency rather than a period taken from
            // its own entry.
            _schedulerTasks.AddRange(configuration.DataPurgeCollection.Where(s => s.IsActive).Select(s => new DataPurgeSchedulerTask(dataManagementManager, storageManager, s, editableServerConfiguration.PurgeFrequency)));
            _schedulerTasks.AddRange(configuration.DatabaseBackupCollection.Where(s => s.IsActive).Select(s => new DataBaseBackupSchedulerTask(dataManagementManager, storageManager, s)));

            // With no active entries, no thread is created, and Dispose then only clears the flag
            // and skips the join.
            if (_schedulerTasks.Any())
            {
                _run = true;
                _scheduler = new MonitoredThread(Worker, StrConstants.DataManagementScheduler, false);
                _scheduler.Thread.Start();
            }
        }

        #endregion constructor

        #region methods

        public void Dispose()
        {
            lock(_sync)
            {
                _run = false;
                Monitor.Pulse(_sync);
            }
            // Join waits only for the loop to exit. Jobs already started run on and dispose
            // themselves.
            _scheduler?.Thread.Join();
            _scheduler = null;
        }

        #endregion methods

        #region details

        private void Worker()
        {
            // If the data management component does not report as running, a warning is logged and
            // scheduling continues anyway.
            if (!this._coreComponentsWatcher.WaitForComponentsRunning(new []{ComponentIdentifierProvider.DataManagementManager}))
            {
                _logger.Warning(StrConstants.DataManagementComponentNotRunning);
            }
            while(_run)
            {
                // MaxValue is only a starting point; because the thread starts only when the list
                // is non-empty, the first task always replaces it.
                DateTime next = DateTime.MaxValue;
                DateTime now = LantariaEnvironment.Instance.Now;

                foreach(DataManagementSchedulerTask schedulerTask in _schedulerTasks)
                {
                    // Each task starts at most one job per pass. A task that is several periods
                    // behind is still due after advancing, so next stays at or before now and the
                    // loop passes again at once, catching up one period per pass.
                    if(schedulerTask.NextJobExecutionTime <= now)
                    {
                        schedulerTask.RunNextJobAsync();
                    }

                    if(schedulerTask.NextJobExecutionTime < next)
                    {
                        next = schedulerTask.NextJobExecutionTime;
                    }
                }

                // If some task is already due again, the wait is skipped and the loop polls
                // immediately.
                if(next > now)
                {
                    lock(_sync)
                    {
                        // _run is checked again under the lock. If Dispose ran after the loop
                        // test, its pulse has already happened, and a wait here would sleep until
                        // the next due time instead of exiting.
                        if(_run)
                        {
                            // Wait returns early on Dispose's pulse; otherwise it wakes when the
                            // earliest task is due, or after the longest span Wait accepts and
                            // then polls again. With a task due in 90 seconds, it sleeps 90
                            // seconds.
                            TimeSpan maxWait = TimeSpan.FromMilliseconds(int.MaxValue);
                            Monitor.Wait(_sync, next - now < maxWait ? next - now : maxWait);
                        }
                    }
                }

            }
        }

        #endregion details
    }
}
