/*
 * Runs several data repository update workers one after another and presents them to callers as a
 * single worker with one combined progress range. SetDataRepositoriesBackgroundWorkers must be
 * called first; RunAsync then starts the first worker, and each worker's completion handler
 * advances the shared index and starts the next. Child progress events are rescaled into that
 * worker's share of 0–100, and DataRepositoryUpdated events are passed through unchanged. The
 * worker array doubles as the lock object guarding the index and the cancellation flag, and
 * Dispose clears it once the whole run ends.
 */
using System;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;

namespace RalvaNex.Gui
{
    internal class DataRepositoriesUpdateBackgroundWorker : IDataRepositoryUpdateBackgroundWorker
    {
        /// <summary>
        /// Worker list, also used as the lock object; it is null after Dispose.
        /// </summary>
        private IDataRepositoryUpdateBackgroundWorker[] m_dataRepositoryUpdateBackgroundWorkers;
        /// <summary>
        /// Index of the worker currently running, and the count of workers already finished.
        /// </summary>
        private int m_currentWorkerId;
        /// <summary>
        /// Share of the overall 100% given to each worker, e.g. 4 workers give 25 each.
        /// </summary>
        private float m_percentageByUpgradeWorker;

        public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;
        public event EventHandler<string> InformationGenerated;

        public event EventHandler<IDataRepositoryUpdaterBackgroundWorkerExecutionContext> PreparingDataRepositoryUpdate;

        public event EventHandler<IDataRepositoryUpdaterBackgroundWorkerExecutionContext> FinalizingDataRepositoryUpdate;

        public event EventHandler<DataRepositoryUpdatedEventArgs> DataRepositoryUpdated;

        public bool IsBusy { get; private set; }

        public bool CancellationPending { get; private set; }
        public bool IsProgressDeterminate => true;

        /// <summary>
        /// Resets the run state for a new list of workers; it must be called before RunAsync or
        /// CancelAsync, because both dereference the array.
        /// </summary>
        public void SetDataRepositoriesBackgroundWorkers(IDataRepositoryUpdateBackgroundWorker[] dataRepositoryUpdateBackgroundWorkers)
        {
            if (dataRepositoryUpdateBackgroundWorkers == null)
            {
                throw new ArgumentNullException(nameof(dataRepositoryUpdateBackgroundWorkers));
            }
            m_dataRepositoryUpdateBackgroundWorkers = dataRepositoryUpdateBackgroundWorkers;
            m_currentWorkerId = 0;
            m_percentageByUpgradeWorker = 100.0f / m_dataRepositoryUpdateBackgroundWorkers.Length;
        }

        /// <summary>
        /// The returned task covers only the first worker's RunAsync; later workers are started
        /// from the completion handler, and their tasks are not awaited here.
        /// </summary>
        public async Task RunAsync()
        {
            IsBusy = true;
            await RunNextWorker();
        }

        public async Task CancelAsync()
        {
            IDataRepositoryUpdateBackgroundWorker worker;
            // Prevent a race condition between checking the value of the CancellationPending property and actually calling CancelAsync()
            lock (m_dataRepositoryUpdateBackgroundWorkers)
            {
                CancellationPending = true;
                worker = m_dataRepositoryUpdateBackgroundWorkers[m_currentWorkerId];
            }
            await worker.CancelAsync();
        }

        /// <summary>
        /// Only drops the worker list and clears the flags; the null check makes repeated calls do
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_dataRepositoryUpdateBackgroundWorkers != null)
            {
                m_dataRepositoryUpdateBackgroundWorkers = null;
                IsBusy = false;
                CancellationPending = false;
            }
        }

        /// <summary>
        /// Picks the worker at the current index unless all have run or cancellation was requested;
        /// if none is picked, completion is reported at once with no error and the pending cancel
        /// flag.
        /// </summary>
        private Task RunNextWorker()
        {
            IDataRepositoryUpdateBackgroundWorker worker = null;
            lock (m_dataRepositoryUpdateBackgroundWorkers)
            {
                if (m_currentWorkerId < m_dataRepositoryUpdateBackgroundWorkers.Length && !CancellationPending)
                {
                    worker = m_dataRepositoryUpdateBackgroundWorkers[m_currentWorkerId];
                    // Handlers are attached before the worker's RunAsync is called, so its
                    // earliest events are not lost.
                    worker.DataRepositoryUpdated += OnDataRepositoryUpdateBackgroundWorkerDataRepositoryUpdated;
                    worker.ProgressChanged += OnDataRepositoryUpdateBackgroundWorkerProgressChanged;
                    worker.RunWorkerCompleted += OnDataRepositoryUpdateBackgroundWorkerRunWorkerCompleted;
                }
            }
            if (worker == null)
            {
                RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, CancellationPending));
                Dispose();
            }
            // When no worker is left, an already completed task is returned so callers still have
            // something to await.
            return worker?.RunAsync() ?? Task.FromResult(0);
        }

        private void OnDataRepositoryUpdateBackgroundWorkerProgressChanged(object sender, VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            var handler = ProgressChanged;
            if (handler != null)
            {
                // Overall percentage is the finished workers' shares plus the child's percentage
                // scaled down by the worker count, e.g. 4 workers, index 2, child at 50: 2*25 +
                // 50/4 = 62.5, sent as 62.
                var currentProgressPercentage = m_currentWorkerId * m_percentageByUpgradeWorker + (float)verboseProgressChangedEventArgs.ProgressPercentage / m_dataRepositoryUpdateBackgroundWorkers.Length;
                handler(this, new VerboseProgressChangedEventArgs((int)currentProgressPercentage, verboseProgressChangedEventArgs.SubTask, verboseProgressChangedEventArgs.VerboseMessage, verboseProgressChangedEventArgs.IsVerboseMessageUpdate));
            }
        }

        private void OnDataRepositoryUpdateBackgroundWorkerDataRepositoryUpdated(object sender, DataRepositoryUpdatedEventArgs dataRepositoryUpdatedEventArgs)
        {
            DataRepositoryUpdated?.Invoke(this, dataRepositoryUpdatedEventArgs);
        }

        /// <summary>
        /// Detaches from the finished worker before moving on, so that worker's later events are no
        /// longer forwarded.
        /// </summary>
        private void OnDataRepositoryUpdateBackgroundWorkerRunWorkerCompleted(object sender, CompletionProgressChangedEventArgs runWorkerCompletedEventArgs)
        {
            var worker = m_dataRepositoryUpdateBackgroundWorkers[m_currentWorkerId];
            worker.DataRepositoryUpdated -= OnDataRepositoryUpdateBackgroundWorkerDataRepositoryUpdated;
            worker.ProgressChanged -= OnDataRepositoryUpdateBackgroundWorkerProgressChanged;
            worker.RunWorkerCompleted -= OnDataRepositoryUpdateBackgroundWorkerRunWorkerCompleted;
            m_currentWorkerId++;
            // The chain stops after the last worker, on the first error message, or on a
            // cancellation, and the outer completion carries that worker's error and cancel state.
            if (m_currentWorkerId == m_dataRepositoryUpdateBackgroundWorkers.Length
                || runWorkerCompletedEventArgs.ErrorMessage != null
                || runWorkerCompletedEventArgs.Cancelled)
            {
                RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(runWorkerCompletedEventArgs.ErrorMessage, runWorkerCompletedEventArgs.Cancelled));
                Dispose();
            }
            else
            {
                // Runs on the child's completion callback, which starts the next worker in the
                // sequence.
                RunNextWorker();
            }
        }
    }
}
