using System;

namespace ch.AlraBex.Lantaria.Threading;

/// <summary>
/// Background worker interface.
/// </summary>
/// <remarks>
/// Implemented by Command. A command is a task that can be cancelled and that
/// provides carefull control on errors within the workflow.
/// </remarks>
public interface IBackgroundWorker : IDisposable
{
    #region Events

    /// <summary>
    /// Event raised when progress is made.
    /// </summary>
    event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

    /// <summary>
    /// Event raised when command has completed.
    /// </summary>
    event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;

    /// <summary>
    /// Event raised when an information has been generated that can result in the display of such information to the user.
    /// </summary>
    event EventHandler<string> InformationGenerated;

    #endregion

    #region Public Properties

    /// <summary>
    /// Indicates if thread is busy.
    /// </summary>
    bool IsBusy
    { get; }

    /// <summary>
    /// Indicates cancel of command is in progress.
    /// </summary>
    bool CancellationPending
    { get; }

    /// <summary>
    /// Indicate if the progress is determinate i.e. whether or not progress notification calls will return values of the percentage of completion with accuracy.
    /// </summary>
    bool IsProgressDeterminate
    { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Execute command asynchronously.
    /// </summary>
    System.Threading.Tasks.Task RunAsync();

    /// <summary>
    /// Requests the command to stop.
    /// </summary>
    System.Threading.Tasks.Task CancelAsync();

    #endregion
}
