/*
 * Runs a data copy by asking a server-side data management provider to perform it, and relays the
 * server's progress, information and completion events to this worker's own events. Run finds the
 * server interface for the source repository and connects, waiting up to one minute if the first
 * attempt times out. It then subscribes to the provider's events, starts the copy under a fresh
 * Guid and blocks on an auto-reset event until the completion handler or a disconnection handler
 * signals it. Cancel and Dispose trip a token source whose registered callback asks the server to
 * cancel the copy with that Guid. Members tied to local repositories throw NotSupportedException
 * because the copy happens remotely.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;
using static ch.AlraBex.Lantaria.DataManagement.Properties.Resources;

#pragma warning disable CA1416 // This call site is reachable on all platforms. 'ManualResetEvent' is unsupported on: 'ios', 'maccatalyst', 'tvos'

#endregion

namespace ch.AlraBex.Lantaria.DataManagement;

/// <summary>
///     Represents a class that can manage the lifetime of a data export, by delegating the copy process to the
///     remote server.
/// </summary>
public partial class RemoteDataManagementCopyJobWorker : IDataManagementCopyJobWorker
{
    #region Fields

    /// <summary>
    /// Upper bound TryToConnect waits for a Connected notification after the first Connect call
    /// times out.
    /// </summary>
    private static readonly TimeSpan _connectionWaitTime = TimeSpan.FromMinutes(1D);
    /// <summary>
    /// Run blocks on this after starting the remote copy. It is set by the completion handler or by
    /// a Disconnected or Recovering notification, and being auto-reset, one Set releases one wait.
    /// </summary>
    private readonly AutoResetEvent _copyFinishedAutoResetEvent = new(false);
    /// <summary>
    /// Set by a Connected notification. Nothing in this class resets it, so once set it stays set
    /// for the life of the instance.
    /// </summary>
    private readonly ManualResetEvent _remoteServerFound = new(false);

    private readonly Logger _logger = LoggerProvider.GetLogger(RemoteDataManagementCopyJobWorker_RemoteLogger);
    /// <summary>
    /// Created at the start of each Run and set to null when the copy wait ends. While it is null,
    /// Cancel, Dispose and CancellationPending do nothing.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;

    private readonly IEnumerable<string> _headerLines;

    private readonly CopyDataManagementJobOptions _copyOptions;

    /// <summary>
    /// Stays null until the server reports completion. This lets Run tell a server-reported outcome
    /// from a lost connection.
    /// </summary>
    private CompletionProgressChangedEventArgs _completionEventArgs;

    /// <summary>
    /// Needed by the cancellation callback to name the exact remote copy to cancel.
    /// </summary>
    private Guid _copyId;

    #endregion

    #region Events

    /// <inheritdoc />
    public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

    /// <inheritdoc />
    public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;

    /// <inheritdoc />
    public event EventHandler<string> InformationGenerated;

    #endregion

    #region Properties

    #region Implementation of IBackgroundWorker

    /// <inheritdoc />
    public bool IsBusy { get; private set; }

    /// <inheritdoc />
    public bool IsProgressDeterminate => true;

    /// <inheritdoc />
    public bool CancellationPending => _cancellationTokenSource?.IsCancellationRequested ?? false;

    #endregion

    #region Implementation of IDataManagementJobWorker

    /// <inheritdoc />
    public IDataRepository SourceRepository
    {
        // This worker holds no repositories because the server performs the copy, so these
        // accessors always throw.
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    /// <inheritdoc />
    public IDataRepository DestinationRepository
    {
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    /// <inheritdoc />
    public bool AlarmDetectedInFile
    {
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    #endregion

    /// <inheritdoc />
    public TimeRange CopyTimeRange { get; }

    #endregion

    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="RemoteDataManagementCopyJobWorker" /> class.
    /// </summary>
    /// <param name="dataCopyOptions">The data copy options.</param>
    /// <param name="headerLines">The data export header lines.</param>
    /// <exception cref="ArgumentNullException">
    ///     Thrown if <paramref name="dataCopyOptions" /> is <see langword="null" />.
    /// </exception>
    public RemoteDataManagementCopyJobWorker(CopyDataManagementJobOptions dataCopyOptions,
        IEnumerable<string> headerLines)
    {
        _copyOptions = dataCopyOptions ?? throw new ArgumentNullException(RemoteDataManagementCopyJobWorker_Ctor_dataCopyOptionsCannotBeNull);
        _headerLines = headerLines;
        // Computed once, with no repository and incremental execution number 0, from the execution
        // time and incremental settings of the copy definition.
        CopyTimeRange = _copyOptions.CopyDefinition.TimeRangeOptions.GetExportRange(dataRepository: null,
            _copyOptions.ExecutionTime, _copyOptions.CopyDefinition.IncrementalCopy, incrementalExecutionNumber: 0, incrementalCopyPeriod: _copyOptions.CopyDefinition.IncrementalCopyPeriod);
    }

    #endregion

    #region Implementation of IDataManagementCopyJobWorker

    /// <inheritdoc />
    public async Task RunAsync()
    {
        // Run blocks on wait handles, so it is executed through MonitoredTask.
        await MonitoredTask.ExecuteTask(Run, RemoteDataManagementCopyJobWorker_TaskName);
    }

    /// <inheritdoc />
    public async Task CancelAsync()
    {
        await MonitoredTask.ExecuteTask(Cancel, RemoteDataManagementCopyJobWorker_TaskNameCancel);
    }

    /// <inheritdoc />
    public IDataRepository CreateDestinationDataRepository()
    {
        throw new NotSupportedException();
    }

    #endregion

    #region Implementation of IDisposable

    /// <inheritdoc />
    public void Dispose()
    {
        _cancellationTokenSource?.Cancel();
    }

    #endregion

    #region Methods

    private void OnClientSinkWorkerCompleted(object sender, EventArgs<Guid, WorkCompletedInfo> args)
    {
        _logger.Debug($"{RemoteDataManagementCopyJobWorker_WorkCompleted}{args.Data2.ErrorMessage}{RemoteDataManagementCopyJobWorker_Cancel}{args.Data2.Cancelled}" +
            RemoteDataManagementCopyJobWorker_ExplicitClose);
        // Stored before Set, so Run reads the server's outcome instead of the connection-lost
        // fallback once it wakes.
        _completionEventArgs = new CompletionProgressChangedEventArgs(args.Data2.ErrorMessage, args.Data2.Cancelled);
        _copyFinishedAutoResetEvent.Set();
    }

    private void OnClientSinkProgressChanged(object sender, EventArgs<Guid, ProgressionChangedInfo> eventArgs)
    {
        ProgressChanged?.Invoke(this,
            new VerboseProgressChangedEventArgs(eventArgs.Data2.ProgressPercentage, eventArgs.Data2.SubTask,
                eventArgs.Data2.VerboseMessage, eventArgs.Data2.IsVerboseMessageUpdate));
    }

    private void OnClientSinkInformationGenerated(object sender, EventArgs<Guid, string> eventArgs)
    {
        InformationGenerated?.Invoke(this, eventArgs.Data2);
    }

    private void Run()
    {
        IsBusy = true;
        // A fresh source on each run, so a cancellation from an earlier run does not carry over.
        _cancellationTokenSource = new CancellationTokenSource();
        // Cleared so the fallback at the end reflects only this run.
        _completionEventArgs = null;
        try
        {
            _logger.Debug(RemoteDataManagementCopyJobWorker_StartROutine, Array.Empty<object>());

            ServerDataInterface serverDataInterface = FindServer();
            try
            {
                // Subscribed before connecting and removed in the inner finally once the copy wait
                // ends.
                serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChangedDuringCopy;
                if (!TryToConnect(serverDataInterface))
                {
                    _logger.Debug(RemoteServerNotFound, Array.Empty<object>());
                    // On this early return the server interface is still disposed and IsBusy
                    // cleared, but RunWorkerCompleted is not raised.
                    return;
                }

                // Register to progress changed, completion and information events
                serverDataInterface.DataManagementProvider.ProgressChanged += OnClientSinkProgressChanged;
                // Attached only after a connection is established, and detached again in the
                // finally below.
                serverDataInterface.DataManagementProvider.RunWorkerCompleted += OnClientSinkWorkerCompleted;
                serverDataInterface.DataManagementProvider.Information += OnClientSinkInformationGenerated;

                // Register any cancellation request
                _cancellationTokenSource.Token.Register(() =>
                {
                    // Runs when Cancel or Dispose trips the token. A communication failure here is
                    // logged as a warning and not rethrown.
                    try
                    {
                        serverDataInterface.DataManagementProvider.CancelOperation(_copyId);
                    }
                    catch (LantariaCommunicationException lantariaCommunicationException)
                    {
                        _logger.Warning(lantariaCommunicationException, ExceptionWhenCancellingRemoteCopy, Array.Empty<object>());
                    }
                });

                // Start remote copy
                _logger.Debug(StartingCopy, Array.Empty<object>());
                try
                {
                    // A new Guid for each copy, assigned before RunCopy so a later cancel request
                    // targets this copy.
                    _copyId = Guid.NewGuid();
                    // RunCopy only starts the copy. The following wait returns when the completion
                    // handler or the disconnect handler sets the event.
                    serverDataInterface.DataManagementProvider.RunCopy(_copyId, _copyOptions, _headerLines);

                    // Wait for copy completion notification
                    _copyFinishedAutoResetEvent.WaitOne();
                }
                finally
                {
                    // Unregister from events
                    serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChangedDuringCopy;
                    serverDataInterface.DataManagementProvider.ProgressChanged -= OnClientSinkProgressChanged;
                    serverDataInterface.DataManagementProvider.RunWorkerCompleted -= OnClientSinkWorkerCompleted;
                    serverDataInterface.DataManagementProvider.Information -= OnClientSinkInformationGenerated;

                    // From here on, Cancel, Dispose and CancellationPending no longer affect this
                    // run.
                    _cancellationTokenSource = null;
                }
            }
            finally
            {
                // Disposed on every exit from the block, including the early return and
                // exceptions.
                serverDataInterface?.Dispose();
            }

            // Raised only after the server interface has been disposed. It carries the result
            // stored by the completion handler, or a connection-lost result when none was stored.
            RunWorkerCompleted?.Invoke(this,
                _completionEventArgs ?? new CompletionProgressChangedEventArgs(Properties.Resources.DataCopy_ConnectionLost, false));
        }
        catch (LantariaCommunicationException lantariaCommunicationException)
        {
            // Communication failures while finding, connecting or starting the copy end here and
            // are reported as a non-cancelled completion with an error message.
            _logger.Error(lantariaCommunicationException, LantariaCommunicationExceptionOccurredDuringRemoteCopy, Array.Empty<object>());
            RunWorkerCompleted?.Invoke(this,
                new CompletionProgressChangedEventArgs(ExceptionDuringTheDownloadFileCreationProcess, false));
        }
        catch (Exception e)
        {
            // Any other exception is reported with its own message as a non-cancelled completion.
            _logger.Error(e, ExceptionDuringTheCopyProcess, Array.Empty<object>());
            // Declare export completed with issues
            RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(e.Message, false));
        }
        finally
        {
            // IsBusy is cleared on every path, including the early return when no server connects.
            IsBusy = false;
            _logger.Debug(RemoteDataManagementCopyJobWorker_EndRoutine, Array.Empty<object>());
        }
    }

    private void Cancel()
    {
        // The cancelling progress is raised even when no copy is running, since the token source
        // may then be null.
        ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(0, RemoteDataManagementCopyJobWorker_RemoteCopyCancelSubTaskName,
            Properties.Resources.DataCopy_Cancelling, true));

        _cancellationTokenSource?.Cancel();
    }

    private ServerDataInterface FindServer()
    {
        // The server interface is chosen by the source repository identifier in the copy options.
        return ServerDataInterface.InstantiateLocalServer(_copyOptions.SourceOptions.SourceDataRepositoryIdentifier);
    }

    private bool TryToConnect(ServerDataInterface serverDataInterface)
    {
        try
        {
            // This handler serves only the connection phase; the finally removes it whether
            // Connect succeeds, times out or throws.
            serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;

            // Try to connect
            serverDataInterface.Connect();
        }
        catch (TimeoutException)
        {
            // Couldn't connect on first attempt
            // Wait until connected or timeout expired
            if (!_remoteServerFound.WaitOne(_connectionWaitTime))
            {
                // A timeout on Connect followed by no Connected notification within one minute
                // means no server.
                _logger.Error($"{RemoteServerNotFoundWithin}{_connectionWaitTime}", Array.Empty<object>());
                return false;
            }
        }
        finally
        {
            serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
        }

        // Reached when Connect returns normally or a Connected notification arrives in time.
        // Exceptions other than TimeoutException pass through to Run's catch blocks.
        return true;
    }

    private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender,
        EventArgs<ConnectedObjectConnectionState> args)
    {
        // Only Connected releases the connection wait; other states are ignored here.
        if (args.Data == ConnectedObjectConnectionState.Connected)
        {
            _remoteServerFound.Set();
        }
    }

    private void OnServerDataInterfaceConnectionStateChangedDuringCopy(IDataInterface sender,
        EventArgs<ConnectedObjectConnectionState> args)
    {
        // A disconnect or recovery during the copy ends the wait early. With no stored completion
        // result, Run then reports DataCopy_ConnectionLost.
        if (args.Data is ConnectedObjectConnectionState.Disconnected or ConnectedObjectConnectionState.Recovering)
        {
            ProgressChanged?.Invoke(this,
                new VerboseProgressChangedEventArgs(0, RemoteDataManagementCopyJobWorker_RemoteServerDisconnected,
                    Properties.Resources.DataCopy_ConnectionLost, true));

            _copyFinishedAutoResetEvent.Set();
        }
    }

    #endregion
}
