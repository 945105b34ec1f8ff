/*
 * Forwards every IHistoricalDataService call to a remote instance through the base ServiceProxy.
 * Each member hands ExecuteRemoteMethodSafely its own name and a lambda that calls the same member
 * on the remote instance r with the unchanged arguments. The class keeps no state of its own; the
 * connection and cancellation token go straight to the base constructor.
 */
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies;

/// <summary>
/// The service proxy for the <see cref="IHistoricalDataService"/>
/// </summary>
public class HistoricalDataServiceProxy(
    ServiceConnection serviceConnection,
    CancellationToken cancellationToken
) : ServiceProxy<IHistoricalDataService>(serviceConnection, cancellationToken), IHistoricalDataService
{
    public GetDataAvailabilityReply GetDataAvailability(GetDataAvailabilityRequest request)
    {
        return ExecuteRemoteMethodSafely(nameof(GetDataAvailability), r => r.GetDataAvailability(request));
    }

    public TryGetDataRangeReply TryGetDataRange() => ExecuteRemoteMethodSafely(nameof(TryGetDataRange), r => r.TryGetDataRange());

    /// <summary>
    /// The caller's CallContext is passed through as given; when it is omitted,
    /// default(CallContext) is sent. The stream returned by the remote call is handed back to the
    /// caller.
    /// </summary>
    public IAsyncEnumerable<GetDataAsyncReply> GetDataAsync(GetDataAsyncRequest request, CallContext context = default)
    {
        return ExecuteRemoteMethodSafely(nameof(GetDataAsync), r => r.GetDataAsync(request, context));
    }

    /// <summary>
    /// The lambda returns void, so the overload of the wrapper without a result is chosen here and
    /// in CloseItemReader.
    /// </summary>
    public void CancelRequest(CancelRequest request) => ExecuteRemoteMethodSafely(nameof(CancelRequest), r => r.CancelRequest(request));

    public OpenReaderReply OpenReader(OpenReaderRequest request) => ExecuteRemoteMethodSafely(nameof(OpenReader), r => r.OpenReader(request));

    public TryReadDataReply TryReadData(TryReadDataRequest request) => ExecuteRemoteMethodSafely(nameof(TryReadData), r => r.TryReadData(request));

    public void CloseItemReader(CloseItemReaderRequest request) => ExecuteRemoteMethodSafely(nameof(CloseItemReader), r => r.CloseItemReader(request));

    public GetDataCountReply GetDataCount(GetDataCountRequest request) => ExecuteRemoteMethodSafely(nameof(GetDataCount), r => r.GetDataCount(request));
}
