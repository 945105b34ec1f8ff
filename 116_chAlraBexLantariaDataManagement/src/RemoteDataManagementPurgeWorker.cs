/*
 * Runs a purge job on a local server process instead of in this process, and raises the server's
 * progress, information and completion as its own events. RunAsync marks the worker busy, creates
 * a cancellation source and hands DoWork to a monitored task. DoWork finds the server for the
 * source repository, connects, subscribes to the provider's events, and starts the purge under a
 * new id. It then blocks until the completion callback or a connection loss releases a shared
 * event. DoWork ends by raising RunWorkerCompleted with the server's result, a connection-lost
 * result or an error message. The exception is a failed connection attempt, where it only logs and
 * returns.
 */
#region

using System;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.Threading;
using static ch.AlraBex.Lantaria.DataManagement.Properties.Resources;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement;

public class RemoteDataManagementPurgeWorker : IDataManagementPurgeJobWorker
{
    /// <summary>
    /// Released by the completion callback or by a connection loss. Because it is auto-reset, each
    /// Set wakes a single WaitOne and then resets itself.
    /// </summary>
    private readonly AutoResetEvent _purgeFinishedAutoResetEvent = new(false);

    private readonly PurgeDataManagementJobOptions _purgeOptions;
    private readonly Logger _logger = LoggerProvider.GetLogger(SolutionNameInfo.DataManagement);

    /// <summary>
    /// Set when a Connected state is seen. Being manual-reset, it stays set, so later waits on it
    /// return at once.
    /// </summary>
    private readonly ManualResetEvent _remoteServerFound = new(false);

    /// <summary>
    /// Written by the completion callback and read after the wait. It is reset to null before each
    /// purge, so null means no completion arrived in this run.
    /// </summary>
    private CompletionProgressChangedEventArgs _completionEventArgs;
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// The id the current purge was started under. The cancel request sends the same id.
    /// </summary>
    private Guid _purgeId;
    public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
    public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;
    public event EventHandler<string> InformationGenerated;

    public bool IsProgressDeterminate { get; } = true;

    public bool IsBusy { get; private set; }

    public bool CancellationPending
    {
        // False before the first run, and again after DoWork clears the source at the end of a
        // purge.
        get => _cancellationTokenSource?.IsCancellationRequested ?? false;
    }

    public RemoteDataManagementPurgeWorker(PurgeDataManagementJobOptions purgeOptions)
    {
        _purgeOptions = purgeOptions ?? throw new ArgumentNullException(nameof(purgeOptions));
        // Computed once from the time-range options and the execution time.
        PurgeTimeRange =
            DataManagementHelper.CalculateAbsoluteUtcTimeRange(_purgeOptions.TimeRangeOptions,
                _purgeOptions.ExecutionTime);
    }

    public async Task RunAsync()
    {
        // Blocks a second start while a run is active. IsBusy goes back to false only in the
        // finally block of DoWork.
        if (IsBusy)
        {
            throw new InvalidOperationException("A RunWorkerAsync operation is already in progress");
        }

        IsBusy = true;
        _cancellationTokenSource = new CancellationTokenSource();
        await MonitoredTask.ExecuteTask(DoWork, _cancellationTokenSource.Token,
            "Execute Remote Purge Worker");
    }

    public async Task CancelAsync()
    {
        // Progress is reported as cancelling before the token is cancelled. The cancel itself
        // reaches the server through the callback registered in DoWork. When there is no source,
        // only the notification happens.
        NotifyProgressChanged(new VerboseProgressChangedEventArgs(0, Properties.Resources.BackupRestore_NameCancelling,
            Properties.Resources.DataPurge_Cancelling, true));
        _cancellationTokenSource?.Cancel();
        // Completes at once, without waiting for the server to stop.
        await Task.Delay(0);
    }

    public ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange PurgeTimeRange { get; }

    public void NotifyProgressChanged(VerboseProgressChangedEventArgs changedEventArgs)
    {
        ProgressChanged?.Invoke(this, changedEventArgs);
    }

    public void NotifyInformationGenerated(string message)
    {
        InformationGenerated?.Invoke(this, message);
    }

    public void Dispose()
    {
        // Only cancels the token. While a purge is running, this sends the cancel request to the
        // server.
        _cancellationTokenSource?.Cancel();
    }

    /// <summary>
    /// Returns true when Connect returns normally. On a TimeoutException it waits up to one minute
    /// for a Connected state and returns false only if none arrives. Other exceptions reach DoWork
    /// after the handler has been detached.
    /// </summary>
    private bool TryToConnect(ServerDataInterface serverDataInterface)
    {
        try
        {
            serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;
            serverDataInterface.Connect();
        }
        catch (TimeoutException)
        {
            if (_remoteServerFound.WaitOne(_connectionWaitTime) == false)
            {
                _logger.Error($"No local connection found for purge after {_connectionWaitTime}");
                return false;
            }
        }
        finally
        {
            serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
        }

        return true;
    }

    private void DoWork()
    {
        IsBusy = true;

        try
        {
            _logger.Debug("Searching local server...");

            using (var serverDataInterface = FindServer())
            {
                // Subscribed before connecting, so a failure or disconnect during the purge
                // releases the wait below.
                serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChangedDuringPurge;
                if (TryToConnect(serverDataInterface) == false)
                {
                    _logger.Debug("No server interface found.");
                    return;
                }

                serverDataInterface.DataManagementProvider.ProgressChanged += OnClientSinkProgressChanged;
                serverDataInterface.DataManagementProvider.RunWorkerCompleted += OnClientSinkWorkerCompleted;
                serverDataInterface.DataManagementProvider.Information += OnClientSinkInformationGenerated;
                // The callback runs when the token is cancelled from CancelAsync or Dispose, and
                // asks the server to cancel the current id. A communication failure here is only
                // logged.
                _cancellationTokenSource.Token.Register(() =>
                {
                    try
                    {
                        serverDataInterface.DataManagementProvider.CancelOperation(_purgeId);
                    }
                    catch (LantariaCommunicationException ex)
                    {
                        _logger.Warning(ex, "Failed to send cancel request. Server probably aborting by itself.");
                    }
                });

                _logger.Debug("Found server. Performing copy...");
                try
                {
                    // A new id for each run is what the server's events and the cancel request
                    // refer to.
                    _purgeId = Guid.NewGuid();
                    _completionEventArgs = null;
                    serverDataInterface.DataManagementProvider.RunPurge(_purgeId, _purgeOptions);
                    // Waits for completion or connection loss before unsubscribing.
                    _purgeFinishedAutoResetEvent.WaitOne();
                }
                finally
                {
                    serverDataInterface.ConnectionStateChanged -=
                        OnServerDataInterfaceConnectionStateChangedDuringPurge;
                    serverDataInterface.DataManagementProvider.ProgressChanged -= OnClientSinkProgressChanged;
                    serverDataInterface.DataManagementProvider.RunWorkerCompleted -= OnClientSinkWorkerCompleted;
                    serverDataInterface.DataManagementProvider.Information -= OnClientSinkInformationGenerated;
                    // With the source cleared, CancellationPending becomes false, and later calls
                    // to CancelAsync and Dispose no longer reach the server.
                    _cancellationTokenSource = null;
                }
            }

            // Holds the server's result. If the wait ended through connection loss, no completion
            // arrived in this run and a connection-lost result is reported.
            RunWorkerCompleted?.Invoke(this,
                _completionEventArgs ?? new CompletionProgressChangedEventArgs(Properties.Resources.Purge_ConnectionLost, false));
        }
        catch (LantariaCommunicationException ex)
        {
            // Communication errors while finding, connecting or starting produce a fixed message.
            // Any other exception reports its own message.
            _logger.Debug(ex, "The remote purge could not be started.");
            RunWorkerCompleted?.Invoke(this,
                new CompletionProgressChangedEventArgs("The remote purge could not be started.", false));
        }
        catch (Exception ex)
        {
            _logger.Debug(ex, "An error occurred while running purge.");
            RunWorkerCompleted?.Invoke(this,
                new CompletionProgressChangedEventArgs(ex.Message, false));
        }
        finally
        {
            // Cleared on every exit, including the early return after a failed connection, so
            // RunAsync can start again.
            IsBusy = false;
        }

        _logger.Debug("Finished working...");
    }

    private void OnClientSinkWorkerCompleted(object sender, EventArgs<Guid, WorkCompletedInfo> args)
    {
        _logger.Debug(
            $"Copy finished... Error is >{args.Data2.ErrorMessage}< canceled is >{args.Data2.Cancelled}<.");
        // Keeps the server's error text and cancelled flag so DoWork can report them after the
        // wait.
        _completionEventArgs = new CompletionProgressChangedEventArgs(args.Data2.ErrorMessage, args.Data2.Cancelled);
        _purgeFinishedAutoResetEvent.Set();
    }

    private void OnClientSinkProgressChanged(object sender, EventArgs<Guid, ProgressionChangedInfo> changeInfo)
    {
        // Passes on the server's percentage, sub-task and message unchanged as this worker's own
        // event.
        ProgressChanged?.Invoke(this,
            new VerboseProgressChangedEventArgs(changeInfo.Data2.ProgressPercentage, changeInfo.Data2.SubTask,
                changeInfo.Data2.VerboseMessage, changeInfo.Data2.IsVerboseMessageUpdate));
    }

    private void OnClientSinkInformationGenerated(object sender, EventArgs<Guid, string> message)
    {
        InformationGenerated?.Invoke(this, message.Data2);
    }

    private ServerDataInterface FindServer()
    {
        // The server is located through the source repository identifier given in the options.
        return ServerDataInterface.InstantiateLocalServer(_purgeOptions.SourceOptions
            .SourceDataRepositoryIdentifier);
    }

    private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender,
        EventArgs<ConnectedObjectConnectionState> args)
    {
        if (args.Data == ConnectedObjectConnectionState.Connected)
        {
            _remoteServerFound.Set();
        }
    }

    private void OnServerDataInterfaceConnectionStateChangedDuringPurge(IDataInterface sender,
        EventArgs<ConnectedObjectConnectionState> args)
    {
        // Recovering also counts as a loss. Progress shows cancelling with a connection-lost
        // message, and the wait is released without a completion result, so DoWork reports that
        // the connection was lost.
        if (args.Data == ConnectedObjectConnectionState.Recovering ||
            args.Data == ConnectedObjectConnectionState.Disconnected)
        {
            ProgressChanged?.Invoke(this,
                new VerboseProgressChangedEventArgs(0, Properties.Resources.BackupRestore_NameCancelling,
                    Properties.Resources.Purge_ConnectionLost, true));
            _purgeFinishedAutoResetEvent.Set();
        }
    }

    /// <summary>
    /// The limit on the wait for a Connected state after a connect timeout.
    /// </summary>
    private static readonly TimeSpan _connectionWaitTime = TimeSpan.FromMinutes(1);
}
