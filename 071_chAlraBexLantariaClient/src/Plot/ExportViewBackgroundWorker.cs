/*
 * Runs a set of export workers and named export actions as one background job, and merges their
 * separate progress into a single percentage. ExportAllViewTask, started through RunAsync,
 * attaches handlers to each worker and starts it. It also launches every action through
 * MonitoredTask.ExecuteTask with the run's cancellation token, and each action's continuation
 * calls OnTaskFinished. Worker events and action continuations store their share under a
 * reader-writer lock, then call GetPercentage, which gives every worker and every action an equal
 * weight. Whichever handler finds every part done clears IsBusy and raises RunWorkerCompleted with
 * the cancellation flag and any error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>
///     Represents a background worker that runs full export workers and standard export actions
///     and reports their combined progress.
/// </summary>
public class
    ExportViewBackgroundWorker : IBackgroundWorker
{
    #region Constructors and Destructor

    /// <summary>
    ///     Initializes a new instance of the
    ///     <see cref="ExportViewBackgroundWorker" /> class.
    /// </summary>
    /// <param name="fullExportBackgroundWorkers">A list of export workers.</param>
    public ExportViewBackgroundWorker(IEnumerable<DataExport.IDataExportBackgroundWorker> fullExportBackgroundWorkers,
        IReadOnlyDictionary<string, Action> standardExportActions,
        List<string> exportWarningMessages)
    {
        // Both collections are required, but either may be empty as long as the other holds an
        // element. The warning list is stored as given, without a check.
        if (fullExportBackgroundWorkers == null)
        {
            throw new ArgumentNullException(nameof(fullExportBackgroundWorkers));
        }

        if (standardExportActions == null)
        {
            throw new ArgumentNullException(nameof(standardExportActions));
        }

        if (!fullExportBackgroundWorkers.Any() && !standardExportActions.Any())
        {
            throw new ArgumentException($"{nameof(fullExportBackgroundWorkers)} and {nameof(standardExportActions)} should contain at least one element.");
        }
        
        // Each worker starts at 0 percent. ToDictionary throws ArgumentException if the same
        // worker instance appears twice, so every worker must be distinct.
        _fullExportBackgroundWorkers = fullExportBackgroundWorkers.ToDictionary(w => w, w => 0);
        _standardExportActions = standardExportActions;
        _exportWarningMessages = exportWarningMessages;

        IsProgressDeterminate = true;
    }

    #endregion

    #region Interface Implementations

    #region IBackgroundWorker

    /// <summary>
    ///     Occurs when the progress of the asynchronous task changes.
    /// </summary>
    public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

    /// <summary>
    ///     Occurs when all the asynchronous tasks (full and standard exports) are completed.
    /// </summary>
    public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;

    /// <inheritdoc />
    public event EventHandler<string> InformationGenerated;

    /// <summary>
    ///     Gets a value indicating whether one or more of the export workers is still running.
    /// </summary>
    public bool IsBusy { get; private set; }

    /// <summary>
    ///     Gets a value indicating whether cancellation has been required.
    /// </summary>
    public bool CancellationPending { get; private set; }
    
    /// <summary>
    ///     Gets a value indicating whether the task’s progress can be determined
    ///     precisely. Always set to <b>true</b>
    /// </summary>
    public bool IsProgressDeterminate { get; }

    /// <summary>
    ///     Starts execution of an export task in the background.
    /// </summary>
    public async Task RunAsync()
    {
        // ExportAllViewTask only starts the workers and actions and does not wait for them, so the
        // end of the export is signalled by RunWorkerCompleted.
        await MonitoredTask.ExecuteTask(ExportAllViewTask, "Exporting view");
    }

    /// <summary>
    ///     Requests cancellation of a pending export task.
    /// </summary>
    public async Task CancelAsync()
    {
        CancellationPending = true;
        // The token source is null until the first run, hence the null check. Its token reaches
        // only the standard actions, so workers are cancelled separately below.
        _cancellationTokenSource?.Cancel();

        DataExport.IDataExportBackgroundWorker[] workers;
        // Keys are copied so the worker calls below run after the read lock is released. A handler
        // raised synchronously from a worker's CancelAsync takes the write lock, which a thread
        // still holding the read lock may not enter.
        _lock.EnterReadLock();
        try
        {
            workers = _fullExportBackgroundWorkers.Keys.ToArray();
        }
        finally
        {
            _lock.ExitReadLock();
        }

        // Worker cancellations are started without being awaited, and the cancelled completion is
        // raised at once rather than after the workers stop.
        workers.ForEach(w => w.CancelAsync());
        NotifyRunWorkerCanceled();

        // Task.Delay(0) returns an already completed task, so the method finishes synchronously.
        await Task.Delay(0);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Cancelling first asks the workers and actions to stop before the method blocks on the
        // action tasks.
        CancelAsync().Wait();
        _fullExportBackgroundWorkers.Keys.ForEach(w => UnregisterWorkerEvents(w));
        // A failing action is logged and swallowed, so every remaining task is still waited on and
        // the collections are still cleared.
        foreach (var standardActionTask in _standardActionTasks.Where(t => t != null))
        {
            try
            {
                standardActionTask.Wait();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Docking Export task execution failed: {Message}");
            }
        }

        // Once the map is cleared, later worker events are dropped by the handlers' ContainsKey
        // checks.
        _lock.EnterWriteLock();
        try
        {
            _standardActionTasks.Clear();
            _fullExportBackgroundWorkers.Clear();
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Called right after UnregisterWorkerEvents on each run, so a worker never has the handlers
    /// attached twice across repeated runs.
    /// </summary>
    private void RegisterWorkerEvents(IBackgroundWorker worker)
    {
        worker.ProgressChanged += OnUpdateWorkerProgressChanged;
        worker.RunWorkerCompleted += OnUpdateWorkerRunWorkerCompleted;
    }

    private void UnregisterWorkerEvents(IBackgroundWorker worker)
    {
        worker.ProgressChanged -= OnUpdateWorkerProgressChanged;
        worker.RunWorkerCompleted -= OnUpdateWorkerRunWorkerCompleted;
    }
    
    private void NotifyProgressChanged(int progressPercentage, string subTaskName,
        string verboseMessage, bool isVerboseMessageUpdate = false)
    {
        ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(progressPercentage, subTaskName, verboseMessage,
            isVerboseMessageUpdate));
    }
    
    private void NotifyRunWorkerCompleted(bool cancelled = false, string errorMessage = null)
    {
        RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(errorMessage, cancelled));
    }

    private void NotifyRunWorkerCanceled()
    {
        RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, true));
    }

    /// <summary>
    /// Example with two workers at 50 and 100, and one of two actions done: the total is 4, so 50/4
    /// + 100/4 + 1*100/4 = 62.5, truncated to 62. Finished stays false because only two of the four
    /// parts are complete. A worker counts as done only at exactly 100. An action counts once its
    /// task is completed, whether it succeeded, faulted or was cancelled.
    /// </summary>
    private int GetPercentage(out bool finished)
    {
        _lock.EnterReadLock();
        try
        {
            var totalElements = _fullExportBackgroundWorkers.Count + _standardExportActions.Count;
            var standardActionTasksCompleted = _standardActionTasks.Count(t => t.IsCompleted);
            var fullExportBackgroundWorkersProgress = _fullExportBackgroundWorkers.Values;
            if (fullExportBackgroundWorkersProgress.Count(v => v == 100) + standardActionTasksCompleted == totalElements)
            {
                finished = true;
                return 100;
            }

            finished = false;
            return (int)(fullExportBackgroundWorkersProgress.Select(v => v / (double)totalElements).Sum() + standardActionTasksCompleted * 100.0d / totalElements);
        }
        finally
        {
            _lock.ExitReadLock();
        }
    }

    /// <summary>
    /// Stores the worker's latest percentage and passes on the worker's sub-task and message with
    /// the combined percentage instead of the worker's own.
    /// </summary>
    private void OnUpdateWorkerProgressChanged(object sender,
        VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
    {
        if (sender is not DataExport.IDataExportBackgroundWorker exportBackgroundWorker)
        {
            return;
        }

        _lock.EnterWriteLock();
        try
        {
            // Senders no longer in the map, such as after Dispose cleared it, are dropped.
            // Returning inside try still releases the lock in finally.
            if (!_fullExportBackgroundWorkers.ContainsKey(exportBackgroundWorker))
            {
                return;
            }

            _fullExportBackgroundWorkers[exportBackgroundWorker] = verboseProgressChangedEventArgs.ProgressPercentage;
        }
        finally
        {
            _lock.ExitWriteLock();
        }

        // The combined value is computed after the write lock is released; GetPercentage takes the
        // read lock itself.
        var progressPercentage = GetPercentage(out _);
        NotifyProgressChanged(progressPercentage, verboseProgressChangedEventArgs.SubTask,
            verboseProgressChangedEventArgs.VerboseMessage);

    }

    private void OnUpdateWorkerRunWorkerCompleted(object sender,
        CompletionProgressChangedEventArgs runWorkerCompletedEventArgs)
    {
        if (sender is not DataExport.IDataExportBackgroundWorker exportBackgroundWorker)
        {
            return;
        }

        _lock.EnterWriteLock();
        try
        {
            if (!_fullExportBackgroundWorkers.ContainsKey(exportBackgroundWorker))
            {
                return;
            }
            // A worker counts as fully done on completion even when it failed or was cancelled, so
            // it does not keep the export from finishing.
            _fullExportBackgroundWorkers[exportBackgroundWorker] = 100;
        }
        finally
        {
            _lock.ExitWriteLock();
        }

        // The flag stays set for the rest of the run, so one cancelled worker marks the final
        // completion as cancelled.
        _hasCanceledWorker = _hasCanceledWorker || runWorkerCompletedEventArgs.Cancelled;
        var progressPercentage = GetPercentage(out var finished);
        // An error message takes precedence over cancellation when choosing the text shown for
        // this worker.
        var completionDetails = runWorkerCompletedEventArgs.ErrorMessage switch
        {
            not null => string.Format(Properties.Resources.ExportTask_Error,
                runWorkerCompletedEventArgs.ErrorMessage),
            _ when runWorkerCompletedEventArgs.Cancelled => Properties.Resources.ExportTask_Canceled,
            _ => Properties.Resources.ExportTask_Completed
        };

        NotifyProgressChanged(progressPercentage, exportBackgroundWorker.Name,
            $"{exportBackgroundWorker.Name}: " + completionDetails);

        if (!finished)
        {
            return;
        }
        
        IsBusy = false;
        // Only the error from the last worker to finish, or else any standard action error, is
        // passed on; errors from earlier workers appear only in their progress messages.
        NotifyRunWorkerCompleted(_hasCanceledWorker,
            runWorkerCompletedEventArgs.ErrorMessage ?? GetStandardActionErrorMessage());
    }

    /// <summary>
    /// Runs as the continuation of a standard action's task, so that task is already completed and
    /// GetPercentage counts it.
    /// </summary>
    private void OnTaskFinished(string taskName, AggregateException exception)
    {
        var progressPercentage = GetPercentage(out var finished);

        var exceptionMessage = (string)null;
        // Returning true marks every inner exception as handled, so none is rethrown. Their
        // messages are joined with spaces, so two failures "A" and "B" give "A B".
        exception?.Handle(ex =>
        {
            exceptionMessage = (exceptionMessage != null ? exceptionMessage + " " : "") + ex.Message;
            return true;
        });
        NotifyProgressChanged(progressPercentage, taskName,
            $"{taskName}: " + (exceptionMessage != null
                ? string.Format(Properties.Resources.ExportTask_Error, exceptionMessage)
                : Properties.Resources.ExportTask_Completed));

        if (!finished)
        {
            return;
        }
        
        IsBusy = false;
        // Unlike the worker path, the error passed on here comes only from the standard actions.
        NotifyRunWorkerCompleted(_hasCanceledWorker, GetStandardActionErrorMessage());
    }

    /// <summary>
    /// Collects the messages of every faulted action task in list order, separated by spaces, or
    /// returns null when none failed.
    /// </summary>
    private string GetStandardActionErrorMessage()
    {
        _lock.EnterReadLock();
        try
        {
            var messages = _standardActionTasks.Where(t => t != null && t.Exception != null)
                .SelectMany(t => t.Exception.InnerExceptions).Select(ex => ex.Message).ToList();
            return messages.Count > 0 ? string.Join(" ", messages) : null;
        }
        finally
        {
            _lock.ExitReadLock();
        }
    }

    private void ExportAllViewTask()
    {
        // IsBusy is cleared only in the completion paths or when the launch throws, so a second
        // run before then is refused.
        if (IsBusy)
        {
            throw new InvalidOperationException("Exporter is already running.");
        }

        IsBusy = true;
        CancellationPending = false;
        // A fresh token source is created per run, so an earlier cancellation does not affect this
        // run's actions.
        _cancellationTokenSource = new CancellationTokenSource();

        // The warnings are raised before the write lock is taken, as their handlers may wait for
        // the UI thread.
        foreach (var warningMessage in _exportWarningMessages)
        {
            NotifyProgressChanged(0, "Information generated", warningMessage);
        }

        _lock.EnterWriteLock();
        try
        {
            // Progress and task list left from a prior run start over.
            foreach (var previousWorker in _fullExportBackgroundWorkers.Keys.ToList())
            {
                _fullExportBackgroundWorkers[previousWorker] = 0;
            }
            _standardActionTasks.Clear();
            _hasCanceledWorker = false;
            // Handlers are attached before RunAsync so no event is missed. If a worker raises
            // events synchronously on this thread, the handlers re-enter the write lock, which the
            // recursion policy allows.
            foreach (var worker in _fullExportBackgroundWorkers.Keys)
            {
                UnregisterWorkerEvents(worker);
                RegisterWorkerEvents(worker);
                worker.RunAsync();
            }
            
            foreach (var pair in _standardExportActions)
            {
                // The action's dictionary key serves as both the task name and the name in its
                // progress messages.
                var task = MonitoredTask.ExecuteTask(pair.Value, _cancellationTokenSource.Token,
                    pair.Key);
                // Tasks are added under the write lock; GetPercentage enumerates this list
                // under the read lock once the launch is done.
                _standardActionTasks.Add(task);
                // pair is a fresh variable on each iteration, so each continuation reports its own
                // key.
                task.ContinueWith(t => OnTaskFinished(pair.Key, t.Exception));
            }
        }
        catch (Exception ex)
        {
            // A failure while launching ends the run with its message. This completion is raised
            // while the write lock is still held, since finally runs after the catch.
            IsBusy = false;
            NotifyRunWorkerCompleted(cancelled: false, errorMessage: ex.Message);
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    #endregion

    #region Others

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ExportViewBackgroundWorker));
    /// <summary>
    /// Maps each worker to its last reported percentage, set to 100 on completion, and is guarded
    /// by _lock.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<DataExport.IDataExportBackgroundWorker, int> _fullExportBackgroundWorkers;
    private readonly IReadOnlyDictionary<string, Action> _standardExportActions;
    /// <summary>
    /// Recursion lets a thread already holding the lock enter it again, as when a handler runs
    /// synchronously inside the launch and then reaches GetPercentage.
    /// </summary>
    private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Holds one task per standard action for the current run. It is rebuilt on each run and read
    /// by GetPercentage and GetStandardActionErrorMessage.
    /// </summary>
    private readonly List<Task> _standardActionTasks = new List<Task>();
    private readonly List<string> _exportWarningMessages;
    /// <summary>
    /// Set when any worker reports cancellation in the current run, and reset when a new run
    /// starts.
    /// </summary>
    private bool _hasCanceledWorker;

    #endregion
}
