/*
 * Runs the updaters of a fixed set of data interfaces one after another and merges their events
 * into one progress stream. The constructor asks each data interface for its updater and gives it
 * a done flag, and DoWork then subscribes to each updater and awaits it in turn. Each updater's
 * progress is scaled into its equal share of the whole. Each completion sets that interface's
 * flag, and the overall completion is reported once every flag is set. The event handlers and
 * CancelWorkers read and write the two dictionaries under m_lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Properties;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class DataInterfacesUpdateBackgroundWorker :
        IBackgroundWorker
    {
        #region Fields

        /// <summary>
        /// Maps each data interface to the updater it returned; the event handlers search the
        /// values by reference to find which interface a sender belongs to.
        /// </summary>
        private readonly Dictionary<IDataInterface, IBackgroundWorker> m_dataInterfacesUpdaterWorkers;
        /// <summary>
        /// Done flag per data interface, set when its updater reports completion whatever the
        /// outcome; the count of true flags drives overall progress and the final completion event.
        /// </summary>
        private readonly Dictionary<IDataInterface, bool> m_dataInterfaceUpdatersStatus;
        private MonitoredThread m_workerThread;
        /// <summary>
        /// Guards both dictionaries across the updaters' event handlers and CancelWorkers.
        /// </summary>
        private readonly ReaderWriterLockSlim m_lock = new (LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Combined with OR over every completion, so the final completion reports a cancel even if
        /// the later updaters finished normally.
        /// </summary>
        private bool m_hasCanceledWorker;

        #endregion Fields


        #region Events

        public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;

        public event EventHandler<string> InformationGenerated;

        #endregion Events

        #region Properties

        /// <summary>
        /// Set when DoWork starts; cleared when the last updater completes, on cancellation between
        /// updaters, or when an exception escapes the loop.
        /// </summary>
        public bool IsBusy { get; private set; }

        /// <summary>
        /// Set by CancelAsync and reset at the start of DoWork, so a cancel requested before
        /// RunAsync is discarded.
        /// </summary>
        public bool CancellationPending { get; private set; }

        public bool IsProgressDeterminate { get; }

        #endregion Properties


        #region constructors

        /// <summary>
        /// Throws for a null or empty sequence; ToDictionary also throws ArgumentException if the
        /// same data interface appears twice, since each one is a key.
        /// </summary>
        public DataInterfacesUpdateBackgroundWorker(IEnumerable<IDataInterface> dataInterfacesToUpdate)
        {
            if (dataInterfacesToUpdate == null)
            {
                throw new ArgumentNullException(nameof(dataInterfacesToUpdate));
            }

            if (!dataInterfacesToUpdate.Any())
            {
                throw new ArgumentException(Properties.Resources.DataInterfacesToUpdateCannotBeEmpty);
            }

            // GetUpdater is called once per data interface here, and only these updaters are later
            // run, cancelled and listened to.
            m_dataInterfacesUpdaterWorkers = dataInterfacesToUpdate.ToDictionary(i => i, i => i.GetUpdater());
            m_dataInterfaceUpdatersStatus = dataInterfacesToUpdate.ToDictionary(i => i, i => false);

            IsProgressDeterminate = true;
            m_hasCanceledWorker = false;
        }

        #endregion

        #region IProgressCommand Members

        public async Task RunAsync()
        {
            await DoWork();
        }

        /// <summary>
        /// Flags cancellation for DoWork's loop before asking every updater to cancel through
        /// CancelWorkers.
        /// </summary>
        public async Task CancelAsync()
        {
            CancellationPending = true;
            await MonitoredTask.ExecuteTask(CancelWorkers, "Cancel DataInterfaceUpdateWorkers");
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Blocks on CancelAsync before detaching the handlers, so completions reported while
        /// updaters cancel are still counted.
        /// </summary>
        public void Dispose()
        {
            this.CancelAsync().Wait();
            this.m_dataInterfacesUpdaterWorkers.Values.ForEach(this.UnregisterWorkerEvents);

            this.m_workerThread?.Thread.Join();
            this.m_workerThread = null;
            this.m_dataInterfacesUpdaterWorkers.Clear();
            this.m_dataInterfaceUpdatersStatus.Clear();
        }

        #endregion

        #region Methods

        /// <summary>
        /// On normal completion nothing is raised here; the completion handler raises
        /// RunWorkerCompleted when the last flag is set. An exception stops the loop, leaving the
        /// remaining updaters unrun, and reports completion with cancelled false and the exception
        /// message.
        /// </summary>
        private async Task DoWork()
        {
            IsBusy = true;
            CancellationPending = false;

            try
            {
                // Iterates a snapshot of the updaters, and events are attached just before each
                // run, so only started updaters report here.
                foreach (var worker in m_dataInterfacesUpdaterWorkers.Values.ToList())
                {
                    // Cancellation is only seen between updaters; an updater that is already
                    // running is stopped through CancelWorkers instead.
                    if (CancellationPending)
                    {
                        IsBusy = false;
                        NotifyRunWorkerCompleted(true);
                        break;
                    }

                    RegisterWorkerEvents(worker);
                    await worker.RunAsync();
                }
            }
            catch (Exception e)
            {
                IsBusy = false;
                NotifyRunWorkerCompleted(false, e.Message);
            }
        }

        private void NotifyRunWorkerCompleted(bool cancelled = false, string errorMessage = null)
        {
            this.RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(errorMessage, cancelled));
        }

        private void NotifyProgressChanged(int progressPercentage, string subTaskName, string message, bool isVerboseMessageUpdate = false)
        {
            this.ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(progressPercentage, subTaskName, message, isVerboseMessageUpdate));
        }

        private void RegisterWorkerEvents(IBackgroundWorker worker)
        {
            worker.ProgressChanged += this.OnUpdateWorkerProgressChanged;
            worker.RunWorkerCompleted += this.OnUpdateWorkerRunWorkerCompleted;
        }

        private void UnregisterWorkerEvents(IBackgroundWorker worker)
        {
            worker.ProgressChanged -= this.OnUpdateWorkerProgressChanged;
            worker.RunWorkerCompleted -= this.OnUpdateWorkerRunWorkerCompleted;
        }

        private static string GetSubTaskName(IDataInterface dataInterface)
        {
            return dataInterface.DisplayName;
        }

        #endregion

        #region Event handling

        private void OnUpdateWorkerProgressChanged(object sender, VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            double progressPercentage;
            string subTaskName;

            this.m_lock.EnterReadLock();
            try
            {
                // Finds the owning data interface by comparing updater references with the sender.
                var dataInterface = this.m_dataInterfacesUpdaterWorkers.Where(p => p.Value == sender).Select(p => p.Key).FirstOrDefault();
                if (dataInterface == null)
                {
                    // In case the DataInterface was not from the collection we received at construction (Which is unlikely),
                    // we can not action on it => return
                    return;
                }

                var currentUpdatedInterfaceCount = this.m_dataInterfaceUpdatersStatus.Count(p => p.Value);
                var totalUpdatedInterfaceCount = this.m_dataInterfaceUpdatersStatus.Count;

                // Finished interfaces count as full shares, and the running one adds its share
                // scaled by its own percentage: with 4 interfaces, 1 done and the current one at
                // 50, this gives 25 + 25 * 0.5 = 37.5, passed on as 37.
                progressPercentage = currentUpdatedInterfaceCount * 100.0 / totalUpdatedInterfaceCount + 
                                100.0 / totalUpdatedInterfaceCount * (verboseProgressChangedEventArgs.ProgressPercentage / 100.0);
                subTaskName = GetSubTaskName(dataInterface);
            }
            finally
            {
                this.m_lock.ExitReadLock();
            }

            // Raised after the read lock is released.
            this.NotifyProgressChanged((int)progressPercentage, subTaskName, verboseProgressChangedEventArgs.VerboseMessage, isVerboseMessageUpdate: true);
        }

        private void OnUpdateWorkerRunWorkerCompleted(object sender, CompletionProgressChangedEventArgs runWorkerCompletedEventArgs)
        {
            int currentUpdatedInterfaceCount;
            int totalUpdatedInterfaceCount;
            string subTaskName;

            this.m_lock.EnterUpgradeableReadLock();
            try
            {
                var dataInterface = this.m_dataInterfacesUpdaterWorkers.Where(p => p.Value == sender).Select(p => p.Key).FirstOrDefault();
                if (dataInterface == null)
                {
                    // In case the DataInterface was not from the collection we received at construction (Which is unlikely),
                    // we can not action on it => return
                    return;
                }

                // Takes the write lock only to set the flag; the counts below are read under the
                // upgradeable lock, which still keeps other writers out.
                this.m_lock.EnterWriteLock();
                try
                {
                    this.m_dataInterfaceUpdatersStatus[dataInterface] = true;
                }
                finally
                {
                    this.m_lock.ExitWriteLock();
                }

                currentUpdatedInterfaceCount = this.m_dataInterfaceUpdatersStatus.Count(p => p.Value);
                totalUpdatedInterfaceCount = this.m_dataInterfaceUpdatersStatus.Count;
                subTaskName = GetSubTaskName(dataInterface);

                this.m_hasCanceledWorker |= runWorkerCompletedEventArgs.Cancelled;
            }
            finally
            {
                this.m_lock.ExitUpgradeableReadLock();
            }

            // Notify Progress
            var progressPercentage = (int)(currentUpdatedInterfaceCount * 100.0 / totalUpdatedInterfaceCount);
            // Progress here counts only finished interfaces, for example 3 of 4 gives 75; the
            // status text takes the error first, then the cancel flag, then success.
            string workerStatus;
            if (runWorkerCompletedEventArgs.ErrorMessage != null)
            {
                workerStatus = string.Format(Properties.Resources.UpdateError, runWorkerCompletedEventArgs.ErrorMessage);
            }
            else if (runWorkerCompletedEventArgs.Cancelled)
            {
                workerStatus = Properties.Resources.UpdateCanceled;
            }
            else
            {
                workerStatus = Properties.Resources.UpdateDone;
            }

            this.NotifyProgressChanged(progressPercentage, subTaskName, $"{subTaskName}: {workerStatus}");

            // Fires once the last flag is set; it carries the accumulated cancel flag but only the
            // error message of the updater that completed last.
            if (currentUpdatedInterfaceCount == totalUpdatedInterfaceCount)
            {
                IsBusy = false;
                // Notify the UI that we are finished
                NotifyRunWorkerCompleted(this.m_hasCanceledWorker, runWorkerCompletedEventArgs.ErrorMessage);
            }
        }

        /// <summary>
        /// Asks every updater to cancel at once and blocks until all their cancel tasks finish,
        /// holding the read lock so no writer changes the dictionaries meanwhile.
        /// </summary>
        private void CancelWorkers()
        {
            this.m_lock.EnterReadLock();
            try
            {
                Task.WaitAll(this.m_dataInterfacesUpdaterWorkers.Values.Select(w => w.CancelAsync()).ToArray());
            }
            finally
            {
                this.m_lock.ExitReadLock();
            }
        }

        #endregion
    }
}
