/*
 * Declares the data-management contract: copy and purge run as streams of progress notifications,
 * and a separate call cancels an operation.
 */
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement
{
    /// <summary>
    /// Kinds of progress message: a change in progress, an informational note, and the notice that
    /// the work has completed.
    /// </summary>
    public enum ProgressNotificationType
    {
        ProgressionChanged,
        Information,
        WorkCompleted
    }

    [ServiceContract]
    public interface IDataManagementService : IService
    {
        [OperationContract]
        IAsyncEnumerable<ProgressNotification> RunCopy(RunCopyRequest request, CallContext callContext = default);

        [OperationContract]
        IAsyncEnumerable<ProgressNotification> RunPurge(RunPurgeRequest request, CallContext callContext = default);

        [OperationContract]
        void CancelOperation(CancelOperationRequest request);
    }
}
