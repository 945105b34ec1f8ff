/*
 * Forwards ILiveDataService calls to a remote instance through the base ServiceProxy, and also
 * keeps a local list of the ids of groups added through this proxy. AddGroup records an id after
 * the remote call returns, and RemoveGroup drops it before forwarding. Clear asks the remote side
 * to remove each tracked group and then empties the list. GetLiveGroupCount answers from that list
 * without a remote call. Each access to the list locks on the list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies;

/// <summary>
/// The service proxy for the <see cref="ILiveDataService"/>
/// </summary>
public class LiveDataServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) : ServiceProxy<ILiveDataService>(serviceConnection, cancellationToken), ILiveDataService
{
    /// <summary>
    /// Shared by all instances; here it is used only to log failed removals during Clear.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveDataServiceProxy));

    /// <summary>
    /// Ids added and not yet removed. Adding the same id twice stores it twice, and List.Remove
    /// then drops only one occurrence.
    /// </summary>
    private readonly List<Guid> _liveGroups = new();

    public IAsyncEnumerable<LiveDataReply> AddGroup(AddGroupRequest request, CallContext callContext = default)
    {
        return ExecuteRemoteMethodSafely(nameof(AddGroup), r =>
        {
            var result = r.AddGroup(request, callContext);
            // The id is recorded only if r.AddGroup returns without throwing, which happens before
            // the caller enumerates the returned stream.
            lock (_liveGroups)
            {
                _liveGroups.Add(request.GroupId);
            }

            return result;
        });
    }

    public void RemoveGroup(RemoveGroupRequest request)
    {
        lock (_liveGroups)
        {
            // The id is removed locally first, so it leaves the count even if the remote call that
            // follows fails.
            _liveGroups.Remove(request.GroupId);
        }

        ExecuteRemoteMethodSafely(nameof(RemoveGroup), r => r.RemoveGroup(request));
    }

    public void Clear()
    {
        ExecuteRemoteMethodSafely(nameof(Clear), s =>
        {
            // The lock is held across all remote calls, so no other thread can change the list
            // during the foreach, which would otherwise throw.
            lock (_liveGroups)
            {
                foreach (var groupId in _liveGroups)
                {
                    // A failure is logged and skipped so the remaining groups are still sent. For
                    // example, with ids A, B and C where B fails, removal of A and C is still
                    // requested.
                    try
                    {
                        s.RemoveGroup(new RemoveGroupRequest(groupId));
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug(ex, "Error while clearing group {groupId}", groupId);
                    }
                }

                // The list is emptied even for groups whose remote removal failed.
                _liveGroups.Clear();
            }
        });
    }

    /// <summary>
    /// This asks the remote side, not the local list, so its answer can differ from the one
    /// GetLiveGroupCount gives.
    /// </summary>
    public ContainsGroupReply ContainsGroup(ContainsGroupRequest request) =>
        ExecuteRemoteMethodSafely(nameof(ContainsGroup), r => r.ContainsGroup(request));

    public GetLiveGroupCountReply GetLiveGroupCount()
    {
        lock (_liveGroups)
        {
            // Counts only the groups tracked here. For example, after adding A and B and then
            // removing A, the reply holds 1.
            return new GetLiveGroupCountReply(_liveGroups.Count);
        }
    }

    public void AddLiveIdentifiers(AddLiveIdentifiersRequest request)
    {
        // An empty identifier set returns without contacting the remote side.
        // RemoveLiveIdentifiers uses the same check.
        if (request.Identifiers.Any())
        {
            ExecuteRemoteMethodSafely(nameof(AddLiveIdentifiers), r => r.AddLiveIdentifiers(request));
        }
    }

    public ContainsLiveIdentifierReply ContainsLiveIdentifier(ContainsLiveIdentifierRequest request) =>
        ExecuteRemoteMethodSafely(nameof(ContainsLiveIdentifier), r => r.ContainsLiveIdentifier(request));

    public void RemoveLiveIdentifiers(RemoveLiveIdentifiersRequest request)
    {
        if (request.Identifiers.Any())
        {
            ExecuteRemoteMethodSafely(nameof(RemoveLiveIdentifiers), r => r.RemoveLiveIdentifiers(request));
        }
    }

    public void ClearLiveIdentifiers(ClearLiveIdentifiersRequest request) =>
        ExecuteRemoteMethodSafely(nameof(ClearLiveIdentifiers), r => r.ClearLiveIdentifiers(request));

    public GetLiveIdentifiersReply GetLiveIdentifiers(GetLiveIdentifiersRequest request) =>
        ExecuteRemoteMethodSafely(nameof(GetLiveIdentifiers), r => r.GetLiveIdentifiers(request));

    public void ChangeUpdateRate(ChangeUpdateRateRequest request) => ExecuteRemoteMethodSafely(nameof(ChangeUpdateRate), r => r.ChangeUpdateRate(request));

    public void ChangeAsynchronousMode(ChangeAsynchronousModeRequest request) =>
        ExecuteRemoteMethodSafely(nameof(ChangeAsynchronousMode), r => r.ChangeAsynchronousMode(request));

    public void StartLiveGroup(StartLiveGroupRequest request) => ExecuteRemoteMethodSafely(nameof(StartLiveGroup), r => r.StartLiveGroup(request));

    public TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request) =>
        ExecuteRemoteMethodSafely(nameof(TryStopLiveGroup), r => r.TryStopLiveGroup(request));
}
