/*
 * Forwards each States service call to the remote service through ExecuteRemoteMethodSafely,
 * passing a name taken from EncryptedStrings along with the call. It also keeps the local
 * _liveGroups list of group ids in step with the groups added and removed through this proxy. That
 * list lets GetLiveGroupCount answer without a remote call and tells ClearLiveGroups which groups
 * to remove. Every read or write of the list takes a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies;

public partial class StatesServiceProxy
{
    public void CancelRequest(CancelRequest request)
    {
        ExecuteRemoteMethodSafely(EncryptedStrings.Get(16627), IService => IService.CancelRequest(request));
    }

    public GetStatesCountReply GetStatesCount(GetStatesCountRequest request, CallContext context = default)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(16594), IService => IService.GetStatesCount(request, context));
    }

    public HasStatesReply HasStates(HasStatesRequest request)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(16579), IService => IService.HasStates(request));
    }

    public IAsyncEnumerable<GetStatesAsyncReply> GetStatesAsync(GetStatesAsyncRequest request, CallContext context = default)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(16441), IService => IService.GetStatesAsync(request, context));
    }

    public GetStatesReply GetStatesSync(GetStatesRequest request)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(17731), IService => IService.GetStatesSync(request));
    }

    public OpenReaderReply OpenReader(OpenReaderRequest request)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(17580), IService => IService.OpenReader(request));
    }

    public TryReadStateItemReply TryReadStateItem(TryReadStateItemRequest request)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(18770), IService => IService.TryReadStateItem(request));
    }

    public void CloseItemReader(CloseItemReaderRequest request)
    {
        ExecuteRemoteMethodSafely(EncryptedStrings.Get(18753), IService => IService.CloseItemReader(request));
    }

    public IAsyncEnumerable<LiveStatesReply> AddLiveGroup(AddLiveGroupRequest request, CallContext callContext = default)
    {
        // The group id is recorded only after the remote AddLiveGroup call has returned its reply
        // stream, so an add that throws leaves no local entry.
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(18609), IService =>
        {
            var replyStream = IService.AddLiveGroup(request, callContext);

            lock (_liveGroups)
            {
                _liveGroups.Add(request.GroupId);
            }

            return replyStream;
        });
    }

    public void RemoveLiveGroup(RemoveLiveGroupRequest request)
    {
        // The id is dropped locally before the remote call, so it is gone from _liveGroups even if
        // the remote removal then fails; removing an id that is not in the list changes nothing.
        lock (_liveGroups)
        {
            _liveGroups.Remove(request.GroupId);
        }

        ExecuteRemoteMethodSafely(EncryptedStrings.Get(18604), IService => IService.RemoveLiveGroup(request));
    }

    public void ClearLiveGroups()
    {
        ExecuteRemoteMethodSafely(EncryptedStrings.Get(18588), IService =>
        {
            // Groups are removed one at a time while the lock is held. A failed removal is logged
            // with its group id and the loop moves on. The list is then cleared whether or not
            // every removal succeeded.
            lock (_liveGroups)
            {
                foreach (var groupId in _liveGroups)
                {
                    try
                    {
                        IService.RemoveLiveGroup(new RemoveLiveGroupRequest(groupId));
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, EncryptedStrings.Get(20153), groupId);
                    }
                }

                _liveGroups.Clear();
            }
        });
    }

    public ContainsLiveGroupReply ContainsLiveGroup(ContainsLiveGroupRequest request)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(18572), IService => IService.ContainsLiveGroup(request));
    }

    /// <summary>
    /// Counts only the groups recorded by AddLiveGroup on this proxy and not yet removed, read from
    /// the local list without asking the remote service.
    /// </summary>
    public GetLiveGroupCountReply GetLiveGroupCount()
    {
        lock (_liveGroups)
            return new GetLiveGroupCountReply(_liveGroups.Count);
    }

    public void AddLiveIdentifiers(AddLiveIdentifiersRequest request)
    {
        // An empty identifier list is not sent, and the call returns without contacting the
        // service.
        if (request.Identifiers.Any())
        {
            ExecuteRemoteMethodSafely(EncryptedStrings.Get(18674), IService => IService.AddLiveIdentifiers(request));
        }
    }

    public ContainsLiveIdentifierReply ContainsLiveIdentifier(ContainsLiveIdentifierRequest request)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(18644), IService => IService.ContainsLiveIdentifier(request));
    }

    public void RemoveLiveIdentifiers(RemoveLiveIdentifiersRequest request)
    {
        // As in AddLiveIdentifiers, an empty identifier list skips the remote call.
        if (request.Identifiers.Any())
        {
            ExecuteRemoteMethodSafely(EncryptedStrings.Get(20445), IService => IService.RemoveLiveIdentifiers(request));
        }
    }

    public void ClearLiveIdentifiers(ClearLiveIdentifiersRequest request)
    {
        ExecuteRemoteMethodSafely(EncryptedStrings.Get(20423), IService => IService.ClearLiveIdentifiers(request));
    }

    public GetLiveIdentifiersReply GetLiveIdentifiers(GetLiveIdentifiersRequest request)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(20266), IService => IService.GetLiveIdentifiers(request));
    }

    public void StartLiveGroup(StartLiveGroupRequest request)
    {
        ExecuteRemoteMethodSafely(EncryptedStrings.Get(20255), IService => IService.StartLiveGroup(request));
    }

    public TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request)
    {
        return ExecuteRemoteMethodSafely(EncryptedStrings.Get(20232), IService => IService.TryStopLiveGroup(request));
    }
}
