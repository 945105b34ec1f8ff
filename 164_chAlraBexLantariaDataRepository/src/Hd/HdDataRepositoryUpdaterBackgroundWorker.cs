/*
 * Runs a fixed, prerequisite-ordered chain of HD data repository updaters against one repository
 * in the background, and reports progress and results through events. The constructor picks the
 * updaters that each descriptor covers and orders them once. RunAsync then executes DoWork, which
 * raises the preparing event, applies the updaters in that order, raises the finalizing event and
 * reports completion. Progress from the prepare and finalize callbacks and from each running
 * updater is folded into one overall percentage. _currentUpdateSteps is shared under
 * _currentStepsLock between the work loop and the progress callbacks, and cancellation is checked
 * only between updaters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd.Properties;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using Resources = ch.AlraBex.Lantaria.DataRepository.Hd.Properties.Resources;
    public class HdDataRepositoryUpdaterBackgroundWorker : IDataRepositoryUpdateBackgroundWorker
    {
        /// <summary>
        /// Guards _currentUpdateSteps, which the work loop writes and the progress callbacks read.
        /// </summary>
        private readonly object _currentStepsLock = new Object();

        private readonly IEnumerable<IHdDataRepositoryUpdater> _availableUpdaters;
        private Task _executeTask;

        private readonly IHdDataRepository _dataRepository;
        /// <summary>
        /// The execution order is computed once in the constructor; updaters whose prerequisites
        /// cannot be met are left out of this list and are never run.
        /// </summary>
        private readonly List<IHdDataRepositoryUpdater> _sortedUpdatersAccordingToPrerequisites;
        /// <summary>
        /// Maps each scheduled updater to whether it has been applied; it stays null until DoWork
        /// first builds it.
        /// </summary>
        private Dictionary<IHdDataRepositoryUpdater, Boolean> _currentUpdateSteps;
        private String _currentSubTaskName;
        /// <summary>
        /// Together with _isFinalized, this counts the prepare and finalize phases as completed
        /// steps in the progress percentage.
        /// </summary>
        private Boolean _isPrepared;
        private Boolean _isFinalized;

        public event EventHandler<IDataRepositoryUpdaterBackgroundWorkerExecutionContext> PreparingDataRepositoryUpdate;

        public event EventHandler<IDataRepositoryUpdaterBackgroundWorkerExecutionContext> FinalizingDataRepositoryUpdate;

        public event EventHandler<DataRepositoryUpdatedEventArgs> DataRepositoryUpdated;

        public Boolean IsBusy { get; private set; }

        public Boolean CancellationPending { get; private set; }

        public Boolean IsProgressDeterminate { get; }

        public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;

        public event EventHandler<String> InformationGenerated;

        public HdDataRepositoryUpdaterBackgroundWorker(
            IHdDataRepository dataRepository,
            IEnumerable<IHdDataRepositoryUpdaterDescriptor> dataRepositoryUpdateDescriptors,
            IEnumerable<IHdDataRepositoryUpdater> availableUpdaters)
        {
            if (dataRepositoryUpdateDescriptors == null)
                throw new ArgumentNullException(nameof(dataRepositoryUpdateDescriptors));

            _dataRepository = dataRepository ?? throw new ArgumentNullException(nameof(_dataRepository));
            _availableUpdaters = availableUpdaters ?? throw new ArgumentNullException(nameof(availableUpdaters));

            // Distinct drops an updater selected by more than one descriptor, so it is applied
            // only once.
            var unsortedUpdaters = dataRepositoryUpdateDescriptors
                .SelectMany(GetUpdatersToApply)
                .Distinct()
                .ToList();
            // Sorting adds inferred prerequisites to the updaters' own Prerequisites collections,
            // so the updaters are changed here at construction time.
            _sortedUpdatersAccordingToPrerequisites = SortUpdatersAccordingPrerequisites(unsortedUpdaters);

            IsProgressDeterminate = true;
        }

        public async Task RunAsync()
        {
            _executeTask = MonitoredTask.ExecuteTask(DoWork, nameof(DoWork));
            await _executeTask;
        }

        public async Task CancelAsync()
        {
            // Only sets the flag; DoWork reads it before each updater, so the updater already
            // running finishes first.
            CancellationPending = true;
            await Task.Delay(0);
        }

        public void Dispose()
        {
            // Requests cancellation, then blocks until any running DoWork has completed, including
            // its finalizing step.
            CancelAsync().Wait();
            _executeTask?.Wait();
            _executeTask = null;
        }

        private void DoWork()
        {
            IsBusy = true;
            // Because the flag is reset here, a CancelAsync issued before RunAsync has no effect
            // on the run.
            CancellationPending = false;
            Exception executionException = null;

            var context = new Lantaria.DataRepository.Hd.Updater.HdDataRepositoryUpdaterBackgroundWorkerExecutionContext
                (NotifyPreparingProgress, NotifyFinalizingProgress);

            try
            {
                _currentSubTaskName = Resources.HdDataRepositoryUpdaterBackgroundWorker_PreparingUpdateSubTask;
                PreparingDataRepositoryUpdate?.Invoke(this, context);
                _isPrepared = true;

                // create dictionary with updaters and boolean indicating whether updater has been applied
                lock (_currentStepsLock)
                {
                    _currentUpdateSteps = _sortedUpdatersAccordingToPrerequisites.ToDictionary(u => u, u => false);
                }

                foreach (var updater in _sortedUpdatersAccordingToPrerequisites)
                {
                    // Cancelling skips the remaining updaters but still falls through to the
                    // finalizing phase below.
                    if (CancellationPending)
                        break;

                    // An updater's progress events are forwarded only while it runs; the finally
                    // block detaches the handler even if Update throws.
                    RegisterUpdaterEvents(updater);
                    try
                    {
                        _currentSubTaskName = GetSubTaskName(updater);
                        NotifyCurrentProgress(updater, 0.0);
                        
                        var result = updater.Update(_dataRepository);
                        var messageComplement = result 
                            ? GetUpdatedSuccessfullyVerboseMessage(updater) 
                            : GetUpdateFailedVerboseMessage(updater);

                        lock (_currentStepsLock)
                        {
                            // The updater is marked done whether Update succeeded or failed, so
                            // the percentage counts it either way.
                            _currentUpdateSteps[updater] = true;
                        }

                        NotifyCurrentProgress(updater, 1);
                        NotifyDataRepositoryUpdated(new DataRepositoryUpdatedEventArgs(_dataRepository,
                            updater.FromVersion, updater.ToVersion, result,
                            result ? null : messageComplement));
                        // A false result stops the chain and its message becomes the error of the
                        // completion event; finalizing still runs after the break.
                        if (!result)
                        {
                            executionException = new ApplicationException(messageComplement);
                            break;
                        }
                    }
                    finally
                    {
                        UnregisterUpdaterEvents(updater);
                    }
                }

                _currentSubTaskName = Resources.HdDataRepositoryUpdaterBackgroundWorker_FinalizingUpdateSubTask;
                FinalizingDataRepositoryUpdate?.Invoke(this, context);
                _isFinalized = true;
            }
            catch(Exception ex)
            {
                // An exception from an updater or from the preparing or finalizing handlers ends
                // the run; if the throw came before the finalizing phase, that phase is skipped.
                executionException = ex;
            }
            finally
            {
                IsBusy = false;
                // Completion is reported with the exception message on error, otherwise with the
                // cancelled flag; IsBusy is already false when this is raised.
                MonitoredTask.ExecuteTask(() =>
                {
                    if (executionException == null)
                    {
                        NotifyRunWorkerCompleted(CancellationPending);
                    }
                    else
                    {
                        NotifyRunWorkerCompleted(false, executionException.Message);
                    }
                }, "RunWorkCompletedNotification");
            }
        }

        #region Private Methods

        private String GetSubTaskName(IHdDataRepositoryUpdater updater)
            => String.Format(
                Resources.HdDataRepositoryUpdaterBackgroundWorker_SubTaskName,
                _dataRepository.Identifier.DataRepositoryName,
                updater.ContentIdentifier.Name,
                updater.FromVersion,
                updater.ToVersion);

        /// <summary>
        /// Maps the progress of the current piece (0 to 1) onto the whole run, where each updater,
        /// preparing and finalizing is one equal piece. For example, with 3 updaters, preparation
        /// done, one updater applied and the current one at 0.5: done = 2, total = 5, so (0.4 + 0.5
        /// * 0.2) * 100 = 50. The result is capped at 100, and it is 0 while _currentUpdateSteps is
        /// still null.
        /// </summary>
        private Double GetCurrentProgressPercentage(Double currentUpdaterPercentage)
        {
            lock (_currentStepsLock)
            {
                if (_currentUpdateSteps != null)
                {
                    // the denominator calculation includes the two steps (prepare and finalize) which we currently track manually (rather than in the dictionary with updaters...)
                    int denominator = (_isPrepared ? 1 : 0) +
                                      (_isFinalized ? 1 : 0);
                    var done = _currentUpdateSteps.Count(u => u.Value) + denominator;
                    var total = _currentUpdateSteps.Count + 2; // +2 for preparing and finalizing
                    var doneAsDouble = ((Double) done)/total;
                    var singlePiece = 1.0/total;
                    var inCurrentPiece = currentUpdaterPercentage*singlePiece;
                    return Math.Min((doneAsDouble + inCurrentPiece)*100, 100);
                }
                return 0.0;
            }
        }

        private String GetUpdatingVerboseMessage(IHdDataRepositoryUpdater updater)
            => String.Format(Resources.HdDataRepositoryUpdaterBackgroundWorker_UpdatingVerboseMessage, _dataRepository.Identifier.DataRepositoryName,
                updater.ContentIdentifier.Name,
                updater.FromVersion,
                updater.ToVersion);

        private String GetUpdatedSuccessfullyVerboseMessage(IHdDataRepositoryUpdater updater)
            => String.Format(Resources.HdDataRepositoryUpdaterBackgroundWorker_UpdatedSuccessfullyVerboseMessage,
                _dataRepository.Identifier.DataRepositoryName,
                updater.ContentIdentifier.Name,
                updater.FromVersion,
                updater.ToVersion);

        private String GetUpdateFailedVerboseMessage(IHdDataRepositoryUpdater updater)
            => String.Format(Resources.HdDataRepositoryUpdaterBackgroundWorker_UpdateFailedVerboseMessage,  _dataRepository.Identifier.DataRepositoryName,
                updater.ContentIdentifier.Name,
                updater.FromVersion,
                updater.ToVersion);

        private void NotifyProgressChanged(VerboseProgressChangedEventArgs args)
            => ProgressChanged?.Invoke(this, args);

        private void NotifyDataRepositoryUpdated(DataRepositoryUpdatedEventArgs args)
            => DataRepositoryUpdated?.Invoke(this, args);

        private void NotifyRunWorkerCompleted(Boolean cancelled = false, String errorMessage = null)
            => RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(errorMessage, cancelled));

        /// <summary>
        /// Picks the available updaters that carry the descriptor's identifier and whose
        /// FromVersion and ToVersion both lie inside the descriptor's version range.
        /// </summary>
        private IEnumerable<IHdDataRepositoryUpdater> GetUpdatersToApply(IHdDataRepositoryUpdaterDescriptor descriptor)
            => _availableUpdaters
                .Where(u => u.FromVersion >= descriptor.FromVersion
                            && u.ToVersion <= descriptor.ToVersion
                            && u.ContentIdentifier.Identifier.Equals(descriptor.UpdaterIdentifier));

        /// <summary>
        /// Builds the execution order in repeated passes: an updater joins the path once each of
        /// its prerequisites is met by an updater already in the path, or by no remaining updater
        /// at all. Passes stop when one adds nothing, and any updaters still left are dropped from
        /// the result. For example, with 1.0→1.1 and 1.1→1.2 of one content, the second gets the
        /// inferred prerequisite 1.1, so 1.0→1.1 always enters the path before it.
        /// </summary>
        private static List<IHdDataRepositoryUpdater> SortUpdatersAccordingPrerequisites(IEnumerable<IHdDataRepositoryUpdater> unsortedUpdaters)
        {
            var continuousPath = new List<IHdDataRepositoryUpdater>();

            var remainingUpdaters = new List<IHdDataRepositoryUpdater>(unsortedUpdaters);
            while (remainingUpdaters.Count > 0)
            {
                var count = remainingUpdaters.Count;

                // Iterating backwards lets an entry be removed without shifting the indexes still
                // to be visited in this pass.
                for (var i = remainingUpdaters.Count - 1; i >= 0; i--)
                {
                    var updater = remainingUpdaters[i];
                    if (updater == null)
                        continue;

                    // determine first value for 'from version' in order to define if previous version exists
                    // if previous version exists (where fromVersion is less than the currently considered 'from version') add dedicated prerequisite
                    var firstPossibleFromVersion = unsortedUpdaters.Where(u => u.ContentIdentifier.Equals(updater.ContentIdentifier))
                        .Min(u => u.FromVersion);

                    // Every updater of a content, except those starting at its lowest FromVersion,
                    // must wait for an updater of the same content that ends at its FromVersion;
                    // the Contains check stops later passes from adding this prerequisite twice.
                    var inferredPrerequisite = new HdDataRepositoryUpdaterPrerequisite(updater.ContentIdentifier.Identifier, updater.FromVersion);
                    if (!updater.Prerequisites.Contains(inferredPrerequisite) && updater.FromVersion > firstPossibleFromVersion)
                        updater.Prerequisites.Add(inferredPrerequisite);

                    var isInPath = true;
                    foreach (var prerequisite in updater.Prerequisites)
                    {
                        // ensure that prerequisites within the scope of updaters up to (including) the current version (u.ToVersion >= prerequisite.UpdaterVersion) 
                        // are checked. Otherwise, if a matching prerequisite has not yet been applied (and is contained within continuousPath),
                        // the current upgrader will never get applied
                        if (!continuousPath.Where(u => u.ContentIdentifier.Identifier.Equals(prerequisite.UpdaterIdentifier) &&
                                                      u.ToVersion >= prerequisite.UpdaterVersion)
                            .Any())
                        {
                            isInPath &= !remainingUpdaters.Any(u => u.ContentIdentifier.Identifier.Equals(prerequisite.UpdaterIdentifier) &&
                                                                    u.ToVersion.Equals(prerequisite.UpdaterVersion));
                        }

                        if (!isInPath)
                            break;
                    }

                    if (isInPath)
                    {
                        continuousPath.Add(remainingUpdaters[i]);
                        remainingUpdaters.Remove(remainingUpdaters[i]);
                    }
                }

                // A pass that placed nothing cannot make further progress, so the loop stops
                // instead of spinning.
                if (remainingUpdaters.Count == count)
                    break;
            }

            return continuousPath;
        }

        private void RegisterUpdaterEvents(IHdDataRepositoryUpdater updater) =>
            updater.UpdateProgressChanged += OnUpdaterUpdateProgressChanged;

        private void UnregisterUpdaterEvents(IHdDataRepositoryUpdater updater) =>
            updater.UpdateProgressChanged -= OnUpdaterUpdateProgressChanged;

        /// <summary>
        /// Raises one ProgressChanged event with the overall percentage, truncated to an integer,
        /// and the sub-task name that DoWork set.
        /// </summary>
        private void NotifyCurrentProgress(IHdDataRepositoryUpdater currentUpdater, Double currentUpdaterUpdateCompletion)
            => NotifyProgressChanged(new VerboseProgressChangedEventArgs(
                (Int32)GetCurrentProgressPercentage(
                    currentUpdaterUpdateCompletion),
                    _currentSubTaskName,
                    GetUpdatingVerboseMessage(currentUpdater),
                    false));

        /// <summary>
        /// Reports the preparing handler's step ratio as progress within the preparing piece; a
        /// totalSteps of 0 gives 0 instead of dividing by zero.
        /// </summary>
        private void NotifyPreparingProgress(Int32 currentStep, Int32 totalSteps, String message)
            => NotifyProgressChanged(new VerboseProgressChangedEventArgs(
                (Int32)GetCurrentProgressPercentage(
                    totalSteps == 0 ? 0.0 : (Double)currentStep / totalSteps),
                    _currentSubTaskName,
                    string.Format(Resources.HdDataRepositoryUpdaterBackgroundWorker_PreparingUpdateMessage, message),
                    false));

        private void NotifyFinalizingProgress(Int32 currentStep, Int32 totalSteps, String message)
            => NotifyProgressChanged(new VerboseProgressChangedEventArgs(
                (Int32)GetCurrentProgressPercentage(
                    totalSteps == 0 ? 0.0 : (Double)currentStep / totalSteps),
                    _currentSubTaskName,
                    string.Format(Resources.HdDataRepositoryUpdaterBackgroundWorker_FinalizingUpdateMessage, message),
                    false));

        /// <summary>
        /// Converts an updater's step counts into a 0 to 1 fraction for NotifyCurrentProgress.
        /// </summary>
        private void OnUpdaterUpdateProgressChanged(IHdDataRepositoryUpdater updater, UpdateProgressChangedEventArgs args)
            => NotifyCurrentProgress(updater, args.TotalSteps == 0 ? 0.0 : (Double) args.CurrentStep / args.TotalSteps);

        #endregion
    }
}
