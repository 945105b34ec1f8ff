/*
 * Client-side events provider that forwards historical queries, user-event writes and live-group
 * management to a remote events service, and receives its callbacks. Live groups are tracked in a
 * dictionary keyed by a locally generated id, and each entry keeps the server's id plus a local
 * copy of the group's identifiers and constraints. Removals and clears update the local copy first
 * and reach the server only while connected. Starting a group that the server rejects rebuilds it
 * from that local copy. Incoming items get their Configuration filled from the configuration
 * provider, and live callbacks are translated from the server's group id back to the local id
 * before LiveEventsReceived is raised.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.WCF.Client;
using ch.AlraBex.Lantaria.WCF.Declarations;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Server.WCF.Common.Services;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Configuration.Utils;

internal class ServerEventsProvider : BaseProvider<IEventsService, IServerInformationService>,
  IEventsProvider,
  IHistoricalItemProvider<ILantariaEventItem>,
  IProvider,
  IEventsServiceCallback,
  IServiceCallback<IEventsService>,
  IServiceCallback
{
  private readonly ConfigurationProvider _configurationProvider;
  /// <summary>
  /// Keyed by the local id returned from AddLiveGroup; the RemoteId inside each entry can change
  /// when a start rebuilds the group.
  /// </summary>
  private readonly Dictionary<Guid, LiveEventGroupInfo> _liveEventGroupInfos = new Dictionary<Guid, LiveEventGroupInfo>();

  public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaEventItem>> HistoricalItemReceived;

  public event EventHandler<LiveEventsReceivedEventArgs> LiveEventsReceived;

  public ServerEventsProvider(
    ClientConnection<IServerInformationService> clientConnection,
    ServerDataInterface serverDataInterface)
    : base(clientConnection)
  {
    // A null data interface and a data interface with a null ConfigurationProvider both throw,
    // each naming the serverDataInterface parameter.
    if ((object) clientConnection == null)
      throw new ArgumentNullException(nameof (clientConnection));
    ConfigurationProvider configurationProvider = serverDataInterface?.ConfigurationProvider;
    if ((object) configurationProvider == null)
      throw new ArgumentNullException(nameof (serverDataInterface));
    this._configurationProvider = configurationProvider;
  }

  public int LiveGroupCount => this.Service.GetLiveGroupCount();

  public bool AreLiveEventsSupported => true;

  public bool AreHistoricalEventsSupported => true;

  public bool IsWritingSupported => true;

  public void CancelRequest(Guid requestId) => this.Service.CancelRequest(requestId);

  public long GetEventsCount(EventFilter filter)
  {
    if (filter == null)
      throw new ArgumentNullException(nameof (filter));
    return this.Service.GetEventsCount(filter);
  }

  public void GetEventsAsynch(Guid requestId, EventFilter filter)
  {
    if (filter == null)
      throw new ArgumentNullException(nameof (filter));
    this.Service.AsyncRequest(requestId, filter);
  }

  public IEnumerable<ILantariaEventItem> GetEvents(EventFilter filter)
  {
    if (filter == null)
      throw new ArgumentNullException(nameof (filter));
    IEnumerable<ILantariaEventItem> lantariaEventItems = this.Service.SyncRequest(filter);
    foreach (ILantariaEventItem lantariaEventItem in lantariaEventItems)
    {
      // Items without a Configuration get one looked up by their EntityIdentifier, while items
      // that already carry one keep it.
      if (lantariaEventItem.Configuration == null)
        lantariaEventItem.Configuration = (object) this._configurationProvider.GetEventEntity(lantariaEventItem.EntityIdentifier);
    }
    return (IEnumerable<ILantariaEventItem>) lantariaEventItems;
  }

  public IDataInterfaceEventsReader GetReader(EventFilter filter)
  {
    return (IDataInterfaceEventsReader) new ServerEventsReader(this.Service, filter, this._configurationProvider);
  }

  public Guid AddLiveGroup()
  {
    // Callers only ever see this local id, so the server's id stored as RemoteId can be swapped
    // later without callers noticing. If the service call in the initializer throws, Add is never
    // reached and no entry is created.
    Guid guid = Guid.NewGuid();
    this._liveEventGroupInfos.Add(guid, new LiveEventGroupInfo()
    {
      LocalId = guid,
      RemoteId = this.Service.AddLiveGroup()
    });
    return guid;
  }

  public bool ContainsLiveGroup(Guid groupId) => this._liveEventGroupInfos.ContainsKey(groupId);

  public void RemoveLiveGroup(Guid groupId)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    // Unknown ids are ignored silently.
    if (!this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
      return;
    // The entry is removed before the connection check, so the group is gone for this client even
    // when the server cannot be told.
    this._liveEventGroupInfos.Remove(groupId);
    if (!this.IsConnected)
      return;
    this.Service.RemoveLiveGroup(liveEventGroupInfo.RemoteId);
  }

  public void ClearLiveGroups()
  {
    // Local groups are dropped even while disconnected, but the server is cleared only when
    // connected; Dispose relies on this method.
    this._liveEventGroupInfos.Clear();
    if (!this.IsConnected)
      return;
    this.Service.ClearLiveGroups();
  }

  public void AddLiveConstraints(
    Guid groupId,
    IEnumerable<IEventFilterConstraint> constraints)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    // An unknown group only logs a warning. For a known group, the local list is extended before
    // the server call, which is made without an IsConnected check. Cast requires every constraint
    // to be a BaseFilterConstraint, or else enumerating it throws InvalidCastException.
    if (this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
    {
      liveEventGroupInfo.AddLiveConstraints(constraints);
      this.Service.AddLiveConstraints(liveEventGroupInfo.RemoteId, constraints.Cast<BaseFilterConstraint>());
    }
    else
      _logger.Warning(string.Format("The Live Event Group Id: {0} does not exist !", (object) groupId), Array.Empty<object>());
  }

  public bool ContainsLiveConstraint(Guid groupId, IEventFilterConstraint constraint)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    // An unknown group yields false, and Contains uses the constraint's own equality.
    return this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo) && liveEventGroupInfo.LiveConstraints.Contains(constraint);
  }

  public bool RemoveLiveConstraints(
    Guid groupId,
    IEnumerable<IEventFilterConstraint> constraints)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    if (!this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
      return false;
    liveEventGroupInfo.RemoveLiveConstraints(constraints);
    // While disconnected, the local removal alone counts as success and true is returned;
    // otherwise the server's answer is returned.
    return !this.IsConnected || this.Service.RemoveLiveConstraints(liveEventGroupInfo.RemoteId, constraints.Cast<BaseFilterConstraint>());
  }

  public void ClearLiveConstraints(Guid groupId)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    if (!this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
      return;
    liveEventGroupInfo.ClearLiveConstraints();
    if (!this.IsConnected)
      return;
    this.Service.ClearLiveConstraints(liveEventGroupInfo.RemoteId);
  }

  public IEnumerable<IEventFilterConstraint> GetLiveConstraints(Guid groupId)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    // Returns the group's own list, not a copy, so later additions or removals show through;
    // unknown groups get an empty array.
    return this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo) ? (IEnumerable<IEventFilterConstraint>) liveEventGroupInfo.LiveConstraints : (IEnumerable<IEventFilterConstraint>) new IEventFilterConstraint[0];
  }

  public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    if (!this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
      return;
    // identifiers is enumerated twice: once by Count to size the list, and once by the loop.
    List<ILantariaEventEntityIdentifier> sourceIdentifiers = new List<ILantariaEventEntityIdentifier>(identifiers.Count<ILantariaEventEntityIdentifier>());
    foreach (ILantariaEventEntityIdentifier entityIdentifier in identifiers)
    {
      // Each identifier is translated to its source identifier from the configuration. Ones with
      // no match are logged and left out, so the local set and the server both receive only
      // translated identifiers.
      ILantariaEventEntityIdentifier sourceIdentifier = this._configurationProvider.GetSourceEventEntityIdentifier(entityIdentifier);
      if (sourceIdentifier == null)
        _logger.Warning(string.Format("Event Entity Identifier {0} not found in Configuration!", (object) entityIdentifier), Array.Empty<object>());
      else
        sourceIdentifiers.Add(sourceIdentifier);
    }
    liveEventGroupInfo.AddLiveIdentifiers((IEnumerable<ILantariaEventEntityIdentifier>) sourceIdentifiers);
    this.Service.AddLiveIdentifiers(liveEventGroupInfo.RemoteId, (IEnumerable<ILantariaEventEntityIdentifier>) sourceIdentifiers);
  }

  public bool ContainsLiveIdentifier(Guid groupId, ILantariaEventEntityIdentifier identifier)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    return this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo) && liveEventGroupInfo.LiveIdentifiers.Contains(identifier);
  }

  public bool RemoveLiveIdentifiers(
    Guid groupId,
    IEnumerable<ILantariaEventEntityIdentifier> identifiers)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    if (!this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
      return false;
    // Removal translates the same way but falls back to the identifier as given, so an identifier
    // with no configuration match is still removed from the set and sent to the server.
    List<ILantariaEventEntityIdentifier> sourceIdentifiers = identifiers.Select<ILantariaEventEntityIdentifier, ILantariaEventEntityIdentifier>(i => this._configurationProvider.GetSourceEventEntityIdentifier(i) ?? i).ToList<ILantariaEventEntityIdentifier>();
    liveEventGroupInfo.RemoveLiveIdentifiers((IEnumerable<ILantariaEventEntityIdentifier>) sourceIdentifiers);
    return !this.IsConnected || this.Service.RemoveLiveIdentifiers(liveEventGroupInfo.RemoteId, (IEnumerable<ILantariaEventEntityIdentifier>) sourceIdentifiers);
  }

  public void ClearLiveIdentifiers(Guid groupId)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    if (!this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
      return;
    liveEventGroupInfo.ClearLiveIdentifiers();
    if (!this.IsConnected)
      return;
    this.Service.ClearLiveIdentifiers(liveEventGroupInfo.RemoteId);
  }

  public IEnumerable<ILantariaEventEntityIdentifier> GetLiveIdentifiers(Guid groupId)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    // A snapshot copy, unlike GetLiveConstraints, so later changes to the group do not show
    // through.
    return this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo) ? (IEnumerable<ILantariaEventEntityIdentifier>) liveEventGroupInfo.LiveIdentifiers.ToList<ILantariaEventEntityIdentifier>() : (IEnumerable<ILantariaEventEntityIdentifier>) new ILantariaEventEntityIdentifier[0];
  }

  public bool TryStartLiveGroup(Guid groupId)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    if (!this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
      return false;
    // A false start is handled by creating a new remote group, refilling it from the local
    // identifiers and constraints, and starting it once more; the result of that single retry is
    // returned. Example: with 2 identifiers and 1 constraint stored, a failed start leads to
    // AddLiveGroup, then AddLiveIdentifiers with those 2, then AddLiveConstraints with that 1,
    // then a second TryStartLiveGroup.
    if (this.Service.TryStartLiveGroup(liveEventGroupInfo.RemoteId))
      return true;
    // Replacing RemoteId is what lets HandleLiveEvents map callbacks from the new server group
    // back to the same local id.
    liveEventGroupInfo.RemoteId = this.Service.AddLiveGroup();
    this.Service.AddLiveIdentifiers(liveEventGroupInfo.RemoteId, (IEnumerable<ILantariaEventEntityIdentifier>) liveEventGroupInfo.LiveIdentifiers);
    this.Service.AddLiveConstraints(liveEventGroupInfo.RemoteId, (IEnumerable<BaseFilterConstraint>) liveEventGroupInfo.LiveConstraints.Cast<BaseFilterConstraint>().ToList<BaseFilterConstraint>());
    return this.Service.TryStartLiveGroup(liveEventGroupInfo.RemoteId);
  }

  public bool TryStartLiveGroupWithDepthInPast(Guid groupId, TimeSpan depthInPast)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    if (!this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo))
      return false;
    // Same rebuild path as TryStartLiveGroup, and the retry starts the rebuilt group with the
    // same past depth.
    if (this.Service.TryStartLiveGroupWithDepthInPast(liveEventGroupInfo.RemoteId, depthInPast))
      return true;
    // As with the plain start, only one retry is made, and a second false goes back to the caller.
    liveEventGroupInfo.RemoteId = this.Service.AddLiveGroup();
    this.Service.AddLiveIdentifiers(liveEventGroupInfo.RemoteId, (IEnumerable<ILantariaEventEntityIdentifier>) liveEventGroupInfo.LiveIdentifiers);
    this.Service.AddLiveConstraints(liveEventGroupInfo.RemoteId, (IEnumerable<BaseFilterConstraint>) liveEventGroupInfo.LiveConstraints.Cast<BaseFilterConstraint>().ToList<BaseFilterConstraint>());
    return this.Service.TryStartLiveGroupWithDepthInPast(liveEventGroupInfo.RemoteId, depthInPast);
  }

  public bool TryStopLiveGroup(Guid groupId)
  {
    LiveEventGroupInfo liveEventGroupInfo;
    // An unknown group gives false; while disconnected, stopping counts as success without
    // contacting the server.
    return this._liveEventGroupInfos.TryGetValue(groupId, out liveEventGroupInfo) && (!this.IsConnected || this.Service.TryStopLiveGroup(liveEventGroupInfo.RemoteId));
  }

  public void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem)
  {
    if (eventItem == null)
      throw new ArgumentNullException(nameof (eventItem));
    this.Service.CreateUserEvent(eventItem);
  }

  public void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems)
  {
    if (eventItems == null)
      throw new ArgumentNullException(nameof (eventItems));
    // Empty sequences return without calling the service. Any reads the first element, so the
    // sequence is enumerated again by the service call.
    if (!eventItems.Any<ILantariaEventItem>())
      return;
    this.Service.UpdateEventItems(eventItems);
  }

  public void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems)
  {
    if (eventItems == null)
      throw new ArgumentNullException(nameof (eventItems));
    if (!eventItems.Any<ILantariaEventItem>())
      return;
    this.Service.DeleteEventItems(eventItems);
  }

  /// <summary>
  /// Does nothing; cleanup of live groups happens in Dispose.
  /// </summary>
  public void Close()
  {
  }

  public override void Dispose()
  {
    try
    {
      // Asks the server to drop the groups before the base connection is disposed.
      // ObjectDisposedException is only logged at debug level, and any other error is logged, so
      // base.Dispose is reached in either case.
      this.ClearLiveGroups();
    }
    catch (ObjectDisposedException)
    {
      _logger.Debug("Service already disposed of", Array.Empty<object>());
    }
    catch (Exception ex)
    {
      _logger.Error(ex, "Error while clearing the live groups", Array.Empty<object>());
    }
    base.Dispose();
  }

  public void HandleHistoricalEvents(
    Guid id,
    IEnumerable<ILantariaEventItem> events,
    DataPacketIdentifier packetId,
    int packetNumber)
  {
    this.ExecuteClientMethodSafelyAsync(nameof (HandleHistoricalEvents), (Action) (() =>
    {
      // Every item's Configuration is overwritten from the configuration provider, unlike
      // GetEvents, which fills only missing ones. A null events sequence is skipped here and
      // passed on as null.
      events?.ForEach<ILantariaEventItem>((Action<ILantariaEventItem>) (i => i.Configuration = (object) this._configurationProvider.GetEventEntity(i.EntityIdentifier)));
      EventHandler<HistoricalItemReceivedEventArgs<ILantariaEventItem>> historicalItemReceived = this.HistoricalItemReceived;
      if (historicalItemReceived == null)
        return;
      Guid id1 = id;
      IEnumerable<ILantariaEventItem> lantariaEventItems = events;
      // The sequence is materialized into a list for the event args, with null staying null;
      // decimation information is passed as null.
      List<ILantariaEventItem> local = lantariaEventItems != null ? lantariaEventItems.ToList<ILantariaEventItem>() : (List<ILantariaEventItem>) null;
      DataPacketIdentifier packetId1 = packetId;
      int packetNumber1 = packetNumber;
      HistoricalItemReceivedEventArgs<ILantariaEventItem> e = new HistoricalItemReceivedEventArgs<ILantariaEventItem>(id1, (IEnumerable<ILantariaEventItem>) local, (IEnumerable<DecimationInformation>) null, packetId1, packetNumber1);
      historicalItemReceived((object) this, e);
    }), true);
  }

  public void HandleLiveEvents(
    Guid id,
    IEnumerable<EventItemNotification> eventNotifications,
    DateTime timestamp)
  {
    this.ExecuteClientMethodSafelyAsync(nameof (HandleLiveEvents), (Action) (() =>
    {
      // Configuration is set before the group lookup, so it is also set for callbacks that are
      // then dropped.
      eventNotifications?.ForEach<EventItemNotification>((Action<EventItemNotification>) (i => i.Item.Configuration = (object) this._configurationProvider.GetEventEntity(i.Item.EntityIdentifier)));
      // Scans all groups for a matching RemoteId. Callbacks for a server id with no local entry,
      // such as a group removed locally or replaced by a rebuild, are discarded.
      LiveEventGroupInfo liveEventGroupInfo = this._liveEventGroupInfos.Values.FirstOrDefault<LiveEventGroupInfo>((Func<LiveEventGroupInfo, bool>) (g => g.RemoteId == id));
      if (liveEventGroupInfo == null)
        return;
      EventHandler<LiveEventsReceivedEventArgs> liveEventsReceived = this.LiveEventsReceived;
      if (liveEventsReceived == null)
        return;
      // Subscribers receive the local id, never the server's id.
      Guid localId = liveEventGroupInfo.LocalId;
      DateTime timestamp1 = timestamp;
      IEnumerable<EventItemNotification> lantariaEventItems = eventNotifications;
      LiveEventsReceivedEventArgs e = new LiveEventsReceivedEventArgs(localId, timestamp1, lantariaEventItems);
      liveEventsReceived((object) this, e);
    }), true);
  }

  /// <summary>
  /// Overrides the base heartbeat with no action.
  /// </summary>
  public override void HeartBeat()
  {
  }

  /// <summary>
  /// Shared logger named after this class's full type name.
  /// </summary>
  private static readonly ch.AlraBex.Lantaria.Logger _logger = LoggerProvider.GetLogger(typeof (ServerEventsProvider).FullName);
}
