using System.Collections.Generic;
using System.Threading;

using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement;

using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies
{
    /// <summary>Defines a proxy to the data management service.</summary>
    public class DataManagementServiceProxy : ServiceProxy<IDataManagementService>, IDataManagementService
    {
        /// <summary>Initializes a new instance of the <see cref="DataManagementServiceProxy" /> class.</summary>
        /// <param name="serviceConnection">A connection to the service.</param>
        /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
        public DataManagementServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken)
            : base(serviceConnection, cancellationToken)
        {
        }

        /// <summary>Copies all measurement, system configuration, and logbook data from a source device to a target device.</summary>
        /// <param name="request">The copy request.</param>
        /// <param name="callContext">The call context.</param>
        /// <returns>A stream of progress notifications.</returns>
        public IAsyncEnumerable<ProgressNotification> RunCopy(
            RunCopyRequest request,
            CallContext callContext = default)
            => ExecuteRemoteMethodSafely(
                "RunCopy",
                service => service.RunCopy(request, callContext));

        /// <summary>Deletes obsolete data from a local or remote device.</summary>
        /// <param name="request">The purge request.</param>
        /// <param name="callContext">The call context.</param>
        /// <returns>A stream of progress notifications.</returns>
        public IAsyncEnumerable<ProgressNotification> RunPurge(
            RunPurgeRequest request,
            CallContext callContext = default)
            => ExecuteRemoteMethodSafely(
                "RunPurge",
                service => service.RunPurge(request, callContext));

        /// <summary>Cancels either a copy or a purge operation.</summary>
        /// <param name="request">The cancel request.</param>
        public void CancelOperation(CancelOperationRequest request)
            => ExecuteRemoteMethodSafely(
                "CancelOperation",
                service => service.CancelOperation(request));
    }
}
