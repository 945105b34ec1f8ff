namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.DataManagement;

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces.DataManagement;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;

/// <summary>
/// Runs server-side purge and copy jobs. Progress, information messages and completion from the
/// server stream are raised as events keyed by job id.
/// </summary>
public class DataManagementProvider : BaseProvider<IDataManagementService, IServerInformationService>,
    IDataManagementProvider
{
    /// <summary>
    /// Holds the data interface instance used to query configuration items
    /// </summary>
    private ServerDataInterface _serverDataInterface;
    /// <summary>
    /// The progress changed event.
    /// </summary>
    public event EventHandler<EventArgs<Guid, ProgressionChangedInfo>> ProgressChanged;

    /// <summary>
    /// The task completed event.
    /// </summary>
    public event EventHandler<EventArgs<Guid, WorkCompletedInfo>> RunWorkerCompleted;

    /// <summary>
    /// The information set event.
    /// </summary>
    public event EventHandler<EventArgs<Guid, string>> Information;

    /// <summary>
    /// Gets the data interface used to push/pull configuration items
    /// </summary>
    public IDataInterface DataInterface => _serverDataInterface;

    /// <summary>
    /// Initializes a new instance of the <see cref="DataManagementProvider"/> class.
    /// </summary>
    /// <param name="clientConnection">The client connection.</param>
    public DataManagementProvider(ClientConnection<IServerInformationService> clientConnection)
        : base(clientConnection)
    {
    }

    /// <summary>
    /// Runs the purge.
    /// </summary>
    /// <param name="jobId">The job identifier.</param>
    /// <param name="options">The options.</param>
    public void RunPurge(Guid jobId, PurgeDataManagementJobOptions options)
    {
        var context = new ProtoBuf.Grpc.CallContext();

        // The returned stream is consumed asynchronously by the notifications handler, so this
        // method returns before the job finishes. Completion is reported only through
        // RunWorkerCompleted.
        var progress = Service.RunPurge(new RunPurgeRequest(jobId, options), context);

        NotificationsHandler<ProgressNotification>.HandleNotificationsAsync(progress, HandleProgressNotification, context);
    }

    /// <summary>
    /// Cancels the operation.
    /// </summary>
    public void CancelOperation(Guid jobId)
    {
        // Cancellation is a separate request by job id. The progress stream is expected to deliver
        // the resulting completion.
        Service.CancelOperation(new CancelOperationRequest(jobId));
    }

    /// <summary>
    /// Runs the copy operation.
    /// </summary>
    /// <param name="jobId">The job id.</param>
    /// <param name="options">The options.</param>
    /// <param name="headerLines">The header lines.</param>
    public void RunCopy(Guid jobId, CopyDataManagementJobOptions options, IEnumerable<string> headerLines)
    {
        var context = new ProtoBuf.Grpc.CallContext();

        var progress = Service.RunCopy(new RunCopyRequest(options, headerLines, jobId), context);

        NotificationsHandler<ProgressNotification>.HandleNotificationsAsync(progress, HandleProgressNotification, context);
    }

    /// <summary>
    /// Disposes this instance.
    /// </summary>
    public override void Dispose()
    {
        _serverDataInterface = null;

        base.Dispose();
    }

    /// <summary>
    /// Subscribes to server notifications.
    /// </summary>
    protected override void SubscribeToServerNotifications()
    {
    }

    /// <summary>
    /// Unsubscribes from server notifications.
    /// </summary>
    protected override void UnsubscribeFromServerNotifications()
    {
    }

    /// <summary>
    /// Routes a notification to the matching event. Unknown notification types are ignored.
    /// </summary>
    private void HandleProgressNotification(ProgressNotification progressNotification)
    {
        ExecuteClientMethodSafelyAsync("DataManagementProvider.HandleProgressNotification", () =>
        {
            switch (progressNotification.NotificationType)
            {
                case ProgressNotificationType.ProgressionChanged:
                    NotifyProgressChanged(progressNotification.JobId, progressNotification.ProgressionChangedInfo);
                    break;
                case ProgressNotificationType.Information:
                    NotifyInformation(progressNotification.JobId, progressNotification.Information);
                    break;
                case ProgressNotificationType.WorkCompleted:
                    NotifyWorkerCompleted(progressNotification.JobId, progressNotification.WorkCompletedInfo);
                    break;
                default:
                    break;
            }
        }, true);
    }

    private void NotifyProgressChanged(Guid requestId, ProgressionChangedInfo progressionInfo)
    {
        // Each event is raised through ExecuteClientMethodSafelyAsync, so subscribers do not run
        // on the stream-reading path.
        ExecuteClientMethodSafelyAsync("DataManagementProvider.NotifyProgressChanged",
            () => ProgressChanged?.Invoke(this, new EventArgs<Guid, ProgressionChangedInfo>(requestId, progressionInfo)), true);
    }

    private void NotifyWorkerCompleted(Guid requestId, WorkCompletedInfo completedEventArgs)
    {
        ExecuteClientMethodSafelyAsync("DataManagementProvider.NotifyWorkerCompleted",
            () => RunWorkerCompleted?.Invoke(this, new EventArgs<Guid, WorkCompletedInfo>(requestId, completedEventArgs)), true);
    }

    private void NotifyInformation(Guid requestId, string message)
    {
        ExecuteClientMethodSafelyAsync("DataManagementProvider.NotifyInformation",
            () => Information?.Invoke(this, new EventArgs<Guid, string>(requestId, message)), true);
    }
}
